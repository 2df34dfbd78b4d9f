using Drararel.VisualContab.DomainModel.ControleAcesso;
using Drararel.VisualContab.DomainModel.eSocial.Consulta;
using Drararel.VisualContab.eSocial.ControleAcesso;
using Drararel.VisualContab.eSocial.ESocial;
using System.Collections.Generic;

namespace Drararel.VisualContab.eSocial.Factory
{
    /// <summary>
    /// Creates the desk's forms with their services from the container (FormFactoryImpl); FormFactory
    /// hands the calls on to the one set at start.
    /// </summary>
    public interface IFormFactory
    {
        FormLogin CreateFormLogin();
        FormESocialOcorrencias CreateFormOcorrencias(List<Ocorrencia> ocorrencias);
        FormPaineleSocial CreateFormPainel(Usuario usuario);
        FormESocialXML CreateFormXML();
    }
}

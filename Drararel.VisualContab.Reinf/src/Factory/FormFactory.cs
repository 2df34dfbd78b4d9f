using System.Collections.Generic;
using Drararel.VisualContab.DomainModel.Reinf.ConsultaRetorno;

namespace Drararel.VisualContab.Reinf.Factory
{
    /// <summary>
    /// Creates the desk's secondary windows; they need no services.
    /// </summary>
    public class FormFactory
    {
        public FormReinfXML CreateFormXML()
        {
            return new FormReinfXML();
        }

        public FormReinfOcorrencias CreateFormReinfOcorrencias(List<ReinfOcorrencia> ocorrencias)
        {
            return new FormReinfOcorrencias(ocorrencias);
        }
    }
}

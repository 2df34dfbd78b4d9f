/*
 * Forwards every form-creation request to one static IFormFactory installed through SetProvider,
 * so any FormFactory instance, however it is created, builds its forms through the same shared
 * provider.
 */
using Drararel.Framework.Core.Convert;
using Drararel.VisualContab.DomainModel.ControleAcesso;
using Drararel.VisualContab.DomainModel.eSocial.Consulta;
using Drararel.VisualContab.eSocial.ControleAcesso;
using Drararel.VisualContab.eSocial.ESocial;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Drararel.VisualContab.eSocial.Factory
{
    public class FormFactory : IFormFactory
    {
        /// <summary>
        /// Shared by all instances and must be set before any Create method runs, because each one
        /// dereferences it and a null value throws NullReferenceException.
        /// </summary>
        private static IFormFactory _provider;

        public static void SetProvider(IFormFactory provider)
        {
            _provider = provider;
        }

        public FormLogin CreateFormLogin()
        {
            return _provider.CreateFormLogin();
        }

        public FormESocialOcorrencias CreateFormOcorrencias(List<Ocorrencia> ocorrencias)
        {
            return _provider.CreateFormOcorrencias(ocorrencias);
        }

        public FormPaineleSocial CreateFormPainel(Usuario usuario)
        {
            return _provider.CreateFormPainel(usuario);
        }

        public FormESocialXML CreateFormXML()
        {
            return _provider.CreateFormXML();
        }
    }
}

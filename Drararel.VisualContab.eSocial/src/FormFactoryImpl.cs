using Drararel.Framework.Core.Convert;
using Drararel.VisualContab.DomainModel.ControleAcesso;
using Drararel.VisualContab.DomainModel.eSocial.Consulta;
using Drararel.VisualContab.eSocial.ControleAcesso;
using Drararel.VisualContab.eSocial.ESocial;
using Drararel.VisualContab.eSocial.Factory;
using Drararel.VisualContab.Service.Validate;
using Drararel.VisualContab.Services;
using Drararel.VisualContab.Services.ControleAcesso;
using Drararel.VisualContab.Services.EscritaFiscal;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Sped.eSocial;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.DependencyInjection;
using System.Windows.Forms;

namespace Drararel.VisualContab.eSocial
{
    /// <summary>
    /// Resolves forms from the dependency injection container. GetRequiredService throws
    /// InvalidOperationException for an unregistered type rather than returning null.
    /// </summary>
    public class FormFactoryImpl : IFormFactory
    {
        private IServiceProvider _serviceProvider;

        public FormFactoryImpl(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        /// <summary>
        /// Whether each call yields a new form depends on the lifetime FormLogin was registered
        /// with.
        /// </summary>
        public FormLogin CreateFormLogin()
        {
            return _serviceProvider.GetRequiredService<FormLogin>();
        }

        /// <summary>
        /// The container does not build Func factories by itself, so this Func must be registered
        /// explicitly. The list is handed over as is.
        /// </summary>
        public FormESocialOcorrencias CreateFormOcorrencias(List<Ocorrencia> ocorrencias)
        {
            // Retrieve the factory method for creating FormESocialOcorrencias with a list of Ocorrencia
            var factoryMethod = _serviceProvider.GetRequiredService<Func<List<Ocorrencia>, FormESocialOcorrencias>>();
            // Use the factory method to create FormESocialOcorrencias with the specified list
            return factoryMethod(ocorrencias);
        }

        public FormPaineleSocial CreateFormPainel(Usuario usuario)
        {
            // Retrieve the factory method for creating FormPaineleSocial with injected dependencies
            var factoryMethod = _serviceProvider.GetRequiredService<Func<Usuario, FormPaineleSocial>>();
            // Use the factory method to create FormPaineleSocial for the specified user
            return factoryMethod(usuario);
        }

        public FormESocialXML CreateFormXML()
        {
           return _serviceProvider.GetRequiredService<FormESocialXML>();
        }
    }
    
}

/*
 * Declares the eSocial event steps: sending the XML asynchronously with a certificate, saving the
 * control record, and handling the returned text.
 */
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.Geral;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Drararel.VisualContab.Services.Sped.eSocial.Interfaces
{
    public interface IGenericTransmissaoESocial<T>
        where T : class
    {
        /// <summary>
        /// Awaiting the returned Task surfaces completion and exceptions.
        /// </summary>
        Task Transmitir(XElement element, ESocialControle eSocial, Certificado certificado);
        void Gravar(ESocialControle eSocial);
        void TratarRetorno(ESocialControle eSocialControle, string retornoEnvio, bool erros = false);
    }
}

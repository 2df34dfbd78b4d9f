/*
 * Declares how one Reinf event's XML is sent, with its control record and a certificate, for
 * reference-type events.
 */
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DomainModel.Reinf.Controle;
using System.Xml.Linq;

namespace Drararel.VisualContab.Services.Sped.Reinf.Interfaces
{
    public interface IGenericTransmissaoReinf<T>
        where T : class
    {
        void Transmitir(XElement element, ReinfControle reinf, Certificado certificado);
    }
}

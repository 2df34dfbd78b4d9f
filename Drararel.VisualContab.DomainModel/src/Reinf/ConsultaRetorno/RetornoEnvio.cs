/*
 * Root of the asynchronous batch reply. Its retornoLoteEventosAssincrono child is read into
 * RetornoLoteEventos, which carries the status, reception data and returned events.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.ConsultaRetorno
{
    [XmlRoot(ElementName = "Reinf", Namespace = "http://www.reinf.esocial.gov.br/schemas/retornoLoteEventosAssincrono/v1_00_00")]
    public class RetornoEnvio
    {
        [XmlElement(ElementName = "retornoLoteEventosAssincrono")]
        public RetornoLoteEventos RetornoLoteEventos { get; set; }
    }
}

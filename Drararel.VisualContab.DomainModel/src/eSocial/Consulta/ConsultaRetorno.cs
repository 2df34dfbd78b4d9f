/*
 * Root that XmlSerializer reads the batch-processing reply into. The single
 * retornoProcessamentoLoteEventos child becomes RetornoProcessamentoLoteEventos, which stays null
 * when the element is absent.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.Consulta
{
    // esocial
    [XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/lote/eventos/envio/retornoProcessamento/v1_3_0")]
    public class ConsultaRetorno
    {
        [XmlElement("retornoProcessamentoLoteEventos")]
        public RetornoProcessamentoLoteEventos RetornoProcessamentoLoteEventos { get; set; }
    }
}

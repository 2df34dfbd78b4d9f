/*
 * Root that XmlSerializer reads the batch-send reply into. RetornoEnvioLote carries employer and
 * transmitter identification, the status block and reception data. It reuses the Consulta types,
 * so the send reply and the processing reply share StatusESocial and DadosRecepcaoLote. Unlike the
 * processing reply, it holds no per-event results.
 */
using System.Xml.Serialization;
using Drararel.VisualContab.DomainModel.eSocial.Consulta;

namespace Drararel.VisualContab.DomainModel.eSocial.Envio
{
    [XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/lote/eventos/envio/retornoEnvio/v1_1_0")]
    public class RetornoEnvio
    {
        [XmlElement("retornoEnvioLoteEventos")]
        public RetornoEnvioLote RetornoEnvioLote { get; set; }
    }

    public class RetornoEnvioLote
    {
        [XmlElement("ideEmpregador")]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }
        [XmlElement("ideTransmissor")]
        public IdentificacaoEmpregador IdentificacaoTransmissor { get; set; }
        [XmlElement("status")]
        public StatusESocial Status { get; set; }
        [XmlElement("dadosRecepcaoLote")]
        public DadosRecepcaoLote DadosRecepcaoLote { get; set; }
    }
}

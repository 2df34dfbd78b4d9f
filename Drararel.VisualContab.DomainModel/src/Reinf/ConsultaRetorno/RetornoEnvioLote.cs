/*
 * Batch reply shape: an id attribute, the transmitter identification, a StatusEvento status and
 * the DadosRecepcaoLote reception block with its nested event.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.ConsultaRetorno
{
    public class RetornoEnvioLote
    {
        [XmlAttribute("id")]
        public string Id { get; set; }

        [XmlElement("ideTransmissor")]
        public IdentificacaoEmpregadorAssociacaoRepasse IdentificacaoTransmissor { get; set; }

        [XmlElement("status")]
        public StatusEvento Status { get; set; }

        [XmlElement("dadosRecepcaoLote")]
        public DadosRecepcaoLote DadosRecepcaoLote { get; set; }
    }
}

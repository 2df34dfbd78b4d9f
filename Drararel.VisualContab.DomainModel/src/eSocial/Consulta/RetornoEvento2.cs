/*
 * Result of a single event: employer identification, reception and processing data, and the
 * receipt. Any block missing from the XML leaves its property null.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.Consulta
{
    public class RetornoEvento2
    {
        [XmlAttribute("Id")]
        public string Id { get; set; }
        [XmlElement("ideEmpregador")]
        public IdentificacaoEmpregador IdeEmpregador { get; set; }
        [XmlElement("recepcao")]
        public DadosRecepcaoLote DadosRecepcao { get; set; }
        [XmlElement("processamento")]
        public DadosProcessamento DadosProcessamento { get; set; }
        [XmlElement("recibo")]
        public Recibo Recibo { get; set; }
    }
}

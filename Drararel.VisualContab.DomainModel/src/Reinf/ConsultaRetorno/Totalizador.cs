/*
 * Totalizer event reply: an id attribute, the status block through IdentificacaoRecebimentoRetorno
 * and the infoRecEv receipt data. RetornoEnvioReinf reuses it for both evtTotal and
 * evtTotalContrib.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.ConsultaRetorno
{
    [XmlRoot(ElementName = "evtTotal")]
    public class Totalizador
    {
        [XmlAttribute(AttributeName = "id")]
        public string Id { get; set; }

        [XmlElement(ElementName = "ideRecRetorno")]
        public IdentificacaoRecebimentoRetorno IdentificacaoRecebimentoRetorno { get; set; }

        [XmlElement(ElementName = "infoRecEv")]
        public InformacaoRecebimentoEvento InformacaoRecebimentoEvento { get; set; }
    }
}

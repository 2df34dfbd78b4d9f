/*
 * Exclusion event: an id attribute, then ideEvento, ideContri and infoExclusao in that order.
 */
using Drararel.VisualContab.DomainModel.eSocial;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R9000
{
    [Serializable]
    public class EventoExclusao
    {
        [XmlAttribute(AttributeName = "id")]
        public string Id { get; set; }

        [XmlElement(ElementName = "ideEvento", Order = 1)]
        public IdentificacaoEvento IdentificacaoEvento { get; set; }

        [XmlElement(ElementName = "ideContri", Order = 2)]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

        [XmlElement(ElementName = "infoExclusao", Order = 3)]
        public InformacaoExclusao InformacaoExclusao { get; set; }

        public EventoExclusao()
        {
            // Creates all three children, passing 1 to the IdentificacaoEvento constructor, so a
            // new Xml_R9000 holds a complete tree ready to fill.
            this.IdentificacaoEvento = new IdentificacaoEvento(1);
            this.IdentificacaoEmpregador = new IdentificacaoEmpregador();
            this.InformacaoExclusao = new InformacaoExclusao();
        }
    }
}

/*
 * Root Reinf element for the exclusion event, in its schema namespace. Constructing it also builds
 * EventoExclusao and, through that, every child block.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R9000
{
    [Serializable]
    [XmlRoot(ElementName = "Reinf", Namespace = "http://www.reinf.esocial.gov.br/schemas/evtExclusao/v2_01_02")]
    public class Xml_R9000
    {
        [XmlElement(ElementName = "evtExclusao")]
        public EventoExclusao EventoExclusao { get; set; }

        public Xml_R9000()
        {
            this.EventoExclusao = new EventoExclusao();
        }
    }
}

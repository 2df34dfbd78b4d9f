/*
 * Root Reinf element in the evtTotalContrib namespace. It wraps one evtTotalContrib event, which
 * the constructor creates before the root is filled or read.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R5011
{
  [XmlRoot(ElementName = "Reinf",
           Namespace = "http://www.reinf.esocial.gov.br/schemas/evtTotalContrib/v2_01_02")]
  public class Xml_R5011
  {
    public Xml_R5011()
    {
      EventoTotalContribuicao = new EventoTotalContribuicao();
    }

    [XmlElement(ElementName = "evtTotalContrib")]
    public EventoTotalContribuicao EventoTotalContribuicao { get; set; }
  }
}

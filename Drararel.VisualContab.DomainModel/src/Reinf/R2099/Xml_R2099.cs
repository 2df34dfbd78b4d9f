/*
 * Root Reinf element in the evtFechamento schema namespace. It wraps one evtFechaEvPer event,
 * which the constructor creates so it can be filled in place.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R2099
{
  [Serializable]
  [XmlRoot(ElementName = "Reinf",
           Namespace = "http://www.reinf.esocial.gov.br/schemas/evtFechamento/v2_01_02")]
  public class Xml_R2099
  {
    public Xml_R2099()
    {
      EventoFechaEventoPeriodico = new EventoFechamentoPeriodo();
    }

    [XmlElement(ElementName = "evtFechaEvPer")]
    public EventoFechamentoPeriodo EventoFechaEventoPeriodico { get; set; }
  }
}

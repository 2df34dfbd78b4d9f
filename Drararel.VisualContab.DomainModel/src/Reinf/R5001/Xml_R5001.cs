/*
 * Root Reinf element in the envioLoteEventos namespace. It wraps one evtTotal event, which the
 * constructor creates so a totals event can be written or read through it.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R5001
{
  [Serializable]
  [XmlRoot(ElementName = "Reinf",
           Namespace = "http://www.reinf.esocial.gov.br/schemas/envioLoteEventos/v1_03_02")]
  public class Xml_R5001
  {
    public Xml_R5001()
    {
      EventoTotal = new EventoTotal();
    }

    [XmlAttribute(AttributeName = "AtributoNamespace")]
    public string AtributoNamespace => "http://www.reinf.esocial.gov.br/schemas/envioLoteEventos/v1_03_02";

    [XmlElement(ElementName = "evtTotal")]
    public EventoTotal EventoTotal { get; set; }
  }
}

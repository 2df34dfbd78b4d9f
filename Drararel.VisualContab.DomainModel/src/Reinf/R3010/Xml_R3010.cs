/*
 * Root Reinf element in the envioLoteEventos namespace. It wraps one evtEspDesportivo event, which
 * the constructor creates so callers can fill it in place.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R3010
{
  [Serializable]
  [XmlRoot(ElementName = "Reinf",
           Namespace = "http://www.reinf.esocial.gov.br/schemas/envioLoteEventos/v1_03_02")]
  public class Xml_R3010
  {
    public Xml_R3010()
    {
      EventoReceitaEspetaculoEsportivo = new EventoReceitaEspetaculoEsportivo();
    }

    [XmlAttribute(AttributeName = "AtributoNamespace")]
    public string AtributoNamespace => "http://www.reinf.esocial.gov.br/schemas/envioLoteEventos/v1_03_02";

    /// <summary>
    /// No Order is needed here, since this is the only element member of the type.
    /// </summary>
    [XmlElement(ElementName = "evtEspDesportivo")]
    public EventoReceitaEspetaculoEsportivo EventoReceitaEspetaculoEsportivo { get; set; }
  }
}

/*
 * Names the worker whose data changes by CPF, written as cpfTrab.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2205;

[Serializable]
public class TrabalhadorAlteracao
{
    [XmlElement(ElementName = "cpfTrab", Order = 1)]
    public string CpfTrabalhador { get; set; }
}

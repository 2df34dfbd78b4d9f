/*
 * Carries one CPF, written as cpfTrabSubst; a null value writes no element.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2200;

[Serializable]
public class IdentificacaoTrabalhoSubstituido
{
    [XmlElement(ElementName = "cpfTrabSubst", Order = 1)]
    public string CpfTrabalhoSubstituto { get; set; }
}

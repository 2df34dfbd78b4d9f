/*
 * Carries one nullable int code, written as the indSimples element.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial;

[Serializable]
public class InformacaoSimples  
{
    [XmlElement(ElementName = "indSimples", Order = 1)]
    public int? IndicativoSimples { get; set; }
}

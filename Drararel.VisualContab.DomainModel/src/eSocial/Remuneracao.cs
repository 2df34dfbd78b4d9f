/*
 * XML body for salary: the fixed amount, its unit code and a free-text description of the variable
 * part.
 */
using Drararel.Framework.Core.Convert;
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial;

[Serializable]
public class Remuneracao
{
    /// <summary>
    /// This float is written with XmlSerializer's invariant formatting, so 1500.5 is written as
    /// 1500.5, and 0 is written when it is unset.
    /// </summary>
    [XmlElement(ElementName = "vrSalFx", Order = 1)]
    public float ValorSalarioFixo { get; set; }

    [XmlElement(ElementName = "undSalFixo", Order = 2)]
    public int UnidadeSalarioFixo { get; set; }

    [XmlElement(ElementName = "dscSalVar", Order = 3)]
    public string DescricaoSalarioVariavel { get; set; }
}

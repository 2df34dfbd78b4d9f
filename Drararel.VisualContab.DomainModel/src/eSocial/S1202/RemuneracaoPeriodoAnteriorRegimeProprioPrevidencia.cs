/*
 * Past-period remuneration under the own regime.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1202;

[Serializable]
public class RemuneracaoPeriodoAnteriorRegimeProprioPrevidencia
{
    [XmlElement(ElementName = "matricula", Order = 1)]
    public string Matricula { get; set; }

    [XmlElement(ElementName = "codCateg", Order = 2)]
    public int CodigoCategoria { get; set; }

    /// <summary>
    /// A public field, which XmlSerializer also writes. It starts as a new instance, so itensRemun
    /// appears unless set to null.
    /// </summary>
    [XmlElement(ElementName = "itensRemun", Order = 3)]
    public ItensRemuneracao ItensRemuneracao = new ItensRemuneracao();
}

/*
 * XML body for pay from another employer: inscription type, number, category and amount.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial;

[Serializable]
public class RemuneracaoOutraEmpresa
{
    [XmlElement(ElementName = "tpInsc", Order = 1)]
    public int TipoInscricao { get; set; }

    [XmlElement(ElementName = "nrInsc", Order = 2)]
    public string NumeroInscricao { get; set; }

    [XmlElement(ElementName = "codCateg", Order = 3)]
    public int CodigoCategoria { get; set; }

    [XmlIgnore]
    public double ValorRemuneracaoOutraEmpresa { get; set; }

    [XmlElement(ElementName = "vlrRemunOE", Order = 4)]
    public string ValorRemuneracaoOutraEmpresaStr { get => this.ValorRemuneracaoOutraEmpresa.ToString("N2", new CultureInfo("en-us")).Replace(",", "");
        set { } }
}

/*
 * One benefit item: rubric code, table id and a decimal value written as text.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1207;

[Serializable]
public class ItemDemonstrativoValorBeneficiarioRegimeProprioPrevidencia
{
    [XmlElement(ElementName = "codRubr", Order = 1)]
    public string CodigoRubrica { get; set; }

    [XmlElement(ElementName = "ideTabRubr", Order = 2)]
    public string IdentificacaoTabelaRubrica { get; set; }

    [XmlIgnore]
    public decimal ValorRubrica { get; set; }

    /// <summary>
    /// N2 in en-US rounds to two places and groups thousands with commas, which are then removed.
    /// For example, 1234.567 gives "1,234.57" and then "1234.57". The setter ignores input.
    /// </summary>
    [XmlElement(ElementName = "vrRubr", Order = 3)]
    public string ValorRubricaStr
    {
        get
        {
            return ValorRubrica.ToString("N2", new CultureInfo("en-us")).Replace(",", "");
        }
        set
        {

        }
    }

}

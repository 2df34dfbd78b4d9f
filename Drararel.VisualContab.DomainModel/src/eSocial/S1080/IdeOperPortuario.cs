/*
 * Identifies a port operator by CNPJ, plus a validity window whose nullable DateTime bounds are
 * written as year-month strings.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1080;

[Serializable]
public class IdeOperPortuario
{
    [XmlElement(ElementName = "cnpjOperPortuario", Order = 1)]
    public string CnpjOperPortuario { get; set; }

    [XmlIgnore]
    public DateTime? InicioValidade { get; set; }

    /// <summary>
    /// A start in July 2023 gives "2023-07", and a null start returns null, so iniValid is not
    /// written. The empty setter drops input, so reading XML does not fill InicioValidade.
    /// </summary>
    [XmlElement(ElementName = "iniValid", Order = 2)]
    public string InicioValidadeStr
    {
        get
        {
            if (InicioValidade == null)
                return null;
            return InicioValidade.GetValueOrDefault().ToString("yyyy-MM");
        }
        set
        {

        }
    }

    [XmlIgnore]
    public DateTime? FimValidade { get; set; }

    /// <summary>
    /// Same rules as InicioValidadeStr, applied to FimValidade and written as fimValid.
    /// </summary>
    [XmlElement(ElementName = "fimValid", Order = 3)]
    public string FimValidadeStr
    {
        get
        {
            if (FimValidade == null)
                return null;
            return FimValidade.GetValueOrDefault().ToString("yyyy-MM");
        }
        set
        {

        }
    }
}

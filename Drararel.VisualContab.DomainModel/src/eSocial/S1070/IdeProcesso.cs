/*
 * Identifies a process by type and number, plus a validity window whose nullable DateTime bounds
 * are written through string properties that do the formatting.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1070;
[Serializable]
public class IdeProcesso
{
    [XmlElement(ElementName = "tpProc", Order = 1)]
    public int TpProc { get; set; }

    [XmlElement(ElementName = "nrProc", Order = 2)]
    public string NrProc { get; set; }

    [XmlIgnore]
    public DateTime? InicioValidade { get; set; }

    /// <summary>
    /// The getter formats as year-month, so a start in March 2024 gives "2024-03". A null start
    /// returns null, and then no iniValid element is written. The setter does nothing, so a value
    /// read from XML is not kept.
    /// </summary>
    [XmlElement(ElementName = "iniValid", Order = 3)]
    public string? InicioValidadeStr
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
    /// Works like InicioValidadeStr, but writes fimValid from FimValidade.
    /// </summary>
    [XmlElement(ElementName = "fimValid", Order = 4)]
    public string? FimValidadeStr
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

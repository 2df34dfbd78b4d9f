/*
 * XML body of the infoCeletista element. Dates and optional codes are held as typed nullable
 * values and written through string twin properties, so a null value drops its element. The two
 * int fields are always written, as 0 when unset. Child objects are written in Order sequence and
 * left out when null.
 */
using Drararel.VisualContab.DomainModel.eSocial.S2200;
using System.Xml.Serialization;
using Drararel.Framework.Core.Convert;
using System.ComponentModel;
using System;
using Drararel.VisualContab.DomainModel.Interfaces;

namespace Drararel.VisualContab.DomainModel.eSocial;

[Serializable]
public class InformacaoCeletista 
{
    [XmlIgnore]
    public DateTime? DataAdmissao { get; set; }

    [XmlElement(ElementName = "dtAdm", Order = 1)]
    [DefaultValue(null)]
    public string DataAdmissaoStr { get =>
               DataAdmissao == null ? null : DataAdmissao.ToDateTime().Date.ToString("yyyy-MM-dd");
        set { } }
    
    [XmlIgnore]
    public int? TipoAdmissao { get; set; }

    [XmlElement(ElementName = "tpAdmissao", Order = 2)]
    [DefaultValue(null)]
    public string TipoAdmissaoStr { get =>
               TipoAdmissao == null ? null : TipoAdmissao.ToString();
        set { } }

    [XmlIgnore]
    public int? IndicadorAdmissao { get; set; }

    [XmlElement(ElementName = "indAdmissao", Order = 3)]
    [DefaultValue(null)]
    public string IndicadorAdmissaoStr { get =>
               IndicadorAdmissao == null ? null : IndicadorAdmissao.ToString();
        set { } }

    [XmlElement(ElementName = "tpRegJor", Order = 4)] 
    public int TipoRegimeJornada { get; set; }

    [XmlElement(ElementName = "natAtividade", Order = 5)] 
    public int NaturezaAtividade { get; set; }

    [XmlElement(ElementName = "dtBase", Order = 6)] 
    [DefaultValue(null)]
    public string DataBase { get; set; } 
    
    [XmlElement(ElementName = "cnpjSindCategProf", Order = 7)] 
    public string CnpjSindicatoCategia { get; set; }

    [XmlElement(ElementName = "FGTS", Order = 8)]
    [DefaultValue(null)]
    public FGTS Fgts { get; set; }

    [XmlElement(ElementName = "trabTemporario", Order = 9)]
    [DefaultValue(null)]
    public TrabalhoTemporario TrabalhoTemporario { get; set; }

    [XmlElement(ElementName = "aprend", Order = 11)]
    [DefaultValue(null)]
    public Aprendiz Aprendiz { get; set; }
}

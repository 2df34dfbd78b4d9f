/*
 * XML body for a general work place.
 */
using Drararel.Framework.Core.Enumerador;
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial;

[Serializable]
public class LocalTrabalhoGeral 
{
    [XmlIgnore]
    public Enumeradores.TipoInscricaoESocial TipoInscricao { get; set; }

    [XmlElement(ElementName = "tpInsc", Order = 1)]
    public int TipoInscricaoInteiro { 
        // The enum goes out as its numeric value in tpInsc. The empty setter keeps the property
        // serializable but drops values read back.
        get => (int)TipoInscricao;
        set { } }

    [XmlElement(ElementName = "nrInsc", Order = 2)] 
    public string NumeroInscricao { get; set; }

    [XmlElement(ElementName = "descComp", Order = 3)]
    public string DescComp { get; set; }
}

/*
 * XML body for a court process: two int codes and a process number. The ints are always written,
 * as 0 when unset.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial;

[Serializable]
public class ProcessoJudicialTrabalhista 
{
    [XmlElement(ElementName = "tpTrib", Order = 1)]
    public int TipoTributo { get; set; }

    [XmlElement(ElementName = "nrProcJud", Order = 2)]
    public string NumeroProcessoJudicial { get; set; }

    [XmlElement(ElementName = "codSusp", Order = 3)]
    public int CodigoIndicativoSuspensao { get; set; }
}

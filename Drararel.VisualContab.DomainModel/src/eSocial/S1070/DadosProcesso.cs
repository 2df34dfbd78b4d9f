/*
 * Maps a process's data to the XML elements indAutoria, indMatProc, dadosProcJud and infoSusp, in
 * that order. Both int indicators are always written, as 0 when unset, and null nested objects are
 * left out.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1070;
[Serializable]
public class DadosProcesso
{
    [XmlElement(ElementName = "indAutoria", Order = 1)]
    public int IndicativoAutoria { get; set; }

    [XmlElement(ElementName = "indMatProc", Order = 2)]
    public int IndicativoMateriaProcesso { get; set; }

    [XmlElement(ElementName = "dadosProcJud", Order = 3)]
    public DadosProcessoJudicial DadosProcessoJudicial { get; set; }

    [XmlElement(ElementName = "infoSusp", Order = 4)]
    public InfoSusp InformacaoSuspensao { get; set; }
}

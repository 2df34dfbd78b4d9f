/*
 * Holds one court-process number, written as nrProcJud; null leaves the element out.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial;

[Serializable]
public class InformacaoDecisaoJudicial
{
    [XmlElement(ElementName = "nrProcJud", Order = 1)]
    public string NumeroProcessoJudicial { get; set; }
}

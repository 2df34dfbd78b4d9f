using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial;

/// <summary>
/// Holds only the court case number for infoDecJud.
/// </summary>
[Serializable]
public class InformacaoDecisaoJudicial
{
    /// <summary>
    /// Stored as an int, so leading zeros are not kept.
    /// </summary>
    [XmlElement(ElementName = "nrProcJud", Order = 1)]
    public int NumeroProcessoJudicial { get; set; }
}

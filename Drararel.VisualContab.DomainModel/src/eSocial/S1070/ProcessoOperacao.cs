using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1070;
/// <summary>
/// Body of inclusao, alteracao or exclusao in infoProcesso: the case key and, except for
/// exclusao, its data (left null, and so not written, for exclusao).
/// </summary>
[Serializable]
public class ProcessoOperacao
{
    public ProcessoOperacao()
    {
        IdeProcesso = new IdeProcesso();
    }

    [XmlElement(ElementName = "ideProcesso", Order = 1)]
    public IdeProcesso IdeProcesso { get; set; }

    [XmlElement(ElementName = "dadosProc", Order = 2)]
    public DadosProcesso DadosProcesso { get; set; }
}

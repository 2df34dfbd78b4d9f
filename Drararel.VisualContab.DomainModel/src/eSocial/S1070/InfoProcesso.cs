using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1070;
/// <summary>
/// The operation on the case table (infoProcesso): the constructor's tipo picks inclusao (1),
/// alteracao (2) or exclusao (3); only that child is created, so only it is written.
/// </summary>
[Serializable]
public class InfoProcesso
{
    public InfoProcesso()
    {
    }

    public InfoProcesso(int tipo)
    {
        switch (tipo)
        {
            case 1: Inclusao = new ProcessoOperacao(); break;
            case 2: Alteracao = new ProcessoOperacao(); break;
            case 3: Exclusao = new ProcessoOperacao(); break;
        }
    }

    [XmlElement(ElementName = "inclusao", Order = 1)]
    public ProcessoOperacao Inclusao { get; set; }

    [XmlElement(ElementName = "alteracao", Order = 2)]
    public ProcessoOperacao Alteracao { get; set; }

    [XmlElement(ElementName = "exclusao", Order = 3)]
    public ProcessoOperacao Exclusao { get; set; }
}

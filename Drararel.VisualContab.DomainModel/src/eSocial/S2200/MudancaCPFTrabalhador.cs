/*
 * Keeps a worker's previous CPF, previous registration, CPF change date and a note, written in
 * that order.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2200;

[Serializable]
public class MudancaCPFTrabalhador
{
    [XmlElement(ElementName = "cpfAnt", Order = 1)]
    public string CpfAnterior { get; set; }

    [XmlElement(ElementName = "matricAnt", Order = 2)]
    public string MatriculaAnterior { get; set; }

    [XmlIgnore]
    public DateTime? DataAlteracaoCpf { get; set; }

    /// <summary>
    /// Text derived from DataAlteracaoCpf: a null date gives a null string and no dtAltCPF element.
    /// The empty setter only makes the property read/write, so set the date through
    /// DataAlteracaoCpf.
    /// </summary>
    [XmlElement(ElementName = "dtAltCPF", Order = 3)]
    public string DataAlteracaoCpfStr
    {
        get => DataAlteracaoCpf?.ToString("yyyy-MM-dd");
        set { }
    }

    [XmlElement(ElementName = "observacao", Order = 4)]
    public string Observacao { get; set; }
}

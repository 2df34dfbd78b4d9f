/*
 * Wraps a dated change to worker data: dtAlteracao, then dadosTrabalhador, which the constructor
 * creates.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2205;

[Serializable]
public class Alteracao
{
    public Alteracao()
    {
        DadosTrabalhador = new DadosTrabalhador();
    }

    [XmlIgnore]
    public DateTime DataAlteracao { get; set; }

    /// <summary>
    /// Reads DataAlteracao, so a date never assigned is written as DateTime's default, 0001-01-01.
    /// </summary>
    [XmlElement(ElementName = "dtAlteracao", Order = 1)]
    public string DataAlteracaoStr
    {
        get => DataAlteracao.ToString("yyyy-MM-dd");
        set { }
    }

    [XmlElement(ElementName = "dadosTrabalhador", Order = 2)]
    public DadosTrabalhador DadosTrabalhador { get; set; }
}

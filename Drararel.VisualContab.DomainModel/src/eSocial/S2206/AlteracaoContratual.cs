/*
 * A contract change: required change date, optional effect date, description and the changed
 * employment data, written as dtAlteracao, dtEf, dscAlt and vinculo.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2206;

[Serializable]
public class AlteracaoContratual
{
    public AlteracaoContratual()
    {
        Vinculo = new VinculoAlteracao();
    }

    [XmlIgnore]
    public DateTime DataAlteracao { get; set; }

    [XmlElement(ElementName = "dtAlteracao", Order = 1)]
    public string DataAlteracaoStr
    {
        get => DataAlteracao.ToString("yyyy-MM-dd");
        set { }
    }

    [XmlIgnore]
    public DateTime? DataEfeito { get; set; }

    /// <summary>
    /// A null DataEfeito gives a null string, so no dtEf element is written; dtAlteracao, read from
    /// a non-nullable DateTime, is always written.
    /// </summary>
    [XmlElement(ElementName = "dtEf", Order = 2)]
    public string DataEfeitoStr
    {
        get => DataEfeito?.ToString("yyyy-MM-dd");
        set { }
    }

    [XmlElement(ElementName = "dscAlt", Order = 3)]
    public string Descricao { get; set; }

    [XmlElement(ElementName = "vinculo", Order = 4)]
    public VinculoAlteracao Vinculo { get; set; }
}

/*
 * Worker data written under dadosTrabalhador. Elements follow their Order values; gaps such as 8
 * to 10 or 10 to 12 only fix relative position and add no empty elements.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2205;

[Serializable]
public class DadosTrabalhador
{
    /// <summary>
    /// Creates the dependent list and the address so callers can fill them at once;
    /// InformacaoDeficiencia, Aposentadoria and Contato stay null and write nothing until assigned.
    /// </summary>
    public DadosTrabalhador()
    {
        Dependente = new List<Dependente>();
        Endereco = new EnderecoTrabalhador();
    }
    [XmlElement(ElementName = "nmTrab", Order = 2)]
    public string NomeTrabalhador { get; set; }

    [XmlElement(ElementName = "sexo", Order = 3)]
    public string Sexo { get; set; }

    /// <summary>
    /// RacaCor and EstadoCivil are ints, so they are always written, as 0 when unset.
    /// </summary>
    [XmlElement(ElementName = "racaCor", Order = 4)]
    public int RacaCor { get; set; }

    [XmlElement(ElementName = "estCiv", Order = 5)]
    public int EstadoCivil { get; set; }

    [XmlElement(ElementName = "grauInstr", Order = 6)]
    public string GrauInstrucao { get; set; }

    [XmlElement(ElementName = "nmSoc", Order = 7)]
    public string NomeSocial { get; set; }

    /// <summary>
    /// The default is the numeric country code for Brazil ("105"). Assign a value explicitly when another one is
    /// expected.
    /// </summary>
    [XmlElement(ElementName = "paisNac", Order = 8)]
    public string PaisNacionalidade { get; set; } = "105";

    [XmlElement(ElementName = "endereco", Order = 10)]
    public EnderecoTrabalhador Endereco { get; set; }

    [XmlElement(ElementName = "infoDeficiencia", Order = 12)]
    public InformacaoDeficiencia InformacaoDeficiencia { get; set; }

    /// <summary>
    /// Each list item becomes its own dependente element with no wrapper; an empty list writes
    /// none.
    /// </summary>
    [XmlElement(ElementName = "dependente", Order = 13)]
    public List<Dependente> Dependente { get; set; }

    [XmlElement(ElementName = "aposentadoria", Order = 14)]
    public Aposentadoria Aposentadoria { get; set; }

    [XmlElement(ElementName = "contato", Order = 15)]
    public ContatoTrabalhador Contato { get; set; }
}

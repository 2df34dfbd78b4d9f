/*
 * Describes one boletim element for XmlSerializer: fifteen children in Order sequence, mixing
 * strings, ints and the nested ReceitaIngressos and OutrasReceitas blocks.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R3010
{
  [Serializable]
  public class BoletimEspetaculoDeportivo
  {
    /// <summary>
    /// Once any element member of a type sets Order, XmlSerializer rejects the type unless every
    /// element member sets it. A new member therefore needs its own Order number.
    /// </summary>
    [XmlElement(ElementName = "nrBoletim", Order = 1)]
    public string NumeroBoletim { get; set; }

    /// <summary>
    /// Int properties are always written, even at 0, because they are value types with no default
    /// value or presence flag; an unset TipoCompeticao gives
    /// &lt;tpCompeticao&gt;0&lt;/tpCompeticao&gt;.
    /// </summary>
    [XmlElement(ElementName = "tpCompeticao", Order = 2)]
    public int TipoCompeticao { get; set; }

    [XmlElement(ElementName = "categEvento", Order = 3)]
    public int CategoriaEvento { get; set; }

    [XmlElement(ElementName = "modDesportiva", Order = 4)]
    public string ModalidadeDesportiva { get; set; }

    [XmlElement(ElementName = "nomeCompeticao", Order = 5)]
    public string NomeCompeticao { get; set; }

    [XmlElement(ElementName = "cnpjMandante", Order = 6)]
    public string CNPJMandante { get; set; }

    [XmlElement(ElementName = "cnpjVisitante", Order = 7)]
    public string CNPJVisitante { get; set; }

    [XmlElement(ElementName = "nomeVisitante", Order = 8)]
    public string NomeVisitante { get; set; }

    [XmlElement(ElementName = "pracaDesportiva", Order = 9)]
    public string PracaDesportiva { get; set; }

    [XmlElement(ElementName = "codMunic", Order = 10)]
    public int CodigoMunicipio { get; set; }

    [XmlElement(ElementName = "uf", Order = 11)]
    public string Uf { get; set; }

    [XmlElement(ElementName = "qtdePagantes", Order = 12)]
    public int QtdPagantes { get; set; }

    [XmlElement(ElementName = "qtdeNaoPagantes", Order = 13)]
    public int QtdNaoPagantes { get; set; }

    /// <summary>
    /// Neither nested block is created in this class, so both stay null and their elements are
    /// omitted unless a caller assigns them.
    /// </summary>
    [XmlElement(ElementName = "receitaIngressos", Order = 14)]
    public ReceitaIngressos ReceitaIngressos { get; set; }

    [XmlElement(ElementName = "outrasReceitas", Order = 15)]
    public OutrasReceitas OutrasReceitas { get; set; }
  }
}

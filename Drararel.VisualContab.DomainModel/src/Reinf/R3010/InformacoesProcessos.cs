/*
 * Holds the infoProc block. The process type is kept as a nullable int and reaches XmlSerializer
 * through a string twin.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R3010
{
  [Serializable]
  public class InformacoesProcessos
  {
    [XmlIgnore]
    public int? TipoProcesso { get; set; }

    /// <summary>
    /// When TipoProcesso is null the getter returns null and tpProc is left out; when it is 3 the
    /// output is &lt;tpProc&gt;3&lt;/tpProc&gt;.
    /// </summary>
    [XmlElement(ElementName = "tpProc", Order = 1)]
    public string TipoProcessoStr { get => TipoProcesso == null ? null : TipoProcesso.ToString(); set => _ = value; }

    [XmlElement(ElementName = "nrProc", Order = 2)]
    public string NumeroProcesso { get; set; }

    [XmlElement(ElementName = "codSusp", Order = 3)]
    public int CodigoSuspensao { get; set; }

    [XmlElement(ElementName = "vlrCPSusp", Order = 4)]
    public double VrCPSuspenso { get; set; }
  }
}

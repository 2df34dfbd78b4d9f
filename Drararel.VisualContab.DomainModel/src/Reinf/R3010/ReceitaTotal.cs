/*
 * Holds the receitaTotal block: five double amounts, then one infoProc block. The constructor
 * creates that block, so it is always written.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R3010
{
  [Serializable]
  public class ReceitaTotal
  {
    public ReceitaTotal()
    {
      InformacoesProcessos = new InformacoesProcessos();
    }

    /// <summary>
    /// Each double is always written, even at 0, because value types have no presence flag here; an
    /// unset amount gives &lt;vlrReceitaTotal&gt;0&lt;/vlrReceitaTotal&gt;.
    /// </summary>
    [XmlElement(ElementName = "vlrReceitaTotal", Order = 1)]
    public double VrTotalComercializacao { get; set; }

    [XmlElement(ElementName = "vlrCP", Order = 2)]
    public double VrExclusaoReceitaBruta { get; set; }

    [XmlElement(ElementName = "vlrCPSuspTotal", Order = 3)]
    public double VrAdicionalReceitaBruta { get; set; }

    [XmlElement(ElementName = "vlrReceitaClubes", Order = 4)]
    public double VrBaseCalculoCPRB { get; set; }

    [XmlElement(ElementName = "vlrRetParc", Order = 5)]
    public double VrCPRBApuracao { get; set; }

    [XmlElement(ElementName = "infoProc", Order = 6)]
    public InformacoesProcessos InformacoesProcessos { get; set; }
  }
}

/*
 * Holds the ideEstab block: the inscription type and number, then one boletim and one
 * receitaTotal, written in that order.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R3010
{
  [Serializable]
  public class IdentificacaoEstabelecimento
  {
    public IdentificacaoEstabelecimento()
    {
      // Preset to 1, so tpInsc is written as 1 unless a caller changes it. The two nested blocks
      // are created here, so they are always present in the output.
      TipoInscricao = 1;
      BoletimEspetaculoDeportivo = new BoletimEspetaculoDeportivo();
      ReceitaTotal = new ReceitaTotal();
    }

    [XmlElement(ElementName = "tpInsc", Order = 1)]
    public int TipoInscricao { get; set; }

    [XmlElement(ElementName = "nrInsc", Order = 2)]
    public string NumeroInscricao { get; set; }

    [XmlElement(ElementName = "boletim", Order = 3)]
    public BoletimEspetaculoDeportivo BoletimEspetaculoDeportivo { get; set; }

    [XmlElement(ElementName = "receitaTotal", Order = 4)]
    public ReceitaTotal ReceitaTotal { get; set; }
  }
}

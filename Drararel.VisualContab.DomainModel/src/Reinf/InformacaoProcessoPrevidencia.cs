/*
 * Principal process block of four elements in fixed order. valorPrinc is written straight from the
 * double as XmlSerializer formats it, not fixed to two decimals like the string-backed amounts.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf
{
    [Serializable]
    public class InformacaoProcessoPrevidencia
    {
        [XmlElement(ElementName = "tpProcRetPrinc", Order = 1)]
        public int Tipo { get; set; }

        [XmlElement(ElementName = "nrProcRetPrinc", Order = 2)]
        public string Numero { get; set; }

        [XmlElement(ElementName = "codSuspPrinc", Order = 3)]
        public int CodSuspensao { get; set; }

        [XmlElement(ElementName = "valorPrinc", Order = 4)]
        public double Valor { get; set; }
    }
}

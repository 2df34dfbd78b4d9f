/*
 * Additional counterpart of InformacaoProcessoPrevidencia, with the same four fields under Adic
 * element names. valorAdic is likewise a plain double, not a two-decimal string.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf
{
    [Serializable]
    public class InformacaoProcessoPrevidenciaAdicional
    {
        [XmlElement(ElementName = "tpProcRetAdic", Order = 1)]
        public int Tipo { get; set; }

        [XmlElement(ElementName = "nrProcRetAdic", Order = 2)]
        public string Numero { get; set; }

        [XmlElement(ElementName = "codSuspAdic", Order = 3)]
        public int CodSuspensao { get; set; }

        [XmlElement(ElementName = "valorAdic", Order = 4)]
        public double ValorAdicional { get; set; }
    }
}

/*
 * Process block of tpProc, nrProc, codSusp and vlrNRet. tpProc is optional: the nullable
 * TipoProcesso is exposed as a string.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf
{
    [Serializable]
    public class InformacoesProcessos
    {
        [XmlIgnore]
        public int? TipoProcesso { get; set; }

        [XmlElement(ElementName = "tpProc", Order = 1)]
        public string? TipoProcessoStr 
        {
            get
            {
                // Returning null leaves tpProc out of the XML. Otherwise the number is written as
                // its decimal digits, so 2 becomes "2".
                if (!TipoProcesso.HasValue)
                    return null;

                return ((int)TipoProcesso).ToString();
            }
            set { }
        }

        [XmlElement(ElementName = "nrProc", Order = 2)]
        public string NumeroProcesso { get; set; }

        [XmlElement(ElementName = "codSusp", Order = 3)]
        public int CodigoSuspensao { get; set; }

        [XmlElement(ElementName = "vlrNRet", Order = 4)]
        public double ValorNaoRetido { get; set; }
    }
}

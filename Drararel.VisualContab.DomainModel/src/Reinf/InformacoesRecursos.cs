/*
 * Resource transfer block whose two amounts are held as doubles but written as strings with
 * exactly two decimals.
 */
using Drararel.VisualContab.DomainModel.Reinf.R2030;
using Drararel.VisualContab.DomainModel.Reinf.R9000;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf
{
    [Serializable]
    public class InformacoesRecursos
    {
        [XmlElement(ElementName = "tpRepasse", Order = 1)]
        public int TipoRepasse { get; set; }

        [XmlElement(ElementName = "descRecurso", Order = 2)]
        public string Descricao { get; set; }

        [XmlIgnore]
        public double ValorBruto { get; set; }

        [XmlElement(ElementName = "vlrBruto", Order = 3)]
        public string ValorBrutoStr
        {
            get
            {
                // Rounds to two places with no thousands separator, so 1500 gives 1500.00 and
                // 1234.5 gives 1234.50. The decimal separator follows the current culture. The
                // empty setter drops values read back.
                return string.Format("{0:0.00}", ValorBruto);
            }
            set { }
        }

        [XmlIgnore]
        public double ValorRetencao { get; set; }

        [XmlElement(ElementName = "vlrRetApur", Order = 4)]
        public string ValorRetencaoStr
        {
            get
            {
                return string.Format("{0:0.00}", ValorRetencao);
            }
            set { }
        }
    }
}

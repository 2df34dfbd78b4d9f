/*
 * Service type block, listed inside NotasFiscaisServicos. Nine amounts are held as doubles that
 * XmlSerializer skips. Each is paired with a string property, written in its place with two
 * decimals, from vlrBaseRet through vlrNRetAdic. The strings are never null, so every amount
 * element appears in the output even when its value is zero, as 0.00.
 */
using Drararel.VisualContab.DomainModel.Reinf.R2030;
using Drararel.VisualContab.DomainModel.Reinf.R9000;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf
{
    [Serializable]
    public class InformacoesTipoServico
    {
        /// <summary>
        /// XmlSerializer writes elements by ascending Order, here 1 to 10, so a new element needs
        /// an Order that places it between its neighbours. Once any member uses Order, every
        /// serialized member must.
        /// </summary>
        [XmlElement(ElementName = "tpServico", Order = 1)]
        public int Tipo { get; set; }

        [XmlIgnore]
        public double ValorBaseRetencao { get; set; }

        [XmlElement(ElementName = "vlrBaseRet", Order = 2)]
        public string ValorBaseRetencaoStr
        {
            get
            {
                // The format "{0:0.00}" rounds to two places without grouping: 2500 gives 2500.00
                // and 12.5 gives 12.50. The separator comes from the current culture, as in every
                // string amount here.
                return string.Format("{0:0.00}", ValorBaseRetencao);
            }
            // The empty setter lets XmlSerializer treat the property as read-write and write it.
            // Values read from XML are discarded, so deserializing leaves ValorBaseRetencao at 0;
            // the same holds for each paired amount below.
            set { }
        }

        [XmlIgnore]
        public double ValorRetencao { get; set; }

        [XmlElement(ElementName = "vlrRetencao", Order = 3)]
        public string ValorRetencaoStr
        {
            get
            {
                return string.Format("{0:0.00}", ValorRetencao);
            }
            set { }
        }

        [XmlIgnore]
        public double ValorRetencaoSubcontratadas { get; set; }
        
        [XmlElement(ElementName = "vlrRetSub", Order = 4)]
        public string ValorRetencaoSubcontratadasStr
        {
            get
            {
                return string.Format("{0:0.00}", ValorRetencaoSubcontratadas);
            }
            set { }
        }

        [XmlIgnore]
        public double ValorNaoRetida { get; set; }

        [XmlElement(ElementName = "vlrNRetPrinc", Order = 5)]
        public string ValorNaoRetidaStr
        {
            get
            {
                return string.Format("{0:0.00}", ValorNaoRetida);
            }
            set { }
        }

        [XmlIgnore]
        public double ValorServicos15 { get; set; }

        [XmlElement(ElementName = "vlrServicos15", Order = 6)]
        public string ValorServicos15Str
        {
            get
            {
                return string.Format("{0:0.00}", ValorServicos15);
            }
            set { }
        }

        [XmlIgnore]
        public double ValorServicos20 { get; set; }

        [XmlElement(ElementName = "vlrServicos20", Order = 7)]
        public string ValorServicos20Str
        {
            get
            {
                return string.Format("{0:0.00}", ValorServicos20);
            }
            set { }
        }

        [XmlIgnore]
        public double ValorServicos25 { get; set; }

        [XmlElement(ElementName = "vlrServicos25", Order = 8)]
        public string ValorServicos25Str
        {
            get
            {
                return string.Format("{0:0.00}", ValorServicos25);
            }
            set { }
        }

        [XmlIgnore]
        public double ValorAdicional { get; set; }

        [XmlElement(ElementName = "vlrAdicional", Order = 9)]
        public string ValorAdicionalStr
        {
            get
            {
                return string.Format("{0:0.00}", ValorAdicional);
            }
            set { }
        }

        [XmlIgnore]
        public double ValorNaoRetidaAdicional { get; set; }

        [XmlElement(ElementName = "vlrNRetAdic", Order = 10)]
        public string ValorNaoRetidaAdicionalStr
        {
            get
            {
                return string.Format("{0:0.00}", ValorNaoRetidaAdicional);
            }
            set { }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Period of the agreement.
    /// </summary>
    [Serializable]
    public class IdePeriodoADC
    {
        /// <summary>
        /// Período de referência do acordo. ( 1 ocorrência )
        /// </summary>
        [XmlIgnore]
        public DateTime PeriodoReferencia { get; set; }

        /// <summary>
        /// Written as year and month, e.g. "2024-05". An unset date gives "0001-01".
        /// </summary>
        [XmlElement(ElementName = "perRef", Order = 1)]
        public string PeriodoReferenciaStr
        {
            get
            {
                return PeriodoReferencia.ToString("yyyy-MM");
            }
            set { }
        }

        /// <summary>
        /// Complemento de identificação e totalizais do Estabelecimento.Lotação. ( 1 até ∞  ocorrências )
        /// </summary>
        [XmlElement(ElementName = "ideEstabLot", Order = 2)]
        public List<IdeEstabLotADC> IdeEstabLot { get; set; }

        /// <summary>
        /// The list starts empty. At least one item should be added before sending.
        /// </summary>
        public IdePeriodoADC()
        {
            IdeEstabLot = new List<IdeEstabLotADC>();
        }
    }
}

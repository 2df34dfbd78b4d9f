using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// EPC/EPI usage flags are written as integers. The EPC and EPI groups follow in Order 3 and 4.
    /// </summary>
    [Serializable]
    public class EpcEpi
    {
        /// <summary>
        /// Indicador de utilização de EPC ( 1 ocorrência )
        /// </summary>
        [XmlElement(ElementName = "utilizEPC", Order = 1)]
        public int UtilizEPC { get; set; }

        /// <summary>
        /// Indicador de utilização de EPI ( 1 ocorrência )
        /// </summary>
        [XmlElement(ElementName = "utilizEPI", Order = 2)]
        public int UtilizEPI { get; set; }

        /// <summary>
        /// The public property is what XmlSerializer writes. It wraps the field, which starts as a
        /// new Epc, so the group appears unless it is set to null.
        /// </summary>
        [XmlElement(Order = 3)]
        public Epc Epc
        {
            get { return epc; }
            set { epc = value; }
        }

        /// <summary>
        /// This starts as a new Epi, so &lt;Epi&gt; is written even when EPI is not used, unless it
        /// is set to null.
        /// </summary>
        [XmlElement(Order = 4)]
        public Epi Epi
        {
            get { return epi; }
            set { epi = value; }
        }

        /// <summary>
        /// Informações sobre EPC ( 0 ou 1 ocorrência do grupo )
        /// </summary>
        [XmlElement(Order = 3)]
        Epc epc = new Epc();

        /// <summary>
        /// Informações sobre EPI ( 0 ou 1 ocorrência do grupo )
        /// </summary>
        [XmlElement(Order = 4)]
        Epi epi = new Epi();
    }

}

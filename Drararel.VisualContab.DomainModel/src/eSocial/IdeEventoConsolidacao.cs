/*
 * Holds the assessment period of a consolidation event, written as perApur.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    public class IdeEventoConsolidacao
    {
        /// <summary>
        /// Período de apuração: Ano/Mês (AAAA-MM)
        /// </summary>
        [XmlIgnore]
        public DateTime? PerApur { get; set; }

        [XmlElement(ElementName = "perApur", Order = 1)]
        public string PerApurStr
        {
            get
            {
                // A null period skips the element; otherwise only the year and month are kept, so
                // any day in March 2021 gives 2021-03.
                if (PerApur == null)
                    return null;
                return PerApur.Value.ToString("yyyy-MM");
            }
            // The setter discards its input, so PerApur is not restored on deserialization.
            set { }
        }
    }
}

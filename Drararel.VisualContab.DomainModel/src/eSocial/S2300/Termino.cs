/*
 * End block holding only the termination date, kept as a nullable DateTime and read and written
 * through DtTermStr.
 */
using System;
using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensoes;
using System.Xml.Serialization;
using System.Globalization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2300
{
    [Serializable]
    public class Termino
    {
        [XmlIgnore]
        public DateTime? DtTerm { get; set; }

        /// <summary>
        /// Null leaves dtTerm out; otherwise an XML date, e.g. "2024-03-05".
        /// </summary>
        [XmlElement(ElementName = "dtTerm", Order = 4)]
        public string DtTermStr
        {
            get => DtTerm?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            // Both null and empty input give a null date, so <dtTerm/> reads back as no date
            // instead of throwing.
            set => DtTerm = string.IsNullOrEmpty(value) ? (DateTime?)null : DateTime.ParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture);
        }
    }
}

using System;
using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensoes;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2300
{
    /// <summary>
    /// Termination date of a worker without an employment bond.
    /// </summary>
    [Serializable]
    public class Termino
    {
        [XmlIgnore]
        public DateTime? DtTerm { get; set; }

        /// <summary>
        /// Null leaves dtTerm out; otherwise day-month-year, e.g. "05-03-2024".
        /// </summary>
        [XmlElement(ElementName = "dtTerm", Order = 4)]
        public string DtTermStr => DtTerm?.ToString("dd-MM-yyyy");
    }
}

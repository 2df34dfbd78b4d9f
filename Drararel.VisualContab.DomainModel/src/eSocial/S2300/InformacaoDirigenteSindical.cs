/*
 * Union-leader details: origin category, origin CNPJ, original admission date and original
 * registration number. The date twins in the other files ignore what they are given, but
 * DtAdmOrigStr parses on set, so reading XML fills DtAdmOrig.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;
using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensoes;

namespace Drararel.VisualContab.DomainModel.eSocial.S2300
{
    [Serializable]
    public class InformacaoDirigenteSindical
    {
        [XmlElement(ElementName = "categOrig", Order = 1)]
        public int CategOrig { get; set; }

        [XmlElement(ElementName = "cnpjOrigem", Order = 2)]
        public string CnpjOrigem { get; set; }

        [XmlIgnore]
        public DateTime DtAdmOrig { get; set; }

        /// <summary>
        /// Written as year-month-day, e.g. 5 March 2024 gives "2024-03-05"; a default
        /// DateTime gives "0001-01-01".
        /// </summary>
        [XmlElement(ElementName = "dtAdmOrig", Order = 3)]
        public string DtAdmOrigStr
        {
            get { return DtAdmOrig.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); }
            // ParseExact with the invariant culture accepts only the exact yyyy-MM-dd form. A
            // value such as "2024/03/05" or one with a time part throws during deserialization.
            set { DtAdmOrig = DateTime.ParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture); }
        }

        [XmlElement(ElementName = "matricOrig", Order = 4)]
        public string MatricOrig { get; set; }
    }
}

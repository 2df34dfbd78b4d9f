/*
 * Details for a worker ceded from another employer: origin category, ceding CNPJ, ceded
 * registration, an optional ceded admission date and three int codes. The date round-trips through
 * DtAdmCedStr. The int codes are always written, 0 included.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2300
{
    [Serializable]
    public class InformacaoTrabalhadorCedido
    {
        [XmlElement(ElementName = "categOrig", Order = 1)]
        public int CategOrig { get; set; }

        [XmlElement(ElementName = "cnpjCednt", Order = 2)]
        public string CnpjCednt { get; set; }

        [XmlElement(ElementName = "matricCed", Order = 3)]
        public string MatricCed { get; set; }

        [XmlIgnore]
        public DateTime? DtAdmCed { get; set; }

        /// <summary>
        /// Null when DtAdmCed has no value, and XmlSerializer then leaves dtAdmCed out; otherwise
        /// year-month-day, e.g. "2024-03-05".
        /// </summary>
        [XmlElement(ElementName = "dtAdmCed", Order = 4)]
        public string DtAdmCedStr
        {
            get { return DtAdmCed?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); }
            // A missing dtAdmCed never reaches this setter, so DtAdmCed stays null. An empty
            // <dtAdmCed/> passes an empty string, which ParseExact rejects with a FormatException.
            set { DtAdmCed = value == null ? (DateTime?)null : DateTime.ParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture); }
        }

        [XmlElement(ElementName = "tpRegTrab", Order = 5)]
        public int TpRegTrab { get; set; }

        [XmlElement(ElementName = "tpRegPrev", Order = 6)]
        public int TpRegPrev { get; set; }

        [XmlElement(ElementName = "infOnus", Order = 7)]
        public int InfOnus { get; set; }
    }
}

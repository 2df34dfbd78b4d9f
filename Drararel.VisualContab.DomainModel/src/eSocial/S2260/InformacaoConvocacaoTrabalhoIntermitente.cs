/*
 * Holds one call's code and date range, exposing each DateTime to XmlSerializer through a
 * year-month-day string twin so codConv, dtInicio and dtFim are written in that order.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2260
{
    /// <summary>
    /// Call period with start and end dates only.
    /// </summary>
    [Serializable]
    public class InformacaoConvocacaoTrabalhoIntermitente
    {
        [XmlElement(ElementName = "codConv", Order = 1)]
        public string CodigoConvocacao { get; set; }

        /// <summary>
        /// Kept out of the XML; DataInicioStr reads and writes it, so an unset value is written as
        /// "0001-01-01".
        /// </summary>
        [XmlIgnore]
        public DateTime DataInicio { get; set; }

        /// <summary>
        /// Year-month-day, e.g. "2024-03-05".
        /// </summary>
        [XmlElement(ElementName = "dtInicio", Order = 2)]
        public string DataInicioStr { get => DataInicio.ToString("yyyy-MM-dd"); set => DataInicio = DateTime.ParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture); }

        [XmlIgnore]
        public DateTime DataFim { get; set; }

        /// <summary>
        /// The setter uses ParseExact, so text such as "2024-3-5" throws instead of being read as a
        /// date.
        /// </summary>
        [XmlElement(ElementName = "dtFim", Order = 3)]
        public string DataFimStr { get => DataFim.ToString("yyyy-MM-dd"); set => DataFim = DateTime.ParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture); }
    }
}

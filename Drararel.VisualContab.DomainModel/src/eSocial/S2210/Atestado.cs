/*
 * The medical certificate of a work accident: care date and time, hospitalization and leave flags,
 * treatment length, injury data and the issuer, written in Order 1 to 11. Date and time are kept
 * as DateTime and TimeSpan and reach the XML through formatted string properties.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2210
{
    [Serializable()]
    public class Atestado
    {
        [XmlIgnore]
        public DateTime DataAtendimento { get; set; }

        [XmlElement(ElementName = "dtAtendimento", Order = 1)]
        public string DataAtendimentoStr
        {
            get
            {
                return DataAtendimento.ToString("yyyy-MM-dd");
            }
            set { }
        }

        [XmlIgnore]
        public TimeSpan HoraAtendimento { get; set; }

        /// <summary>
        /// Only the hours and minutes components are formatted, so 9 h 5 min gives 0905; any days
        /// part of the TimeSpan is not written.
        /// </summary>
        [XmlElement(ElementName = "hrAtendimento", Order = 2)]
        public string HoraAtendimentoStr
        {
            get
            {
                return HoraAtendimento.ToString(@"hhmm");
            }
            set { }
        }

        [XmlElement(ElementName = "indInternacao", Order = 3)]
        public string IndicativoInternacao { get; set; }

        /// <summary>
        /// DuracaoTratamento and DescricaoNaturezaLesao are ints, so they are written as 0 when
        /// unset.
        /// </summary>
        [XmlElement(ElementName = "durTrat", Order = 4)]
        public int DuracaoTratamento { get; set; }

        [XmlElement(ElementName = "indAfast", Order = 5)]
        public string IndicativoAfastamento { get; set; }

        [XmlElement(ElementName = "dscLesao", Order = 6)]
        public int DescricaoNaturezaLesao { get; set; }

        /// <summary>
        /// A null string with DefaultValue(null) writes no dscCompLesao element; diagProvavel and
        /// observacao behave the same way.
        /// </summary>
        [XmlElement(ElementName = "dscCompLesao", Order = 7)]
        [DefaultValue(null)]
        public string DescricaoComplementarLesao { get; set; }

        [XmlElement(ElementName = "diagProvavel", Order = 8)]
        [DefaultValue(null)]
        public string DiagnosticoProvavel { get; set; }

        [XmlElement(ElementName = "codCID", Order = 9)]
        public string CodigoCID { get; set; }

        [XmlElement(ElementName = "observacao", Order = 10)]
        [DefaultValue(null)]
        public string Observacao { get; set; }

        /// <summary>
        /// Not created here, so no emitente element appears until one is assigned.
        /// </summary>
        [XmlElement(ElementName = "emitente", Order = 11)]
        public EmitenteCAT Emitente { get; set; }
    }
}

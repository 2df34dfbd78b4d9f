/*
 * The accident report body written under cat: accident date, type and time, death and police
 * indicators, last workday, place, affected parts, causing agents, certificate and an optional
 * earlier report, in Order 1 to 18. Dates are held in DateTime properties and reach the XML
 * through year-month-day string properties. Nullable dates write no element when null. The two
 * lists are created up front, while LocalAcidente, Atestado and CatOrigem start null and are
 * omitted until set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2210
{
    [Serializable()]
    public class ComunicacaoAcidenteTrabalho
    {
        /// <summary>
        /// Creating both lists lets callers Add items directly; an empty list still writes no
        /// element.
        /// </summary>
        public ComunicacaoAcidenteTrabalho()
        {
            this.ParteAtingida = new List<ParteAtingida>();
            this.AgenteCausador = new List<AgenteCausador>();
        }

        [XmlIgnore]
        public DateTime DataAcidente { get; set; }

        [XmlElement(ElementName = "dtAcid", Order = 1)]
        public string DataAcidenteStr
        {
            get
            {
                return DataAcidente.ToString("yyyy-MM-dd");
            }
            set { }
        }

        [XmlElement(ElementName = "tpAcid", Order = 2)]
        public int TipoAcidente { get; set; }

        /// <summary>
        /// Hora and HorasTrabalhadasAntes are plain strings, written exactly as given, with no time
        /// formatting applied.
        /// </summary>
        [XmlElement(ElementName = "hrAcid", Order = 3)]
        public string Hora { get; set; }

        [XmlElement(ElementName = "hrsTrabAntesAcid", Order = 4)]
        public string HorasTrabalhadasAntes { get; set; }

        [XmlElement(ElementName = "tpCat", Order = 5)]
        public int TipoCat { get; set; }

        [XmlElement(ElementName = "indCatObito", Order = 6)]
        public string IndicativoObito { get; set; }

        [XmlIgnore]
        public DateTime? DataObito { get; set; }

        /// <summary>
        /// A null DataObito yields a null string and no dtObito element; ultDiaTrab works the same
        /// way with UltimoDiaTrabalhado.
        /// </summary>
        [XmlElement(ElementName = "dtObito", Order = 7)]
        [DefaultValue(null)]
        public string DtObitoStr
        {
            get
            {
                return DataObito?.ToString("yyyy-MM-dd");
            }
            set { }
        }

        [XmlElement(ElementName = "indComunPolicia", Order = 8)]
        public string IndicativoComunicadoPolicia { get; set; }

        [XmlElement(ElementName = "codSitGeradora", Order = 9)]
        public int CodigoSituacaoGeradora { get; set; }

        [XmlElement(ElementName = "iniciatCAT", Order = 10)]
        public int IniciativaCat { get; set; }

        [XmlElement(ElementName = "obsCAT", Order = 11)]
        [DefaultValue(null)]
        public string Observacao { get; set; }

        [XmlIgnore]
        public DateTime? UltimoDiaTrabalhado { get; set; }

        [XmlElement(ElementName = "ultDiaTrab", Order = 12)]
        [DefaultValue(null)]
        public string UltimoDiaTrabalhadoStr
        {
            get
            {
                return UltimoDiaTrabalhado?.ToString("yyyy-MM-dd");
            }
            set { }
        }

        [XmlElement(ElementName = "houveAfast", Order = 13)]
        [DefaultValue(null)]
        public string HouveAfastamento { get; set; }

        [XmlElement(ElementName = "localAcidente", Order = 14)]
        public LocalAcidente LocalAcidente { get; set; }

        /// <summary>
        /// Each ParteAtingida becomes a separate parteAtingida element with no wrapping element;
        /// agenteCausador repeats the same way.
        /// </summary>
        [XmlElement(ElementName = "parteAtingida", Order = 15)]
        public List<ParteAtingida> ParteAtingida { get; set; }

        [XmlElement(ElementName = "agenteCausador", Order = 16)]
        public List<AgenteCausador> AgenteCausador { get; set; }

        [XmlElement(ElementName = "atestado", Order = 17)]
        public Atestado Atestado { get; set; }

        [XmlElement(ElementName = "catOrigem", Order = 18)]
        public ComunicacaoAcidenteTrabalhoOrigem CatOrigem { get; set; }
    }
}

/*
 * Builds the object graph that XmlSerializer turns into the R2050 rural production sale event.
 * EventoComercializacaoProducao holds ideEvento, ideContri and infoComProd, and infoComProd wraps
 * an ideEstab establishment with seven totals and its sale types. Money is kept as doubles marked
 * XmlIgnore and written through string twins that format them. Order values fix the element
 * sequence inside each parent. Several constructors pre-create child objects so callers can fill
 * nested members without null checks. InformacoesProcessos holds suspended process amounts in the
 * same double-and-string pattern.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.Reinf.Base;

namespace Drararel.VisualContab.DomainModel.Reinf.R2050
{
    // The root class Xml_R2050 is built from R2050.cs (same members; its XmlRoot names the
    // evtInfoProdRural schema). The repeat that stood here was removed.

    [Serializable]
    public class EventoComercializacaoProducao
    {
        /// <summary>
        /// Written as an attribute of the event element itself; when it is null the serializer
        /// leaves the attribute out.
        /// </summary>
        [XmlAttribute(AttributeName="id")]
        public string Id { get; set; }

        /// <summary>
        /// Order values 1 to 3 fix the sequence ideEvento, ideContri, infoComProd in the output.
        /// </summary>
        [XmlElement(ElementName = "ideEvento", Order = 1)]
        public IdentificacaoEventoRetificavel IdentificacaoEventoRetificavel { get; set; }

        [XmlElement(ElementName = "ideContri", Order = 2)]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

        [XmlElement(ElementName = "infoComProd", Order = 3)]
        public InformacaoComercializacaoProducao InformacaoComercializacaoProducao { get; set; }

        /// <summary>
        /// A fresh event already serializes all three children, though infoComProd's ideEstab stays
        /// null until the caller assigns it.
        /// </summary>
        public EventoComercializacaoProducao()
        {
            IdentificacaoEmpregador = new ();
            // Same identification argument as the CPRB and purchase events.
            IdentificacaoEventoRetificavel = new (2);
            InformacaoComercializacaoProducao = new ();
        }
    }

    /// <summary>
    /// Legacy shape with raw double totals, written in the default number format and not forced to
    /// two decimals.
    /// </summary>
    [Serializable]
    public class IdentificacaoEstabelecimento
    {
        /// <summary>
        /// Written as plain digits; the constructor below sets it to 1 so an untouched instance
        /// does not write 0.
        /// </summary>
        [XmlElement(ElementName = "tpInscEstab", Order = 1)]
        public int TipoInscricao { get; set; }

        [XmlElement(ElementName = "nrInscEstab", Order = 2)]
        public string NumeroInscricao { get; set; }

        /// <summary>
        /// XmlSerializer formats doubles invariantly, so 980.1 is written as "980.1" and 1000 as
        /// "1000", with a dot separator and no padding.
        /// </summary>
        [XmlElement(ElementName = "vlrRecBrutaTotal", Order = 3)]
        public double VrReceitaBrutaTotal { get; set; }

        [XmlElement(ElementName = "vlrCPApur", Order = 4)]
        public double VrContribuicaoPrevidenciaria { get; set; }

        [XmlElement(ElementName = "vlrRatApur", Order = 5)]
        public double VrContribuicaoGILRAT { get; set; }

        [XmlElement(ElementName = "vlrSenarApur", Order = 6)]
        public double VrContribuicaoSenar { get; set; }

        [XmlElement(ElementName = "vlrCPSuspTotal", Order = 7)]
        public double VrContribuicaoSuspensa { get; set; }

        [XmlElement(ElementName = "vlrRatSuspTotal", Order = 8)]
        public double VrContribuicaoGILRATSuspensa { get; set; }

        [XmlElement(ElementName = "vlrSenarSuspTotal", Order = 9)]
        public double VrContribuicaoSenarSuspensa { get; set; }


        /// <summary>
        /// Order 10 puts tipoCom after the nine totals.
        /// </summary>
        [XmlElement(ElementName = "tipoCom", Order = 10)]
        public TipoComercializacao TipoComercializacao { get; set; }
        public IdentificacaoEstabelecimento()
        {
            TipoInscricao=1;
            // Only one TipoComercializacao is pre-created, so exactly one tipoCom element is
            // always written, even if none of its members were filled.
            TipoComercializacao=new ();
        }
    }

    /// <summary>
    /// Establishment block used by infoComProd; the seven totals keep their schema order 3 to 9
    /// through the Order values of their string twins.
    /// </summary>
    [Serializable]
    public class IdentificacaoEstabelecimentoComercializacaoProducao
    {
        [XmlElement(ElementName = "tpInscEstab", Order = 1)]
        public int TipoInscricao { get; set; }

        [XmlElement(ElementName = "nrInscEstab", Order = 2)]
        public string NumeroInscricao { get; set; }

        /// <summary>
        /// XmlIgnore keeps the raw double out of the XML. Callers set this value, and only the
        /// formatted string twin below is written.
        /// </summary>
        [XmlIgnore]
        public double VrReceitaBrutaTotal { get; set; }

        [XmlElement("vlrRecBrutaTotal", Order = 3)]
        public string VrReceitaBrutaTotalStr
        {
            get
            {
                // Two decimals, e.g. 980.1 becomes "980.10"; the decimal separator comes from the
                // current culture.
                return $"{VrReceitaBrutaTotal:0.00}";
            }
            // The empty setter is needed because XmlSerializer only writes read/write properties.
            // Any value read back from XML is dropped, so deserializing leaves the double at 0.
            set { }
        }

        [XmlIgnore]
        public double VrContribuicaoPrevidenciaria { get; set; }

        [XmlElement("vlrCPApur", Order = 4)]
        public string VrContribuicaoPrevidenciariaStr
        {
            get
            {
                // Same "0.00" format as the gross total, e.g. 45.678 becomes "45.68".
                return $"{VrContribuicaoPrevidenciaria:0.00}";
            }
            set { }
        }

        [XmlIgnore]
        public double VrContribuicaoGILRAT { get; set; }

        [XmlElement("vlrRatApur", Order = 5)]
        public string VrContribuicaoGILRATStr
        {
            get
            {
                return $"{VrContribuicaoGILRAT:0.00}";
            }
            set { }
        }

        [XmlIgnore]
        public double VrContribuicaoSenar { get; set; }

        [XmlElement("vlrSenarApur", Order = 6)]
        public string VrContribuicaoSenarStr
        {
            get
            {
                return $"{VrContribuicaoSenar:0.00}";
            }
            set { }
        }

        [XmlIgnore]
        public double VrContribuicaoSuspensa { get; set; }

        [XmlElement("vlrCPSuspTotal", Order = 7)]
        public string VrContribuicaoSuspensaStr
        {
            get
            {
                return $"{VrContribuicaoSuspensa:0.00}";
            }
            set { }
        }

        [XmlIgnore]
        public double VrContribuicaoGILRATSuspensa { get; set; }

        [XmlElement("vlrRatSuspTotal", Order = 8)]
        public string VrContribuicaoGILRATSuspensaStr
        {
            get
            {
                return $"{VrContribuicaoGILRATSuspensa:0.00}";
            }
            set { }
        }

        [XmlIgnore]
        public double VrContribuicaoSenarSuspensa { get; set; }

        [XmlElement("vlrSenarSuspTotal", Order = 9)]
        public string VrContribuicaoSenarSuspensaStr
        {
            get
            {
                return $"{VrContribuicaoSenarSuspensa:0.00}";
            }
            set { }
        }

        /// <summary>
        /// Each sale type is a repeated tipoCom element; an empty list writes nothing.
        /// </summary>
        [XmlElement(ElementName = "tipoCom", Order = 10)]
        public List<TipoComercializacao> TipoComercializacao { get; set; }


        /// <summary>
        /// TipoInscricao is not defaulted here, unlike the legacy class, so it writes 0 unless set.
        /// </summary>
        public IdentificacaoEstabelecimentoComercializacaoProducao()
        {
            // Pre-creating the list lets callers add sale types directly without a null check.
            TipoComercializacao = new ();
        }
    }

    [Serializable]
    public class InformacaoComercializacaoProducao
    {
        /// <summary>
        /// This class has no constructor, so this member is null on a new instance and ideEstab is
        /// left out until it is assigned.
        /// </summary>
        [XmlElement(ElementName = "ideEstab", Order = 1)]
        public IdentificacaoEstabelecimentoComercializacaoProducao IdentificacaoEstabelecimento { get; set; }
    }
    
    [Serializable]
    public class InformacoesProcessos
    {
        /// <summary>
        /// Nullable so that "no process type" stays distinct from a type of 0.
        /// </summary>
        [XmlIgnore]
        public int? TipoProcesso { get; set; }

        [XmlElement(ElementName = "tpProc", Order = 1)]
        public string TipoProcessoStr
        {
            get
            {
                // A null type leaves tpProc out of the XML instead of writing an empty element.
                if (TipoProcesso == null)
                {
                    return null;
                }
                // Interpolating an int yields plain digits, e.g. 1 becomes "1".
                return $"{TipoProcesso}";
            }
            set { }
        }

        [XmlElement(ElementName = "nrProc", Order = 2)]
        public string NumeroProcesso { get; set; }

        /// <summary>
        /// Not nullable, so codSusp is always written, as 0 when never set.
        /// </summary>
        [XmlElement(ElementName = "codSusp", Order = 3)]
        public int CodigoSuspensao { get; set; }

        [XmlIgnore]
        public double VrCPSuspenso { get; set; }

        [XmlElement("vlrCPSusp", Order = 4)]
        public string VrCPSuspensoStr
        {
            // Uses the same culture-dependent two-decimal format as the establishment totals, e.g.
            // 12.5 becomes "12.50". The empty setter discards read values, as in the other twins.
            get { return $"{VrCPSuspenso:0.00}"; }
            set { }
        }

        [XmlIgnore]
        public double VrRatSuspenso { get; set; }

        [XmlElement("vlrRatSusp", Order = 5)]
        public string VrRatSuspensoStr
        {
            get { return $"{VrRatSuspenso:0.00}"; }
            set { }
        }

        [XmlIgnore]
        public double VrSenarSuspenso { get; set; }

        [XmlElement("vlrSenarSusp", Order = 6)]
        public string VrSenarSuspensoStr
        {
            get { return $"{VrSenarSuspenso:0.00}"; }
            set { }
        }
    }
}

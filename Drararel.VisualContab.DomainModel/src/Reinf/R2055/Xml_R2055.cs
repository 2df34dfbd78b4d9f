/*
 * Maps an R2055 Reinf event onto XML for XmlSerializer: Xml_R2055 is the Reinf root in its schema
 * namespace and holds one evtAqProd, whose ideEvento, ideContri and infoAquisProd children lead
 * down through the acquirer and producer to detAquis rows. Amounts and enum values live in
 * [XmlIgnore] properties and reach the XML through string or int companions whose getters do the
 * formatting and whose setters are empty, so serializing writes the formatted text while
 * deserializing leaves the underlying numbers at their defaults. Child elements are written in
 * ascending Order within each class, not in declaration order.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Drararel.Framework.Core.Enumerador;
using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.Reinf.Base;

namespace Drararel.VisualContab.DomainModel.Reinf.R2055
{
    /// <summary>
    /// Root type; the constructor builds the event so callers can fill nested properties without
    /// null checks at the first level.
    /// </summary>
    [Serializable]
    [XmlRoot(ElementName = "Reinf", Namespace = "http://www.reinf.esocial.gov.br/schemas/evt2055AquisicaoProdRural/v2_01_02")]
    public class Xml_R2055
    {
        public Xml_R2055()
        {
            EventoAquisicaoProducao = new ();
        }
        [XmlElement(ElementName = "evtAqProd")]
        public EventoAquisicaoProducao EventoAquisicaoProducao { get; set; }
    }

    /// <summary>
    /// The id attribute is written only when Id is non-null, because XmlSerializer omits null
    /// attributes.
    /// </summary>
    [Serializable]
    public class EventoAquisicaoProducao
    {
        [XmlAttribute(AttributeName="id")]
        public string Id { get; set; }

        [XmlElement(ElementName = "ideEvento", Order = 1)]
        public IdentificacaoEventoRetificavel IdentificacaoEventoRetificavel { get; set; }

        [XmlElement(ElementName = "ideContri", Order = 2)]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

        [XmlElement(ElementName = "infoAquisProd", Order = 3)]
        public InformacaoAquisicaoProducao InformacaoAquisicaoProducao { get; set; }

        public EventoAquisicaoProducao()
        {
            IdentificacaoEmpregador = new ();
            IdentificacaoEventoRetificavel = new (2);
            // Only the container is created; its IdentificacaoEstabelecimento stays null, so
            // ideEstabAdquir is omitted until the caller assigns it.
            InformacaoAquisicaoProducao = new ();
        }
    }

    /// <summary>
    /// ideProdutor is a single object, not a list, and nothing here creates it, so it must be
    /// assigned before serializing for the producer data to appear.
    /// </summary>
    [Serializable]
    public class IdentificacaoEstabelecimentoAquisicaoProducao
    {
        [XmlElement(ElementName = "tpInscAdq", Order = 1)]
        public int TipoInscricao { get; set; }

        [XmlElement(ElementName = "nrInscAdq", Order = 2)]
        public string NumeroInscricao { get; set; }

        [XmlElement(ElementName = "ideProdutor", Order = 3)]
        public IdentificacaoEstabelecimentoProdutor IdentificacaoEstabelecimentoProdutor { get; set; }
    }

    [Serializable]
    public class IdentificacaoEstabelecimentoProdutor
    {
        [XmlElement(ElementName = "tpInscProd", Order = 1)]
        public int TipoInscricao { get; set; }

        [XmlElement(ElementName = "nrInscProd", Order = 2)]
        public string NumeroInscricao { get; set; }

        [XmlElement(ElementName = "indOpcCP", Order = 3)]
        public string IndicativoContribuicaoPrevidenciaria { get; set; }

        /// <summary>
        /// An XmlElement on a List writes one detAquis element per item with no wrapper element;
        /// the empty list created below writes nothing.
        /// </summary>
        [XmlElement(ElementName = "detAquis", Order = 4)]
        public List<DetalhamentoAquisicao> DetalhamentoAquisicao { get; set; }

        public IdentificacaoEstabelecimentoProdutor()
        {
            DetalhamentoAquisicao = new ();
        }
    }
    

    /// <summary>
    /// Writes every scalar value as an attribute of the ideProdutor element, with nfs and
    /// infoProcJud as child elements.
    /// </summary>
    [Serializable]
    public class IdentificacaoProdutor
    {
        [XmlIgnore]
        public Enumeradores.TipoInscricaoESocial TipoInscricao { get; set; }

        /// <summary>
        /// Casts the enum to its underlying int for the tpInscProd attribute; the empty setter only
        /// lets XmlSerializer accept the property, so reading XML back never changes TipoInscricao.
        /// </summary>
        [XmlAttribute("tpInscProd")]
        public int TipoInscricaoInteiro
        {
            get
            {
                return ((int)TipoInscricao);
            }
            set { }
        }

        [XmlAttribute("nrInscProd")]
        public string NumeroInscricaoProdutor { get; set; }

        [XmlIgnore]
        public double ValorBruto { get; set; }

        [XmlAttribute("vlrBruto")]
        public string ValorBrutoStr
        {
            get
            {
                // N2 with the fixed en-us culture always uses '.' for decimals and ',' for groups;
                // removing ',' strips the groups, e.g. 1234567.891 becomes "1,234,567.89" and then
                // "1234567.89", and -1234.5 becomes "-1234.50".
                return ValorBruto.ToString("N2", new System.Globalization.CultureInfo("en-us")).Replace(",", "");
            }
            set { }
        }

        [XmlIgnore]
        public decimal ValorContribuicaoPrevidenciariaDescontadaAdquirente { get; set; }

        /// <summary>
        /// Same N2/en-us formatting as vlrBruto, applied to a decimal instead of a double.
        /// </summary>
        [XmlAttribute("vrCPDescPR")]
        public string ValorContribuicaoPrevidenciariaDescontadaAdquirenteStr
        {
            get
            {
                return ValorContribuicaoPrevidenciariaDescontadaAdquirente.ToString("N2", new System.Globalization.CultureInfo("en-us")).Replace(",", "");
            }
            set { }
        }

        [XmlIgnore]
        public decimal ValorRatDescPR { get; set; }

        [XmlAttribute("vrRatDescPR")]
        public string ValorRatDescPRStr
        {
            get
            {
                return ValorRatDescPR.ToString("N2", new System.Globalization.CultureInfo("en-us")).Replace(",", "");
            }
            set { }
        }

        [XmlIgnore]
        public decimal ValorSenarDesconto { get; set; }

        [XmlAttribute("vrSenarDesc")]
        public string ValorSenarDescontoStr
        {
            get
            {
                return ValorSenarDesconto.ToString("N2", new System.Globalization.CultureInfo("en-us")).Replace(",", "");
            }
            set { }
        }

        /// <summary>
        /// Here indOpcCP is an int attribute, while IdentificacaoEstabelecimentoProdutor writes
        /// indOpcCP as a string element.
        /// </summary>
        [XmlAttribute("indOpcCP")]
        public int IndicativoOpcaoContribuicaoPrevidenciaria { get; set; }

        /// <summary>
        /// Not created by any constructor; while null no nfs elements are written, and Order 0
        /// places them before infoProcJud.
        /// </summary>
        [XmlElement(ElementName = "nfs", Order = 0)]
        public List<global::Drararel.VisualContab.DomainModel.eSocial.Nfs> NotasFiscais { get; set; }

        [XmlElement(ElementName = "infoProcJud", Order = 1)]
        public InformacaoProcesso InformacaoProcessoJudicialProdutor { get; set; }
    }

    [Serializable]
    public class InformacaoAquisicaoProducao
    {
        [XmlElement(ElementName = "ideEstabAdquir", Order = 1)]
        public IdentificacaoEstabelecimentoAquisicaoProducao IdentificacaoEstabelecimento { get; set; }
    }

    [Serializable]
    public class InformacaoProcesso
    {
        /// <summary>
        /// Ignored with no string companion, so the process type is never written by this class.
        /// </summary>
        [XmlIgnore]
        public int? TipoProcesso { get; set; }

        [XmlElement(ElementName = "nrProc", Order = 1)]
        public string NumeroProcesso { get; set; }

        [XmlElement(ElementName = "codSusp", Order = 2)]
        public int CodigoSuspensao { get; set; }

        [XmlIgnore]
        public double VrCPNRet { get; set; }

        [XmlElement("vlrCPNRet", Order = 3)]
        public string VrCPNRetStr
        {
            // The "0.00" format in an interpolated string uses the current thread culture and adds
            // no group separator: 1234.5 gives "1234.50" where the decimal separator is '.' and
            // "1234,50" where it is ','.
            get { return $"{VrCPNRet:0.00}"; }
            set { }
        }

        [XmlIgnore]
        public double VrRatNRet { get; set; }

        /// <summary>
        /// Carries VrRatNRet under the element name vlrRatNRet as shown.
        /// </summary>
        [XmlElement("vlrRatNRet", Order = 4)]
        public string NRetStr
        {
            get { return $"{VrRatNRet:0.00}"; }
            set { }
        }

        [XmlIgnore]
        public double VrSenarNRet { get; set; }

        [XmlElement("vlrSenarNRet", Order = 5)]
        public string VrSenarSuspensoStr
        {
            // Formats VrSenarNRet for the vlrSenarNRet element, even though the property is named
            // VrSenarSuspensoStr.
            get { return $"{VrSenarNRet:0.00}"; }
            set { }
        }
    }

    /// <summary>
    /// Writes indAquis and vlrTotAquis as attributes and the producers as repeated ideProdutor
    /// child elements; the list is not created here, so it stays null until assigned.
    /// </summary>
    [Serializable]
    public class TipoAquisicao
    {
        [XmlAttribute("indAquis")]
        public int IndicativoAquisicao { get; set; }

        [XmlIgnore]
        public double ValorTotalAquisicao { get; set; }

        [XmlAttribute("vlrTotAquis")]
        public string ValorTotalAquisicaoStr
        {
            get
            {
                // Same N2/en-us formatting as IdentificacaoProdutor, e.g. 98765.4 is written as
                // "98765.40".
                return ValorTotalAquisicao.ToString("N2", new System.Globalization.CultureInfo("en-us")).Replace(",", "");
            }
            set { }
        }

        [XmlElement(ElementName = "ideProdutor", Order = 0)]
        public List<IdentificacaoProdutor> IdentificacaoProdutor { get; set; }
    }
    
    /// <summary>
    /// One detAquis row; unlike TipoAquisicao it writes every value as a child element, formatted
    /// with "0.00" under the current culture.
    /// </summary>
    [Serializable]
    public class DetalhamentoAquisicao
    {
        [XmlElement(ElementName = "indAquis", Order = 1)]
        public int IndicativoAquisicao { get; set; }

        [XmlIgnore]
        public double ValorTotalAquisicao { get; set; }

        /// <summary>
        /// The vlrBruto element is filled from ValorTotalAquisicao.
        /// </summary>
        [XmlElement("vlrBruto", Order = 2)]
        public string ValorTotalAquisicaoStr
        {
            get
            {
                // For example 1500 is written as "1500.00" where the culture's decimal separator
                // is '.'.
                return $"{ValorTotalAquisicao:0.00}";
            }
            set { }
        }

        [XmlIgnore]
        public double ValorContribuicaoPrevidenciariaDescontada { get; set; }

        [XmlElement("vlrCPDescPR", Order = 3)]
        public string ValorContribuicaoPrevidenciariaDescontadaStr
        {
            get
            {
                return $"{ValorContribuicaoPrevidenciariaDescontada:0.00}";
            }
            set { }
        }

        [XmlIgnore]
        public double ValorContribuicaoRATDescontada { get; set; }

        [XmlElement("vlrRatDescPR", Order = 4)]
        public string ValorContribuicaoRATDescontadaStr
        {
            get
            {
                return $"{ValorContribuicaoRATDescontada:0.00}";
            }
            set { }
        }

        [XmlIgnore]
        public double ValorContribuicaoSenarDescontada { get; set; }

        [XmlElement("vlrSenarDesc", Order = 5)]
        public string ValorContribuicaoSenarDescontadaStr
        {
            get
            {
                return $"{ValorContribuicaoSenarDescontada:0.00}";
            }
            set { }
        }
    }
    
}

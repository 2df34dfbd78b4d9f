/*
 * Models the XML of an eSocial S-1250 rural production acquisition event for XmlSerializer.
 * Xml_S1250 is the eSocial root in the evtAqProd namespace and creates its event object on
 * construction. TipoAquisicao lists producers, and each producer carries invoices and an optional
 * judicial-process entry. Most values here are XML attributes rather than elements. The amounts
 * follow the typed-plus-string pattern with en-US N2 and group separators stripped, except the
 * judicial-process amounts, which are plain doubles that XmlSerializer formats itself.
 */
using Drararel.Framework.Core.Enumerador;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1250
{
    [XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtAqProd/v_S_01_03_00")]
    [Serializable]
    public class Xml_S1250
    {
        [XmlElement(ElementName = "evtAqProd")]
        public EventoAquisicaoProducaoRural EventoAquisicaoProducaoRural { get; set; }

        /// <summary>
        /// Callers can fill the event in directly without creating it first. XmlSerializer also
        /// needs this parameterless constructor when reading.
        /// </summary>
        public Xml_S1250()
        {
            EventoAquisicaoProducaoRural = new EventoAquisicaoProducaoRural();
        }
    }


    [Serializable]
    public class IdentificacaoProdutor
    {
        [XmlIgnore]
        public Drararel.Framework.Core.Enumerador.Enumeradores.TipoInscricaoESocial TipoInscricao { get; set; }
        /// <summary>
        /// tpInscProd is the enum's numeric value and is always written. The empty setter only lets
        /// XmlSerializer treat the property as read/write.
        /// </summary>
        [XmlAttribute("tpInscProd")]
        public int TipoInscricaoInteiro
        {
            get
            {
                return (int)TipoInscricao;
            }
            set
            {
            }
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
                return ValorBruto.ToString("N2", new CultureInfo("en-us")).Replace(",", "");
            }
            set
            {
            }
        }
       
        /// <summary>
        /// vrCPDescPR, vrRatDescPR and vrSenarDesc are decimal rather than double. N2 still gives
        /// two decimals with the commas stripped, so 1234.5m becomes "1234.50".
        /// </summary>
        [XmlIgnore]
        public decimal ValorContribuicaoPrevidenciariaDescontadaAdquirente { get; set; }
        [XmlAttribute("vrCPDescPR")]
        public string ValorContribuicaoPrevidenciariaDescontadaAdquirenteStr
        {
            get
            {
                return ValorContribuicaoPrevidenciariaDescontadaAdquirente.ToString("N2", new CultureInfo("en-us")).Replace(",", "");
            }
            set
            {
            }
        }
        [XmlIgnore]
        public decimal ValorRatDescPR { get; set; }
        [XmlAttribute("vrRatDescPR")]
        public string ValorRatDescPRStr
        {
            get
            {
                return ValorRatDescPR.ToString("N2", new CultureInfo("en-us")).Replace(",", "");
            }
            set
            {
            }
        }
        [XmlIgnore]
        public decimal ValorSenarDesconto { get; set; }
        [XmlAttribute("vrSenarDesc")]
        public string ValorSenarDescontoStr
        {
            get
            {
                return ValorSenarDesconto.ToString("N2", new CultureInfo("en-us")).Replace(",", "");
            }
            set
            {
            }
        }
        /// <summary>
        /// This non-nullable int is always written, as 0 when never set.
        /// </summary>
        [XmlAttribute("indOpcCP")]
        public int IndicativoOpcaoContribuicaoPrevidenciaria { get; set; }

        /// <summary>
        /// Order starts at 0 here and only sorts the elements, so the nfs items come before
        /// infoProcJud.
        /// </summary>
        [XmlElement(ElementName = "nfs", Order = 0)]
        public List<Nfs> NotasFiscais { get; set; }
        [XmlElement(ElementName = "infoProcJud", Order = 1)]
        public InformacaoProcessoJudicialProdutor InformacaoProcessoJudicialProdutor { get; set; }
    }


    [Serializable]
    public class InformacaoAquisicaoProducaoRural
    {

        [XmlElement(ElementName = "ideEstabAdquir")]
        public IdentificacaoEstabelecimentoAdquirente IdentificacaoEstabelecimentoAdquirente { get; set; }

    }


    [Serializable]
    public class InformacaoProcessoJudicialProdutor
    {
        [XmlAttribute("nrProcJud")]
        public string NumeroProcessoJudicial { get; set; }
        [XmlAttribute("codSusp")]
        public int CodigoIndicativoSuspensao { get; set; }
        /// <summary>
        /// These three doubles skip the N2 string step, so 1234.5 appears as "1234.5" and 0 as "0".
        /// </summary>
        [XmlAttribute("vrCPNRet")]
        public double ValorContribuicaoPrevidenciariaNaoRetida { get; set; }
        [XmlAttribute("vrRatNRet")]
        public double ValorGILRATNaoRetido { get; set; }
        [XmlAttribute("vrSenarNRet")]
        public double ValorSenarNaoRetido { get; set; }
    }


    [Serializable]
    public class TipoAquisicao
    {
        [XmlAttribute("indAquis")]
        public int IndicativoAquisicao { get; set; }
        [XmlIgnore]
        public double ValorTotalAquisicao { get; set; }
        /// <summary>
        /// Always written in the same N2 form as vlrBruto.
        /// </summary>
        [XmlAttribute("vlrTotAquis")]
        public string ValorTotalAquisicaoStr 
        {
            get
            {
                return ValorTotalAquisicao.ToString("N2", new CultureInfo("en-us")).Replace(",", "");
            }
            set
            {
            }
        } 



        /// <summary>
        /// Each producer becomes its own ideProdutor element under this acquisition.
        /// </summary>
        [XmlElement(ElementName = "ideProdutor", Order = 0)]
        public List<IdentificacaoProdutor> IdentificacaoProdutor { get; set; }

    }
}

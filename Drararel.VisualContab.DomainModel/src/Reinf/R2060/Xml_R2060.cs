/*
 * Maps an R2060 Reinf event onto XML for XmlSerializer: the Reinf root holds evtCPRB, whose
 * infoCPRB leads to one ideEstab, a list of tipoCod activity rows, and for each row a list of
 * tipoAjuste adjustments that can carry an infoProc block. Amounts follow one pattern, an
 * [XmlIgnore] double plus a string getter formatted with "0.00" under the current culture and an
 * empty setter, so values are written but not read back. Lists are created empty by their owners'
 * constructors, while single child objects below infoCPRB start null and are omitted until
 * assigned.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.Reinf.Base;

namespace Drararel.VisualContab.DomainModel.Reinf.R2060
{

    [Serializable]
    [XmlRoot(ElementName = "Reinf", Namespace = "http://www.reinf.esocial.gov.br/schemas/evtInfoCPRB/v2_01_02")]
    public class Xml_R2060
    {
        public Xml_R2060()
        {
            EventoCPRB = new ();
        }
        [XmlElement(ElementName = "evtCPRB")]
        public EventoCPRB EventoCPRB { get; set; }
    }

    [Serializable]
    public class EventoCPRB
    {
        [XmlAttribute(AttributeName = "id")]
        public string Id { get; set; }

        [XmlElement(ElementName = "ideEvento", Order = 1)]
        public IdentificacaoEventoRetificavel IdentificacaoEventoRetificavel { get; set; }

        [XmlElement(ElementName = "ideContri", Order = 2)]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

        [XmlElement(ElementName = "infoCPRB", Order = 3)]
        public InformacaoCPRB InformacaoCPRB { get; set; }

        public EventoCPRB()
        {
            IdentificacaoEmpregador = new ();
            IdentificacaoEventoRetificavel = new (2);
            InformacaoCPRB = new ();
        }
    }


    /// <summary>
    /// Unlike IdentificacaoEstabelecimentoCPRB, this class writes raw doubles, names the second
    /// amount vlrCPApur instead of vlrCPApurTotal, and holds a single tipoCod; InformacaoCPRB
    /// refers to the CPRB variant, not to this one.
    /// </summary>
    [Serializable]
    public class IdentificacaoEstabelecimento 
    {
        [XmlElement(ElementName = "tpInscEstab", Order = 1)]
        public int TipoInscricao { get; set; }

        [XmlElement(ElementName = "nrInscEstab", Order = 2)]
        public string NumeroInscricao { get; set; }

        /// <summary>
        /// XmlSerializer writes a raw double with invariant formatting and no fixed decimals, so
        /// 1234.5 appears as "1234.5", not "1234.50".
        /// </summary>
        [XmlElement(ElementName = "vlrRecBrutaTotal", Order = 3)]
        public double VrReceitaBrutaTotal { get; set; }

        [XmlElement(ElementName = "vlrCPApur", Order = 4)]
        public double VrContribuicaoPrevidenciaria { get; set; }

        [XmlElement(ElementName = "vlrCPRBSuspTotal", Order = 5)]
        public double VrContribuicaoSuspensa { get; set; }

        [XmlElement(ElementName = "tipoCod", Order = 10)]
        public TipoCodificacao TipoCodificacao { get; set; }

        public IdentificacaoEstabelecimento()
        {
            // The inscription type defaults to 1 and has to be overwritten for any other type.
            TipoInscricao = 1;
            TipoCodificacao= new ();
        }
    }

    /// <summary>
    /// The establishment block written under infoCPRB; tipoCod keeps Order 10 after Order 5, and
    /// the gap is allowed because only relative order matters.
    /// </summary>
    [Serializable]
    public class IdentificacaoEstabelecimentoCPRB
    {
        [XmlElement(ElementName = "tpInscEstab", Order = 1)]
        public int TipoInscricao { get; set; }

        [XmlElement(ElementName = "nrInscEstab", Order = 2)]
        public string NumeroInscricao { get; set; }

        [XmlIgnore]
        public double ValorReceitaBrutaTotal { get; set; }

        [XmlElement(ElementName = "vlrRecBrutaTotal", Order = 3)]
        public string ValorReceitaBrutaTotalStr
        {
            get
            {
                // For example 25000 is written as "25000.00" where the culture's decimal separator
                // is '.'.
                return $"{ValorReceitaBrutaTotal:0.00}";
            }
            set { }
        }

        [XmlIgnore]
        public double ValorContribuicaoPrevidenciaria { get; set; }

        [XmlElement(ElementName = "vlrCPApurTotal", Order = 4)]
        public string ValorContribuicaoPrevidenciariaStr
        {
            get
            {
                return $"{ValorContribuicaoPrevidenciaria:0.00}";
            }
            set { }
        }

        [XmlIgnore]
        public double ValorContribuicaoSuspensa { get; set; }

        [XmlElement(ElementName = "vlrCPRBSuspTotal", Order = 5)]
        public string ValorContribuicaoSuspensaStr
        {
            get
            {
                return $"{ValorContribuicaoSuspensa:0.00}";
            }
            set { }
        }

        /// <summary>
        /// Each item is written as its own tipoCod element with no wrapper; the constructor creates
        /// the list empty, so nothing is written until rows are added.
        /// </summary>
        [XmlElement(ElementName = "tipoCod", Order = 10)]
        public List<TipoCodificacao> TipoCodificacao { get; set; }

        public IdentificacaoEstabelecimentoCPRB()
        {
            TipoInscricao = 1;
            TipoCodificacao = new();
        }
    }

    /// <summary>
    /// Has no constructor, so IdentificacaoEstabelecimento is null and ideEstab is omitted until
    /// the caller assigns it.
    /// </summary>
    [Serializable]
    public class InformacaoCPRB
    {
        [XmlElement(ElementName = "ideEstab", Order = 1)]
        public IdentificacaoEstabelecimentoCPRB IdentificacaoEstabelecimento { get; set; }
    }
    
    [Serializable]
    public class InformacoesProcessos
    {
        [XmlIgnore]
        public int? TipoProcesso { get; set; }

        [XmlElement(ElementName = "tpProc", Order = 1)]
        public string TipoProcessoStr
        {
            get
            {
                // Returning null makes XmlSerializer omit tpProc altogether; a value such as 2 is
                // written as "2".
                if (TipoProcesso == null)
                {
                    return null;
                }
                return $"{TipoProcesso}";
            }
            set { }
        }

        [XmlElement(ElementName = "nrProc", Order = 2)]
        public string NumeroProcesso { get; set; }

        [XmlElement(ElementName = "codSusp", Order = 3)]
        public int CodigoSuspensao { get; set; }

        /// <summary>
        /// Written as a raw double with invariant formatting, unlike the "0.00" string amounts
        /// around it.
        /// </summary>
        [XmlElement(ElementName = "vlrCPRBSusp", Order = 4)]
        public double VrCPRBSuspenso { get; set; }
    }

    [Serializable]
    public class TipoAjuste
    {
        [XmlElement(ElementName = "tpAjuste", Order = 1)]
        public int Tipo { get; set; }

        [XmlElement(ElementName = "codAjuste", Order = 2)]
        public string Codigo { get; set; }

        [XmlIgnore]
        public double ValorAjuste { get; set; }

        [XmlElement(ElementName = "vlrAjuste", Order = 3)]
        public string ValorAjusteStr
        {
            get
            {
                return $"{ValorAjuste:0.00}";
            }
            set { }
        }

        [XmlElement(ElementName = "descAjuste", Order = 4)]
        public string DescricaoAjuste { get; set; }

        [XmlIgnore]
        public DateTime DataAjuste { get; set; }

        [XmlElement(ElementName = "dtAjuste", Order = 5)]
        public string DataAjusteStr
        {
            get
            {
                // Keeps only year and month, so the day and time are dropped; an unset DataAjuste,
                // which is DateTime.MinValue, is written as "0001-01".
                return DataAjuste.ToString("yyyy-MM");
            }
            set { }
        }

        /// <summary>
        /// Left null unless assigned, in which case no infoProc element is written.
        /// </summary>
        [XmlElement(ElementName = "infoProc", Order = 6)]
        public InformacoesProcessos InformacoesProcessos { get; set; }
    }
    
    /// <summary>
    /// One activity row under tipoCod: the activity code followed by its gross revenue, exclusion,
    /// addition, calculation base and assessed amounts, all in "0.00" format.
    /// </summary>
    [Serializable]
    public class TipoCodificacao
    {
        [XmlElement(ElementName = "codAtivEcon", Order = 1)]
        public string CodigoAtividade { get; set; }

        [XmlIgnore]
        public double ValorReceitaBrutaAtividade { get; set; }

        [XmlElement(ElementName = "vlrRecBrutaAtiv", Order = 2)]
        public string VrReceitaBrutaAtividadeStr
        {
            get
            {
                return $"{ValorReceitaBrutaAtividade:0.00}";
            } 
            set { }
        }

        [XmlIgnore]
        public double ValorExclusaoReceitaBruta { get; set; }

        [XmlElement(ElementName = "vlrExcRecBruta", Order = 3)]
        public string VrExclusaoReceitaBrutaStr
        {
            get
            {
                return $"{ValorExclusaoReceitaBruta:0.00}";
            }
            set { }
        }

        [XmlIgnore]
        public double ValorAdicionalReceitaBruta { get; set; }

        [XmlElement(ElementName = "vlrAdicRecBruta", Order = 4)]
        public string VrAdicionalReceitaBrutaStr
        {
            get
            {
                return $"{ValorAdicionalReceitaBruta:0.00}";
            }
            set { }
        }

        [XmlIgnore]
        public double ValorBaseCalculoCPRB { get; set; }

        [XmlElement(ElementName = "vlrBcCPRB", Order = 5)]
        public string VrBaseCalculoCPRBStr
        {
            get
            {
                return $"{ValorBaseCalculoCPRB:0.00}";
            }
            set { }
        }

        [XmlIgnore]
        public double ValorCPRBApuracao { get; set; }

        [XmlElement(ElementName = "vlrCPRBapur", Order = 6)]
        public string VrCPRBApuracaoStr
        {
            get
            {
                return $"{ValorCPRBApuracao:0.00}";
            }
            set { }
        }

        /// <summary>
        /// The constructor creates this list empty, so a row writes tipoAjuste elements only after
        /// adjustments are added.
        /// </summary>
        [XmlElement(ElementName = "tipoAjuste", Order = 7)]
        public List<TipoAjuste> TipoAjuste { get; set; }

        public TipoCodificacao()
        {
            TipoAjuste = new();
        }
    }
}

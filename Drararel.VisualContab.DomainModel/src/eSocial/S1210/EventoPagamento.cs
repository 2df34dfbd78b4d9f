/*
 * Models the XML of an eSocial S-1210 payment event for XmlSerializer. EventoPagamento holds the
 * event, employer and beneficiary sections, and the beneficiary's complementary income-tax data
 * nests down through dependants, deductions, health plans, reimbursements and judicial processes.
 * Most values come in pairs. A typed property marked XmlIgnore is what callers set, and a string
 * property carries the element name; its getter formats the typed value, and its empty setter only
 * makes the property read/write so that XmlSerializer will write it. Where the typed value is
 * nullable and null, the string is null and the element is left out. Amounts use one of two
 * formats: en-US N2 with group separators stripped, or invariant "0.00"; both give two decimals
 * after a dot.
 */
using Drararel.Framework.Core.Enumerador;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1210
{
    /// <summary>
    /// XmlSerializer writes this double itself, in culture-invariant shortest round-trip form, so
    /// 1234.5 becomes "1234.5" rather than the fixed two-decimal text that the paired string
    /// properties below produce.
    /// </summary>
    [Serializable]
    public class DependentePagamento
    {
        [XmlElement(ElementName = "vrDedDep", Order = 1)]
        public double ValorDeducaoDependente { get; set; }
    }


    /// <summary>
    /// The Id attribute goes on the start tag, and the three children follow in Order 1 to 3. Once
    /// any element member of a class has Order, XmlSerializer requires it on every element member,
    /// so a new element added here needs an Order too.
    /// </summary>
    [Serializable]
    public class EventoPagamento
    {
        /// <summary>
        /// A null Id writes no attribute.
        /// </summary>
        [XmlAttribute(AttributeName = "Id")]
        public string Id { get; set; }
        [XmlElement(ElementName = "ideEvento", Order = 1)]
        public IdentificacaoEventoPeriodico IdentificacaoEvento { get; set; }
        [XmlElement(ElementName = "ideEmpregador", Order = 2)]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }
        [XmlElement(ElementName = "ideBenef", Order = 3)]
        public IdentificacaoBeneficiarioPagamento IdentificacaoBeneficiario { get; set; }
    }


    [Serializable]
    public class IdentificacaoBeneficiarioPagamento
    {
        [XmlElement(ElementName = "cpfBenef", Order = 1)]
        public string CpfBeneficiario { get; set; }
        /// <summary>
        /// Each item is written as its own infoPgto element directly under ideBenef, with no
        /// wrapping element.
        /// </summary>
        [XmlElement(ElementName = "infoPgto", Order = 2)]
        public List<InformacaoPagamento> InformacaoPagamento { get; set; }
        [XmlElement(ElementName = "infoIRComplem", Order = 3)]
        public InformacaoIRComplementar InformacaoImpostoRendaComplementar { get; set; }

        /// <summary>
        /// Only this list starts non-null, and an empty list writes no infoPgto elements. The other
        /// lists in this file stay null until a caller assigns them, and a null list also writes
        /// nothing.
        /// </summary>
        public IdentificacaoBeneficiarioPagamento()
        {
            this.InformacaoPagamento = new List<InformacaoPagamento>();
        }
    }


    /// <summary>
    /// All six children are optional: a null DataLaudo, a null reference or a null list each leaves
    /// its element out.
    /// </summary>
    [Serializable]
    public class InformacaoIRComplementar
    {
        [XmlIgnore]
        public DateTime? DataLaudo { get; set; }
        /// <summary>
        /// The null check returns null so that dtLaudo is omitted. Otherwise the date is written as
        /// year, month and day joined by hyphens; the '-' in the pattern is a literal, not the
        /// culture's date separator.
        /// </summary>
        [XmlElement(ElementName = "dtLaudo", Order = 1)]
        public string DataLaudoStr 
        { 
            get
            {
                if (DataLaudo == null)
                    return null;
                return DataLaudo?.ToString("yyyy-MM-dd");
            }
            // The empty setter makes the property read/write, which XmlSerializer needs before it
            // will write it. When XML is read back, the value is dropped and DataLaudo stays null.
            // Every *Str and *Inteiro property in both files follows the same pattern.
            set
            {
            }
        }
        
        [XmlElement(ElementName = "perAnt", Order = 2)]
        public InformacaoIRComplementarPeriodoAnterior InformacaoIRComplementarPeriodoAnterior { get; set; }
        [XmlElement(ElementName = "infoDep", Order = 3)]
        public List<InformacaoIRComplementarDependente> InformacaoIRComplementarDependente { get; set; }
        [XmlElement(ElementName = "infoIRCR", Order = 4)]
        public List<InformacaoIRComplementarCodigoReceita> InformacaoIRComplementarCodigoReceita { get; set; }
        [XmlElement(ElementName = "planSaude", Order = 5)]
        public List<InformacaoIRComplementarPlanoSaude> InformacaoIRComplementarPlanoSaude { get; set; }
        [XmlElement(ElementName = "infoReembMed", Order = 6)]
        public List<InformacaoIRComplementarReembolso> InformacaoIRComplementarReembolso { get; set; }
    }


    /// <summary>
    /// tpCR is a plain string written as given. Each of the four lists repeats its element once per
    /// item and writes nothing when null.
    /// </summary>
    [Serializable]
    public class InformacaoIRComplementarCodigoReceita
    {
        [XmlElement(ElementName = "tpCR", Order = 1)]
        public string CodigoReceita { get; set; }

        [XmlElement(ElementName = "dedDepen", Order = 2)]
        public List<InformacaoIRComplementarDeducaoDependente> InformacaoIRComplementarDeducaoDependente { get; set; }
        [XmlElement(ElementName = "penAlim", Order = 3)]
        public List<InformacaoIRComplementarPensaoAlimenticia> InformacaoIRComplementarPensaoAlimenticia { get; set; }
        [XmlElement(ElementName = "previdCompl", Order = 4)]
        public List<InformacaoIRComplementarPrevidenciaComplementar> InformacaoIRComplementarPrevidenciaComplementar { get; set; }
        [XmlElement(ElementName = "infoProcRet", Order = 5)]
        public List<InformacaoIRComplementarProcesso> InformacaoIRComplementarProcesso { get; set; }
    }


    public class InformacaoIRComplementarDeducaoDependente
    {
        [XmlIgnore]
        public int? TipoRendimento { get; set; }
        /// <summary>
        /// A null TipoRendimento gives null, so tpRend is left out; otherwise the integer's text is
        /// written, for example 7 gives "7". DefaultValue(null) declares null as the default, and
        /// XmlSerializer skips a member equal to its default, which gives the same omission.
        /// </summary>
        [XmlElement(ElementName = "tpRend", Order = 1)]
        [DefaultValue(null)]
        public string TipoRendimentoInteiro
        {
            get
            {
                if (TipoRendimento == null)
                    return null;
                return TipoRendimento.ToString();
            }
            set
            {
            }
        }
        [XmlElement(ElementName = "cpfDep", Order = 2)]
        public string CpfDependente { get; set; }
        [XmlIgnore]
        public double ValorDeducao { get; set; }
        /// <summary>
        /// vlrDedDep is always written because ValorDeducao is a non-nullable double. N2 under
        /// en-US rounds to two decimals and puts commas between thousands, and Replace strips those
        /// commas. For example, 1234567.891 gives "1,234,567.89" and then "1234567.89", and 0 gives
        /// "0.00".
        /// </summary>
        [XmlElement(ElementName = "vlrDedDep", Order = 3)]
        public string ValorDeducaoStr 
        { 
            get
            {
                return ValorDeducao.ToString("N2", new CultureInfo("en-us")).Replace(",", "");
            }
            set
            {
            }
        }
        
    
    }


    /// <summary>
    /// cpfDep, nome, depIRRF and tpDep are strings written as given and left out when null.
    /// </summary>
    [Serializable]
    public class InformacaoIRComplementarDependente
    {

        [XmlElement(ElementName = "cpfDep", Order = 1)]
        public string CpfDependente { get; set; }
        [XmlIgnore]
        public DateTime? DataNascimento { get; set; }
        /// <summary>
        /// A null DataNascimento leaves dtNascto out; otherwise it is written as year-month-day
        /// with hyphens, the same as dtLaudo.
        /// </summary>
        [XmlElement(ElementName = "dtNascto", Order = 2)]
        public string DataNascimentoStr
        {
            get
            {
                if (DataNascimento == null)
                    return null;
                return DataNascimento.Value.ToString("yyyy-MM-dd");
            }
            set
            {
            }

        }
        [XmlElement(ElementName = "nome", Order = 3)]
        public string NomeDependente { get; set; }
        [XmlElement(ElementName = "depIRRF", Order = 4)]
        public string DependenteIRRF { get; set; }
        [XmlElement(ElementName = "tpDep", Order = 5)]
        public string TipoDependente { get; set; }
        /// <summary>
        /// With DefaultValue(null), descrDep appears only when a value has been set.
        /// </summary>
        [XmlElement(ElementName = "descrDep", Order = 6)]
        [DefaultValue(null)]
        public string DescricaoDependente { get; set; }

    }


    /// <summary>
    /// Same layout as InformacaoIRComplementarDeducaoDependente, except that the amount is written
    /// as vlrDedPenAlim.
    /// </summary>
    public class InformacaoIRComplementarPensaoAlimenticia
    {
        [XmlIgnore]
        public int? TipoRendimento { get; set; }
        [XmlElement(ElementName = "tpRend", Order = 1)]
        [DefaultValue(null)]
        public string TipoRendimentoInteiro 
        {
            get
            {
                if (TipoRendimento == null)
                    return null;
                return TipoRendimento.ToString();
            }
            set
            {
            }
        }
        [XmlElement(ElementName = "cpfDep", Order = 2)]
        public string CpfDependente { get; set; }
        [XmlIgnore]
        public double ValorDeducao { get; set; }
        /// <summary>
        /// Always written, in the same N2 form as vlrDedDep; a negative amount keeps its sign, for
        /// example -50.5 gives "-50.50".
        /// </summary>
        [XmlElement(ElementName = "vlrDedPenAlim", Order = 3)]
        public string ValorDeducaoStr
        {
            get
            {
                return ValorDeducao.ToString("N2", new CultureInfo("en-us")).Replace(",", "");
            }
            set
            {
            }
        }
    }


    [Serializable]
    public class InformacaoIRComplementarPeriodoAnterior
    {
        [XmlIgnore]
        public DateTime? PerRefAjuste { get; set; }
        /// <summary>
        /// Only year and month are written, so the day part of PerRefAjuste is dropped. A null
        /// value leaves perRefAjuste out.
        /// </summary>
        [XmlElement(ElementName = "perRefAjuste", Order = 1)]
        public string PerRefAjusteStr
        {
            get
            {
                if (PerRefAjuste == null)
                    return null;
                return PerRefAjuste?.ToString("yyyy-MM");
            }
            set
            {
            }
        }
        [XmlElement(ElementName = "nrRec1210Orig", Order = 2)]
        public string NumeroRecibo1210Original { get; set; }
    }


    /// <summary>
    /// regANS keeps its lowercase property name and is written as given. vlrSaudeTit is always
    /// written in N2 form, and the dependants list writes one infoDepSau per item.
    /// </summary>
    public class InformacaoIRComplementarPlanoSaude
    {
        [XmlElement(ElementName = "cnpjOper", Order = 1)]
        public string CnpjOperadora { get; set; }
        [XmlElement(ElementName = "regANS", Order = 2)]
        public string regANS { get; set; }
        [XmlIgnore]
        public double ValorDeducaoTitular { get; set; }
        [XmlElement(ElementName = "vlrSaudeTit", Order = 3)]
        public string ValorDeducaoTitularStr
        {
            get
            {
                return ValorDeducaoTitular.ToString("N2", new CultureInfo("en-us")).Replace(",", "");
            }
            set
            {
            }
        }
        [XmlElement(ElementName = "infoDepSau", Order = 4)]
        public List<InformacaoIRComplementarPlanoSaudeDependente> InformacaoIRComplementarPlanoSaudeDependente { get; set; }
    }
    public class InformacaoIRComplementarPlanoSaudeDependente
    {
        [XmlElement(ElementName = "cpfDep", Order = 1)]
        public string CpfDependente { get; set; }
        [XmlIgnore]
        public double ValorDeducaoDependente { get; set; }
        /// <summary>
        /// Order jumps from 1 to 3. XmlSerializer only sorts by Order, so cpfDep still comes before
        /// vlrSaudeDep.
        /// </summary>
        [XmlElement(ElementName = "vlrSaudeDep", Order = 3)]
        public string ValorDeducaoDependenteStr
        {
            get
            {
                return ValorDeducaoDependente.ToString("N2", new CultureInfo("en-us")).Replace(",", "");
            }
            set
            {
            }
        }
    }


    public class InformacaoIRComplementarPrevidenciaComplementar
    {
        /// <summary>
        /// TipoPrevidencia is a non-nullable int, so tpPrev is always written, as "0" when never
        /// set.
        /// </summary>
        [XmlIgnore]
        public int TipoPrevidencia { get; set; }
        [XmlElement(ElementName = "tpPrev", Order = 1)]
        public string TipoPrevidenciaInteiro 
        {
            get
            {
                return TipoPrevidencia.ToString();
            }
            set
            {
            }
        }
        [XmlElement(ElementName = "cnpjEntidPC", Order = 2)]
        public string CnpjEntidadePrevidenciaria { get; set; }

        /// <summary>
        /// The four amounts in this class are double?, unlike the other N2 amounts in this file. A
        /// null amount returns null and its element is left out, while 0 is written as "0.00". Each
        /// of vlrDedPC, vlrDedPC13, vlrPatrocFunp and vlrPatrocFunp13 is optional on its own and is
        /// written in Order 3 to 6.
        /// </summary>
        [XmlIgnore]        
        public double? ValorDeducao { get; set; }
      
        [XmlElement(ElementName = "vlrDedPC", Order = 3)]
        [DefaultValue(null)]
        public string ValorDeducaoStr { 
            get
            {
                if (ValorDeducao == null)
                    return null;
                return ValorDeducao.Value.ToString("N2", new CultureInfo("en-us")).Replace(",", "");
            }
            set
            {
            }
        }
        [XmlIgnore]
        public double? ValorDeducaoDecimo { get; set; }
        [XmlElement(ElementName = "vlrDedPC13", Order = 4)]
        [DefaultValue(null)]
        public string ValorDeducaoDecimoStr 
        {
            get
            {
                if (ValorDeducaoDecimo == null)
                    return null;
                return ValorDeducaoDecimo.Value.ToString("N2", new CultureInfo("en-us")).Replace(",", "");
            }
            set
            {
            }
        }
        [XmlIgnore]
        public double? ValorFunpresp { get; set; }
        [XmlElement(ElementName = "vlrPatrocFunp", Order = 5)]
        [DefaultValue(null)]
        public string ValorFunprespStr 
        {
            get
            {
                if (ValorFunpresp == null)
                    return null;
                return ValorFunpresp.Value.ToString("N2", new CultureInfo("en-us")).Replace(",", "");
            }
            set
            {
            }
        }
        [XmlIgnore]
        public double? ValorFunprespDecimo { get; set; }
        [XmlElement(ElementName = "vlrPatrocFunp13", Order = 6)]
        [DefaultValue(null)]
        public string ValorFunprespDecimoStr 
        {
            get
            {
                if (ValorFunprespDecimo == null)
                    return null;
                return ValorFunprespDecimo.Value.ToString("N2", new CultureInfo("en-us")).Replace(",", "");
            }
            set
            {
            }
        }
    }


    public class InformacaoIRComplementarProcesso
    {
        [XmlIgnore]
        public int? TipoProcesso { get; set; }
        /// <summary>
        /// A null TipoProcesso leaves tpProcRet out. codSusp below follows the same rule with
        /// CodigoSuspensao.
        /// </summary>
        [XmlElement(ElementName = "tpProcRet", Order = 1)]
        [DefaultValue(null)]
        public string TipoProcessoInteiro 
        {
            get
            {
                if (TipoProcesso == null)
                    return null;
                return TipoProcesso.ToString();
            }
            set
            {
            }
        }
        /// <summary>
        /// nProcRet is a plain string, written as given and left out when null.
        /// </summary>
        [XmlElement(ElementName = "nProcRet", Order = 2)]
        public string NumeroProcesso { get; set; }

        [XmlIgnore]
        public int? CodigoSuspensao { get; set; }
        [XmlElement(ElementName = "codSusp", Order = 3)]
        [DefaultValue(null)]
        public string CodigoSuspensaoInteiro 
        {
            get
            {
                if (CodigoSuspensao == null)
                    return null;
                return CodigoSuspensao.ToString();
            }
            set
            {
            }
        }
        /// <summary>
        /// Each item becomes an infoValores element under this process.
        /// </summary>
        [XmlElement(ElementName = "infoValores", Order = 4)]
        public List<InformacaoIRComplementarProcessoValor> InformacaoIRComplementarProcessoValor { get; set; }
    }
    public class InformacaoIRComplementarProcessoValor
    {
        [XmlIgnore]
        public int? IndicativoApuracao { get; set; }
        /// <summary>
        /// indApuracao is optional. The five amounts after it are non-nullable doubles in the
        /// invariant "0.00" format and are always written.
        /// </summary>
        [XmlElement(ElementName = "indApuracao", Order = 1)]
        [DefaultValue(null)]
        public string IndicativoApuracaoStr
        {
            get
            {
                if (IndicativoApuracao == null)
                    return null;
                return IndicativoApuracao.ToString();
            }
            set
            {
            }
        }
        [XmlIgnore]
        public double ValorNaoRetido { get; set; }
        /// <summary>
        /// Unlike the N2 amounts, "0.00" has no group separator. The decimal separator comes from
        /// the invariant culture, so the output does not depend on where the code runs. For example,
        /// 1234.5 gives "1234.50".
        /// </summary>
        [XmlElement(ElementName = "vlrNRetido", Order = 2)]
        public string ValorNaoRetidoStr 
        {
            get
            {
                return string.Format(CultureInfo.InvariantCulture, "{0:0.00}", ValorNaoRetido);
            }
            set
            {
            }
        }
        [XmlIgnore]
        public double ValorDepositoJudicial { get; set; }

        [XmlElement(ElementName = "vlrDepJud", Order = 3)]
        public string ValorDepositoJudicialStr 
        {
            get
            {
                // "0.00" rounds to two places and never adds separators, so 1234567.891 gives
                // "1234567.89". A negative amount keeps its minus sign.
                return string.Format(CultureInfo.InvariantCulture, "{0:0.00}", ValorDepositoJudicial);
            }
            set
            {
            }
        }
        [XmlIgnore]
        public double ValorCompensacaoAnoAtual { get; set; }
        [XmlElement(ElementName = "vlrCmpAnoCal", Order = 4)]
        public string ValorCompensacaoAnoAtualStr
        {
            get
            {
                return string.Format(CultureInfo.InvariantCulture, "{0:0.00}", ValorCompensacaoAnoAtual);
            }
            set
            {
            }
        }
        [XmlIgnore]
        public double ValorCompensacaoAnoAnterior { get; set; }
        [XmlElement(ElementName = "vlrCmpAnoAnt", Order = 5)]
        public string ValorCompensacaoAnoAnteriorStr 
        {
            get
            {
                return string.Format(CultureInfo.InvariantCulture, "{0:0.00}", ValorCompensacaoAnoAnterior);
            }
            set
            {
            }
        }
        [XmlIgnore]
        public double ValorRendimentoSuspenso { get; set; }
        /// <summary>
        /// Same invariant-culture "0.00" format as vlrNRetido. 0 is written as "0.00" rather than
        /// omitted.
        /// </summary>
        [XmlElement(ElementName = "vlrRendSusp", Order = 6)]
        public string ValorRendimentoSuspensoStr 
        {
            get
            {
                return string.Format(CultureInfo.InvariantCulture, "{0:0.00}", ValorRendimentoSuspenso);
            }
            set
            {
            }
        }
        /// <summary>
        /// One dedSusp element is written per item after the five amounts.
        /// </summary>
        [XmlElement(ElementName = "dedSusp", Order = 7)]
        public List<InformacaoIRComplementarProcessoValorSuspenso> InformacaoIRComplementarProcessoValorSuspenso { get; set; }
    }
    public class InformacaoIRComplementarProcessoValorSuspenso
    {
        [XmlIgnore]
        public int? IndicativoTipoDeducao { get; set; }
        /// <summary>
        /// indTpDeducao is optional. vlrDedSusp and vlrPatrocFunp are always written in the
        /// invariant format, even when 0, while cnpjEntidPC is left out when null.
        /// </summary>
        [XmlElement(ElementName = "indTpDeducao", Order = 1)]
        [DefaultValue(null)]
        public string IndicativoTipoDeducaoInteiro
        {
            get
            {
                if (IndicativoTipoDeducao == null)
                    return null;
                return IndicativoTipoDeducao.ToString();
            }
            set
            {
            }
        }
        [XmlIgnore]
        public double ValorDeducaoSuspenso { get; set; }
        [XmlElement(ElementName = "vlrDedSusp", Order = 2)]
        public string ValorDeducaoSuspensoStr
        {
            get
            {
                return string.Format(CultureInfo.InvariantCulture, "{0:0.00}", ValorDeducaoSuspenso);
            }
            set
            {
            }
        }

        [XmlElement(ElementName = "cnpjEntidPC", Order = 3)]
        public string CnpjEntidadePrevidenciaria { get; set; }
        [XmlIgnore]
        public double ValorFunpresp { get; set; }
        /// <summary>
        /// This element name also appears in InformacaoIRComplementarPrevidenciaComplementar, but
        /// here the value is a plain double, so the element is always written.
        /// </summary>
        [XmlElement(ElementName = "vlrPatrocFunp", Order = 4)]
        public string ValorFunprespStr 
        {
            get
            {
                return string.Format(CultureInfo.InvariantCulture, "{0:0.00}", ValorFunpresp);
            }
            set
            {
            }
        }

        /// <summary>
        /// Each item becomes a benefPen element carrying a cpfDep and its vlrDepenSusp amount.
        /// </summary>
        [XmlElement(ElementName = "benefPen", Order = 5)]
        public List<InformacaoIRComplementarProcessoValorSuspensoBeneficiario> InformacaoIRComplementarProcessoValorSuspensoBeneficiario { get; set; }
    }
    public class InformacaoIRComplementarProcessoValorSuspensoBeneficiario
    {
        [XmlElement(ElementName = "cpfDep", Order = 1)]
        public string CpfDependente { get; set; }
        [XmlIgnore]
        public double ValorDependenteSuspenso { get; set; }
        [XmlElement(ElementName = "vlrDepenSusp", Order = 2)]
        public string ValorDependenteSuspensoStr
        {
            get
            {
                return string.Format(CultureInfo.InvariantCulture, "{0:0.00}", ValorDependenteSuspenso);
            }
            set
            {
            }
        }
    }


    public class InformacaoIRComplementarReembolso
    {
        [XmlIgnore]
        public int? IndicativoOrigem { get; set; }
        /// <summary>
        /// indOrgReemb is optional. The titular and dependant details are lists written as repeated
        /// detReembTit and detReembDep elements.
        /// </summary>
        [XmlElement(ElementName = "indOrgReemb", Order = 1)]
        [DefaultValue(null)]
        public string IndicativoOrigemInteiro
        {
            get
            {
                if (IndicativoOrigem == null)
                    return null;
                return IndicativoOrigem.ToString();
            }
            set
            {
            }
        }
        [XmlElement(ElementName = "cnpjOper", Order = 2)]
        public string CnpjOperadora { get; set; }
        [XmlElement(ElementName = "regANS", Order = 3)]
        public string regANS { get; set; }
        [XmlElement(ElementName = "detReembTit", Order = 4)]
        public List<InformacaoIRComplementarReembolsoTitular> InformacaoIRComplementarReembolsoTitular { get; set; }
        [XmlElement(ElementName = "detReembDep", Order = 5)]
        public List<InformacaoIRComplementarReembolsoDependente> InformacaoIRComplementarReembolsoDependente { get; set; }
    }
    public class InformacaoIRComplementarReembolsoDependente
    {
        [XmlElement(ElementName = "cpfBenef", Order = 1)]
        public string CpfBeneficiario { get; set; }
        /// <summary>
        /// Each item here is also written as detReembDep, nested inside the outer detReembDep, and
        /// reuses the titular layout of tpInsc, nrInsc, vlrReemb and vlrReembAnt.
        /// </summary>
        [XmlElement(ElementName = "detReembDep", Order = 2)]
        public List<InformacaoIRComplementarReembolsoTitular> InformacaoIRComplementarReembolsoTitular { get; set; }
    }
    public class InformacaoIRComplementarReembolsoTitular
    {
        [XmlIgnore]
        public int? TipoInscricao { get; set; }
        /// <summary>
        /// A null TipoInscricao leaves tpInsc out; nrInsc after it is a plain string.
        /// </summary>
        [XmlElement(ElementName = "tpInsc", Order = 1)]
        [DefaultValue(null)]
        public string TipoInscricaoInteiro
        {
            get
            {
                if (TipoInscricao == null)
                    return null;
                return TipoInscricao.ToString();
            }
            set
            {
            }
        }

        [XmlElement(ElementName = "nrInsc", Order = 2)]
        public string NumeroInscricao { get; set; }
        [XmlIgnore]
        public double ValorReembolsoTitular { get; set; }
        [XmlElement(ElementName = "vlrReemb", Order = 3)]
        public string ValorReembolsoTitularStr
        {
            get
            {
                // This uses the invariant-culture "0.00" format, like the other reimbursement and
                // suspension amounts.
                return string.Format(CultureInfo.InvariantCulture, "{0:0.00}", ValorReembolsoTitular);
            }
            set
            {
            }
        }
        [XmlIgnore]
        public double ValorReembolsoTitularAnterior { get; set; }
        /// <summary>
        /// Always written in the invariant format, so a zero previous-period amount appears as
        /// "0.00".
        /// </summary>
        [XmlElement(ElementName = "vlrReembAnt", Order = 4)]
        public string ValorReembolsoTitularAnteriorStr
        {
            get
            {
                return string.Format(CultureInfo.InvariantCulture, "{0:0.00}", ValorReembolsoTitularAnterior);
            }
            set
            {
            }
        }
    }
}

/*
 * Maps the evtCS contribution totalizer to XML under the evtCS v_S_01_03_00 root namespace. The
 * root creates its event object, while every nested type here only declares elements and leaves
 * them null until set. The infoCS data runs from contributor and insured-contribution details to a
 * list of establishments, each with its lotação, rural production bases, revenue-code totals and
 * PIS/PASEP bases, and on to consolidated revenue-code totals.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Root of the contribution totalizer, as Xml_S5012 and Xml_S5013.
    /// </summary>
    [Serializable]
    [XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtCS/v_S_01_03_00")]
    public class Xml_S5011
    {
        [XmlElement(ElementName = "evtCS")]
        public EventoContribuicaoSocial EvtCS { get; set; }

        public Xml_S5011()
        {
            // Created up front so callers can fill EvtCS at once, and so a new root always
            // serializes with an evtCS element.
            this.EvtCS = new EventoContribuicaoSocial();
        }
    }

    // EventoContribuicaoSocial is built from EventoContribuicaoSocial.cs, which holds the same
    // members (infoCS element, all three children created); the repeat that stood here was removed.

    [Serializable]
    public class InformacaoContribuicaoSocial
    {
        /// <summary>
        /// Elements are ordered 1 to 6; XmlSerializer rejects a type where some element members
        /// have an Order and others do not, so any new member here needs one too.
        /// </summary>
        [XmlElement(ElementName = "nrRecArqBase",  Order = 1)]
        public string NumeroReciboArquivoBase { get; set; }

        /// <summary>
        /// For strings, null is both the declared default and the case the serializer omits, so
        /// indExistInfo appears only when set.
        /// </summary>
        [System.ComponentModel.DefaultValue((string)null)]
        [XmlElement(ElementName = "indExistInfo", Order = 2)]
        public string IndicativoExistenciaInformacoes { get; set; }

        [XmlElement(ElementName = "infoCPSeg", Order = 3)]
        public InformacaoContribuicaoPrevidenciariaSegurado InformacaoContribuicaoPrevidenciariaSegurado { get; set; }

        [XmlElement(ElementName = "infoContrib", Order = 4)]
        public InformacaoContribuinte InformacaoContribuinte { get; set; }

        /// <summary>
        /// Unwrapped list: each establishment is its own ideEstab element, and a null or empty list
        /// writes none.
        /// </summary>
        [XmlElement(ElementName = "ideEstab", Order = 5)]
        public List<IdentificaoEstabelecimentoContribuicaoSocial> IdentificaoEstabelecimentoContribuicaoSocial { get; set; }

        /// <summary>
        /// Also unwrapped; each entry becomes one infoCRContrib element, written after all ideEstab
        /// elements.
        /// </summary>
        [XmlElement(ElementName = "infoCRContrib", Order = 6)]
        public List<InfoCRContribCS> InformacoesConsolidadasContribuicaoPrevidenciariaCodigoReceita { get; set; }
    }

    [Serializable]
    public class InformacaoContribuicaoPrevidenciariaSegurado
    {
        /// <summary>
        /// Doubles are written in invariant form, so 1234.5 appears as 1234.5 with a dot whatever
        /// the machine culture.
        /// </summary>
        [XmlElement(ElementName = "vrDescCP", Order = 1)]
        public double ValorDescontoContribuicaoPrevidencia { get; set; }

        [XmlElement(ElementName = "vrCpSeg", Order = 2)]
        public double ValorContribuicaoPrevidenciaSegurado { get; set; }
    }

    [Serializable]
    public class InformacaoContribuinte
    {
        [XmlElement(ElementName = "classTrib", Order = 1)]
        public string ClassificacaoTributaria { get; set; }

        [XmlElement(ElementName = "infoPJ",Order = 2)]
        public InformacaoPessoaJuridica InformacaoPessoaJuridica { get; set; }
    }

    [Serializable]
    public class InformacaoPessoaJuridica
    {
        /// <summary>
        /// These are non-nullable ints, so indCoop, indConstr and indSubstPatr are each written
        /// even when unset, as 0.
        /// </summary>
        [XmlElement(ElementName = "indCoop", Order = 1)]
        public int IndicativoCooperativa { get; set; }

        [XmlElement(ElementName = "indConstr", Order = 2)]
        public int IndicativoConstrutora { get; set; }

        [XmlElement(ElementName = "indSubstPatr", Order = 3)]
        public int IndicativoSubstituicaoPatronal { get; set; }

        /// <summary>
        /// Also always written; an unset reduction percentage goes out as 0.
        /// </summary>
        [XmlElement(ElementName = "percRedContrib", Order = 4)]
        public double PercentualReducaoContribuicao { get; set; }

        /// <summary>
        /// Left out while null, which is its state until assigned.
        /// </summary>
        [XmlElement(ElementName = "infoAtConc", Order = 5)]
        public InformacaoSimplesNacionalTributacaoPrevidenciaria InformacaoSimplesNacionalTributacaoPrevidenciaria { get; set; }
    }

    [Serializable]
    public class InformacaoSimplesNacionalTributacaoPrevidenciaria
    {
        /// <summary>
        /// Both factors are doubles, and both are written whenever infoAtConc itself is present.
        /// </summary>
        [XmlElement(ElementName = "fatorMes", Order = 1)]
        public double FatorMes { get; set; }
        [XmlElement(ElementName = "fator13", Order = 2)]
        public double Fator13 { get; set; }
    }

    [Serializable]
    public class IdentificaoEstabelecimentoContribuicaoSocial
    {
        /// <summary>
        /// A plain int here, unlike the enum-backed tpInsc of the FGTS establishment type.
        /// </summary>
        [XmlElement(ElementName = "tpInsc", Order = 1)]
        public int TipoInscricao { get; set; }

        [XmlElement(ElementName = "nrInsc", Order = 2)]
        public string NumeroInscricao { get; set; }

        [XmlElement(ElementName = "infoEstab", Order = 3)]
        public InformacaoEstabelecimentoContribuicaoSocial InformacaoEstabelecimento { get; set; }

        /// <summary>
        /// A single lotação object per establishment, not a list, so only one ideLotacao element
        /// can be written.
        /// </summary>
        [XmlElement(ElementName = "ideLotacao", Order = 4)]
        public IdentificacaoLotacaoConstribuicaoSocial IdentificacaoLotacao { get; set; }

        /// <summary>
        /// The rural acquisition and commerce bases are single objects too, each omitted while
        /// null.
        /// </summary>
        [XmlElement(ElementName = "basesAquis", Order = 5)]
        public BasesAquisicaoProducaoRural BasesAquis { get; set; }

        [XmlElement(ElementName = "basesComerc", Order = 6)]
        public BasesComercioProducaoRural BasesComerc { get; set; }

        [XmlElement(ElementName = "infoCREstab", Order = 7)]
        public InformacaoEstabelecimentoCodigoReceita InformacaoEstabelecimentoCodigoReceita { get; set; }

        [XmlElement(ElementName = "basesPisPasep", Order = 8)]
        public InformacaoEstabelecimentoBasePisPasep InformacaoEstabelecimentoBasePisPasep { get; set; }
    }

    [Serializable]
    public class InformacaoEstabelecimentoContribuicaoSocial
    {
        /// <summary>
        /// Holds the establishment's rate data: aliqRat is an int while fap and aliqRatAjust are
        /// doubles, and all four values are written whenever infoEstab is present.
        /// </summary>
        [XmlElement(ElementName = "cnaePrep", Order = 1)]
        public int CnaePreponderante { get; set; }

        [XmlElement(ElementName = "aliqRat", Order = 2)]
        public int AliquotaRat { get; set; }

        [XmlElement(ElementName = "fap", Order = 3)]
        public double Fap { get; set; }

        [XmlElement(ElementName = "aliqRatAjust", Order = 4)]
        public double AliquotaRatAjustada { get; set; }

        [XmlElement(ElementName = "infoComplObra", Order = 5)]
        public InformacaoComplementarObra InformacaoComplementarObra { get; set; }
    }

    [Serializable]
    public class IdentificacaoLotacaoConstribuicaoSocial
    {
        /// <summary>
        /// codLotacao, codTercs and codTercsSusp are text; fpas is an int and so is always written.
        /// </summary>
        [XmlElement(ElementName = "codLotacao", Order = 1)]
        public string CodigoLotacao { get; set; }

        [XmlElement(ElementName = "fpas", Order = 2)]
        public int Fpas { get; set; }

        [XmlElement(ElementName = "codTercs", Order = 3)]
        public string CodigoTerceiros { get; set; }

        [XmlElement(ElementName = "codTercsSusp", Order = 4)]
        public string CodigoTerceirosSuspenso { get; set; }

        /// <summary>
        /// The remaining members are nested objects, each written only when assigned.
        /// </summary>
        [XmlElement(ElementName = "infoTercSusp", Order = 5)]
        public InformacaoTerceiroSuspensao InformacaoTerceiroSuspensao { get; set; }

        [XmlElement(ElementName = "infoEmprParcial", Order = 6)]
        public InformacaoEmpresaParcial InformacaoEmpresaParcial { get; set; }

        [XmlElement(ElementName = "dadosOpPort", Order = 7)]
        public DetalhamentoOperadorPortuario DetalhamentoOperadorPortuario { get; set; }

        [XmlElement(ElementName = "basesRemun", Order = 8)]
        public BasesRemuneracoes BasesRemuneracoes { get; set; }

        [XmlElement(ElementName = "basesCp", Order = 9)]
        public BasesContribuicaoPrevidenciaria BasesContribuicaoPrevidenciaria { get; set; }

        [XmlElement(ElementName = "basesAvNPort", Order = 10)]
        public BasesAvulsosNaoPortuarios BasesAvulsosNaoPortuarios { get; set; }

        [XmlElement(ElementName = "infoSubstPatrOpPort", Order = 11)]
        public InformacaoSubstuicaoPatronalOperadorPortuario InformacaoSubstuicaoPatronalOperadorPortuario { get; set; }
    }

    [Serializable]
    public class InformacaoTerceiroSuspensao
    {
        /// <summary>
        /// Holds one third-party code; the element is omitted when null.
        /// </summary>
        [XmlElement(ElementName = "codTerc", Order = 1)]
        public string CodigoTerceiro { get; set; }
    }

    // InformacaoEmpresaParcial is built from InformacaoEmpresaParcial.cs (the schema's members,
    // sent by S-1020); the copy that stood here was removed.

    [Serializable]
    public class InformacaoComplementarObra
    {
        [XmlElement(ElementName = "indSubstPatrObra", Order = 1)]
        public int IndicativoSubstituicaoPatronalObra { get; set; }
    }

    [Serializable]
    public class InfoCRContribCS
    {
        /// <summary>
        /// Orders 0, 1 and 3 only rank the elements; the gap leaves no empty slot in the output.
        /// </summary>
        [XmlElement(ElementName = "tpCR", Order = 0)]
        public string CodigoReceita { get; set; }

        [XmlElement(ElementName = "vrCR", Order = 1)]
        public double Valor { get; set; }

        /// <summary>
        /// Nullable, unlike vrCRSusp in InformacaoEstabelecimentoCodigoReceita, which is a plain
        /// double and so is written even as 0.
        /// </summary>
        [XmlElement(ElementName = "vrCRSusp", Order = 3)]
        public double? ValorSuspenso { get; set; }
    }

    [Serializable]
    public class InformacaoEstabelecimentoCodigoReceita
    {
        /// <summary>
        /// tpCR is an int here but text in InfoCRContribCS, so the two types read and write it
        /// differently.
        /// </summary>
        [XmlElement(ElementName = "tpCR", Order = 1)]
        public int TipoCodigoReceita { get; set; }

        [XmlElement(ElementName = "vrCR", Order = 2)]
        public double ValorCodigoReceita { get; set; }

        [XmlElement(ElementName = "vrCRSusp", Order = 3)]
        public double ValorCodigoReceitaSuspenso { get; set; }
    }

    [Serializable]
    public class InformacaoEstabelecimentoBasePisPasep
    {
        /// <summary>
        /// Both PIS/PASEP bases are plain doubles, so each is written even when 0.
        /// </summary>
        [XmlElement(ElementName = "vrBcPisPasep", Order = 1)]
        public double ValorContribuicaoPisPasep { get; set; }

        [XmlElement(ElementName = "vrBcPisPasepSusp", Order = 2)]
        public double ValorContribuicaoSuspensaPisPasep { get; set; }
    }

    // InformacaoSubstuicaoPatronalOperadorPortuario is built from its own file (cnpjOpPortuario,
    // sent by S-1280); the copy that stood here was removed.
}

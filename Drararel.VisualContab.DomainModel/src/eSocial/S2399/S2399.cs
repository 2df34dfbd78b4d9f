using System;

using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2399
{
    /// <summary>
    /// Root element eSocial in the evtTSVTermino namespace; nested element names inherit it.
    /// </summary>
    [XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtTSVTermino/v_S_01_03_00")]
    [Serializable]
    public class Xml_S2399
    {

        [XmlElement(ElementName = "evtTSVTermino")]
        public EventoTrabalhadorSemVinculoTermino EventoTrabalhadorSemVinculoTermino { get; set; }

        /// <summary>
        /// Pre-creates the event so the root always writes evtTSVTermino; its children stay null.
        /// </summary>
        public Xml_S2399()
        {
            this.EventoTrabalhadorSemVinculoTermino = new EventoTrabalhadorSemVinculoTermino();
        }
    }

    [Serializable]
    public class EventoTrabalhadorSemVinculoTermino
    {
        /// <summary>
        /// Identificador da TAG raiz (raiz evento)
        /// </summary>
        /// <remarks>
        /// Este campo deve ser preenchido com as informações indicadas no item 4.3 – Mecanismo de geração do identificador único do evento do Manual de Orientação do eSocial.
        /// </remarks>
        [XmlAttribute]
        public string Id { get; set; }

        /// <summary>
        /// Identificação do Evento
        /// </summary>
        /// <remarks>
        /// Informações de identificação do Evento
        /// </remarks>
        [XmlElement(ElementName = "ideEvento", Order = 1)]
        public IdentificacaoEventoNaoPeriodico IdentificacaoEventoPeriodico { get; set; }

        /// <summary>
        /// Identificação do empregador
        /// </summary>
        /// <remarks>
        /// Informações de identificação do Empregador
        /// </remarks>
        [XmlElement(ElementName = "ideEmpregador", Order = 2)]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

        /// <summary>
        /// Identificação do trabalhador
        /// </summary>
        /// <remarks>
        /// Informações de identificação do Trabalhador Sem Vínculo
        /// </remarks>
        [XmlElement(ElementName = "ideTrabSemVinculo", Order = 3)]
        public IdentificacaoTrabalhadorSemVinculo IdentificacaoTrabalhadorSemVinculo { get; set; }


        /// <summary>
        /// Informações de Desligamento do Trabalhador Sem Vínculo
        /// </summary>
        /// <remarks>
        /// Informação de informações de desligamento do Trabalhador sem vínculo
        /// </remarks>
        [XmlElement(ElementName = "infoTSVTermino", Order = 4)]
        public InformacaoTrabalhadorSemVinculoTermino InformacaoTrabalhadorSemVinculoTermino { get; set; }
    }

    /// <summary>
    /// Informações do importante do Contrado para continuação do E-Social
    /// </summary>
    [Serializable]
    public class InformacaoTrabalhadorSemVinculoTermino
    {

        /// <summary>
        /// Kept out of the XML; dtTerm is written from it as a date-only string.
        /// </summary>
        [XmlIgnore]
        public DateTime DataTermino { get; set; }

        [XmlElement(ElementName = "dtTerm", Order = 1)]
        public string DataTerminoStr
        {
            get
            {
                // ISO date only, e.g. "2024-03-05"; an unset DateTime writes "0001-01-01".
                return this.DataTermino.ToString("yyyy-MM-dd");
            }
            // Empty setter keeps the property serializable; parsed values are dropped.
            set { }
        }

        /// <summary>
        /// Este campo deve ser preenchido com o código do motivo do desligamento, 
        /// de acordo com a Tabela 19, exceto o código 15, cuja utilização somente é permitida 
        /// exclusivamente nos eventos S-2299 (vide item 3.2 – Evento de Desligamento do Manual de Orientação do eSocial).
        /// 
        /// Tabela 19
        /// 
        /// 01	Prazo determinado.
        /// 02	Término da relação de trabalho intermitente.
        /// 03	Rescisão/término do contrato de trabalho verde e amarelo.
        /// 09	Desligamento de estagiário.
        /// 10	Desligamento de servidor ocupante exclusivamente de cargo em comissão.
        /// 11	Término de mandato eletivo, para empregado público.
        /// 12	Desligamento de aprendiz com contrato acima do limite legal.
        /// 13	Rompimento do vínculo de trabalho do empregado com idade acima de sessenta anos motivado por ato de gestão do empregador.
        /// 14	Rompimento do vínculo de trabalho do empregado com idade acima de sessenta anos por iniciativa do empregado.
        /// 15	Desligamento por morte (uso exclusivo no evento S-2299).
        /// 31	Desligamento por culpa recíproca ou força maior.
        /// 33	Desligamento do servidor durante o estágio probatório.
        /// 34	Desligamento do servidor durante o período de vigência do aviso prévio proporcional.
        /// 35	Desligamento do servidor por posse em outro cargo público.
        /// 36	Desligamento do empregado durante o prazo de garantia definido na CCT/ACT.
        /// 37	Término da relação de trabalho de safrista, ao final de cada período de safra.
        /// 38	Rompimento do vínculo de trabalho do trabalhador avulso ou portuário por desligamento do acordo de cessão de mão de obra.
        /// 39	Rescisão do trabalhador avulso por indisponibilidade do OGMO.
        /// 40	Término da relação de trabalho do trabalhador avulso por movimentação em turno incompleto.
        /// 41	Exoneração do empregado público para assumir cargo de confiança (CF, art. 37, inc. II e V).
        /// 42	Exoneração do empregado com cargo de confiança para efetivar-se no novo cargo público (CF, art. 37, inc. II e V).
        /// 43	Desligamento do empregado público por morte (uso exclusivo no evento S-2299).
        /// 44	Exoneração do empregado público por ter ocupado sem ingresso via concurso público no emprego público permanente (CF, art. 37, inc. II).
        /// 45	Término de mandato eletivo, para servidor público.
        /// 46	Exoneração do servidor por ter ocupado, sem regular aprovação em concurso público, cargo permanente (CF, art. 37, inc. II).
        /// 50	Desligamento do servidor por morte (uso exclusivo no evento S-2299).
        /// 60	Exoneração por conveniência da Administração.
        /// 61	Exoneração do funcionário ocupante exclusivamente de cargo em comissão.
        /// 62	Exoneração do funcionário em função de designação.
        /// 63	Dispensa do servidor habilitado em concurso público.
        /// 64	Desligamento do servidor por ter ocupado, sem ingresso via concurso público, cargo permanente (CF, art. 37, inc. II).
        /// 65	Desligamento do servidor por eliminação em estágio probatório.
        /// 66	Desligamento do contratado por prazo determinado.
        /// 67	Dispensa de empregado admitido via concurso público
        /// 
        /// </summary>
        /// <remarks>
        /// Este campo deve ser preenchido com o código do motivo do desligamento, de acordo com a Tabela 19, exceto o código 15, cuja utilização somente é permitida exclusivamente nos eventos S-2299 (vide item 3.2 – Evento de Desligamento do Manual de Orientação do eSocial).
        /// </remarks>
        [XmlElement(ElementName = "mtvDesligTSV", Order = 2)]
        [System.ComponentModel.DefaultValue(null)]
        public string MotivoDesligamento { get; set; }


        /// <summary>
        /// Nullable so the pensAlim element can be omitted entirely.
        /// </summary>
        [XmlIgnore]
        public int? PensaoAlimenticia { get; set; }

        [XmlElement(ElementName = "pensAlim", Order = 3)]
        [System.ComponentModel.DefaultValue(null)]
        public string PensaoAlimenticiaStr
        {
            get
            {
                // Null suppresses the element because of DefaultValue(null).
                if (!this.PensaoAlimenticia.HasValue) return null;
                // Nullable int ToString uses the current culture, which for integers gives plain
                // digits, e.g. 1.
                return this.PensaoAlimenticia.ToString();
            }
            set { }
        }

        /// <summary>
        /// Informar o percentual da pensão alimentícia sobre o total de verbas indenizatórias e trabalhistas. Por exemplo: informar 50 para 50%.
        /// </summary>
        [XmlIgnore]
        public double? PercentualPensaoAlimenticia { get; set; }

        /// <summary>
        /// Written only when a percentage is set; 50 means 50%.
        /// </summary>
        [XmlElement(ElementName = "percAliment", Order = 4)]
        [System.ComponentModel.DefaultValue(null)]
        public string PercentualPensaoAlimenticiaStr
        {
            get
            {
                if (!this.PercentualPensaoAlimenticia.HasValue) return null;
                // Converted with the invariant culture, so the decimal separator is always a
                // point, e.g. 12.5 becomes "12.5".
                return this.PercentualPensaoAlimenticia.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            set { }
        }


        /// <summary>
        /// Valor da pensão alimentícia
        /// </summary>
        [XmlIgnore]
        public double? ValorPensaoAlimenticia { get; set; }

        /// <summary>
        /// Valor da pensão alimentícia
        /// </summary>
        /// <remarks>
        /// Valor monetário com até duas casas decimais, separadas por ponto.
        /// </remarks>
        [XmlElement(ElementName = "vrAlim", Order = 5)]
        [System.ComponentModel.DefaultValue(null)]
        public string ValorPensaoAlimenticiaStr
        {
            get
            {
                // Missing value omits vrAlim.
                if (!ValorPensaoAlimenticia.HasValue) return null;
                // en-US culture forces a point separator and "#.##" keeps up to two decimals:
                // 1234.567 becomes "1234.57", 1000.5 becomes "1000.5", and 0 becomes an empty
                // string.
                return ValorPensaoAlimenticia.Value.ToString("#.##", new System.Globalization.CultureInfo("en-us"));
            }
            set { }
        }

        /// <summary>
        /// Null omits the mudancaCPF element.
        /// </summary>
        [XmlElement(ElementName = "mudancaCPF", Order = 6)]
        public MudancaCPFDesligamento MudancaCPF { get; set; }

        /// <summary>
        /// Public so that XmlSerializer writes verbasResc when it is set.
        /// </summary>
        [XmlElement(ElementName = "verbasResc", Order = 7)]
        public VerbasRescisoriasTrabalhadorSemVinculo VerbasRescisorias { get; set; }

        /// <summary>
        /// Also public, so quarentena is written when it is set.
        /// </summary>
        [XmlElement(ElementName = "quarentena", Order = 8)]
        public Quarentena Quarentena { get; set; }
    }

    [Serializable]
    public class VerbasRescisoriasTrabalhadorSemVinculo {
        /// <summary>
        /// A single object, not a list, so at most one dmDev is written per verbasResc.
        /// </summary>
        [XmlElement(ElementName = "dmDev", Order = 1)]
        public DemonstrativoValorTrabalhadorSemVinculo DemonstrativoValorTrabalhadorSemVinculo { get; set; }


        /// <summary>
        /// Informações do estabelecimento, lotação tributária e verbas devidas no período.
        /// </summary>
        /// <remarks>
        /// Informações do estabelecimento, lotação tributária e verbas devidas no período.
        /// </remarks>
        [XmlElement(ElementName = "ideEstabLot", Order = 2)]
        public IdeEstabLotTSV IdeEstabLot { get; set; }

        [XmlElement(ElementName = "procJudTrab", Order = 3)]
        public ProcessoJudicialTrabalhista ProcJudTrab { get; set; }

        [XmlElement(ElementName = "infoMV", Order = 4)]
        public InformacaoMultiploVinculo InfoMultiploVinculo { get; set; }
    }

    [Serializable]
    public class IdeEstabLotTSV {

        /// <summary>
        /// Tipo de Inscrição
        /// </summary>
        /// <remarks>
        /// Este campo deve ser preenchido com um dos códigos indicados na Descrição/Observação.
        /// 
        /// Código	            Descrição/Observação
        /// 1.	                Cadastro Nacional de Pessoa Jurídica - CNPJ
        /// 2.	                Cadastro de Pessoa Física – CPF
        /// 3.	                Cadastro de Atividade Econômica da Pessoa Física – CAEPF
        /// 4.	                Cadastro Nacional de Obras - CNO
        /// </remarks>
        [XmlElement(ElementName = "tpInsc", Order = 1)]
        public int TpInsc { get; set; }


        [XmlElement(ElementName = "nrInsc", Order = 2)]
        public string NrInsc { get; set; }

        [XmlElement(ElementName = "codLotacao", Order = 3)]
        public string CodLotacao { get; set; }

        /// <summary>
        /// Elements are written with their schema names, e.g. detVerbas.
        /// </summary>
        [XmlElement(ElementName = "detVerbas", Order = 4)]
        public DetalhamentoVerbasRescisorias DetVerbas { get; set; }

        [XmlElement(ElementName = "infoSaudeColet", Order = 5)]
        public InformacaoSaudeColetiva InfoSaudeColet { get; set; }


        [XmlElement(ElementName = "infoAgNocivo", Order = 6)]
        public InformacaoAgenteNocivo InfoAgNocivo { get; set; }

        [XmlElement(ElementName = "infoSimples", Order = 7)]
        public InformacaoSimples InfoSimples { get; set; }
    }

}

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.Framework.Core.Extensions;

namespace Drararel.VisualContab.Domain.FolhaPagamento
{
    /// <summary>
    /// Classe para representar um trabalhador
    /// </summary>
    [DebuggerDisplay("Trabalhador: {TrabalhadorId} - {Nome} - Empresa: {EmpresaId}")]
    [Table("TRABALHADOR")]
    public class Trabalhador : ITrabalhador
    {
        /// <summary>
        /// Código do trabalhador no banco de dados
        /// </summary>
        [Key]
        [Column("TRABALHADORID")]
        public int TrabalhadorIdBanco { get; set; }

        /// <summary>
        /// Código do trabalhador
        /// </summary>
        [NotMapped]
        public int TrabalhadorId
        {
            // The worker code follows the employee code when FuncionarioId has a value and the
            // partner code otherwise, so a record carrying both reports the employee code, and one
            // carrying neither reports 0. It is not mapped and is separate from the key
            // TrabalhadorIdBanco, so two rows can share it across companies or across employee and
            // partner.
            get { return FuncionarioId.HasValue ? FuncionarioId.GetValueOrDefault() : SocioId.GetValueOrDefault(); }
            set { value = (FuncionarioId.HasValue ? FuncionarioId.GetValueOrDefault() : SocioId.GetValueOrDefault()); }
        }

        /// <summary>
        /// Variável FuncionarioSocioId
        /// </summary>
        [NotMapped]
        private int? _FuncionarioSocioId;

        /// <summary>
        /// FuncionarioSocioId
        /// </summary>
        [NotMapped]
        public int FuncionarioSocioId
        {
            // An explicitly assigned value always wins over the derived code, and 0 counts as
            // assigned. Once set, it no longer follows later changes to FuncionarioId or SocioId
            // on this instance.
            get { return _FuncionarioSocioId ?? (FuncionarioId.HasValue ? FuncionarioId.GetValueOrDefault() : SocioId.GetValueOrDefault()); }
            set { _FuncionarioSocioId = value; }
        }

        /// <summary>
        /// Variável Tipo
        /// </summary>
        [NotMapped]
        private string _tipo;

        /// <summary>
        /// Tipo
        /// </summary>
        [NotMapped]
        public string Tipo
        {
            // Derived as "F" whenever FuncionarioId has a value, otherwise "S", even when SocioId
            // is null too. Assigning null brings the derived value back; any other assigned string
            // is returned unchanged.
            get { return _tipo ?? (FuncionarioId.HasValue ? "F" : "S"); }
            set { _tipo = value; }
        }

        /// <summary>
        /// Código da entidade
        /// </summary>
        [Column("EMPRESAID")]
        public int EmpresaId { get; set; }

        /// <summary>
        /// Código do funcionário
        /// </summary>
        [Column("FUNCIONARIOID")]
        public int? FuncionarioId { get; set; }

        /// <summary>
        /// Código do sócio
        /// </summary>
        [Column("SOCIOID")]
        public int? SocioId { get; set; }

        /// <summary>
        /// Nome
        /// </summary>
        [Column("NOME")]
        public string Nome { get; set; }

        /// <summary>
        /// Ativo
        /// </summary>
        [Column("ATIVO")]
        public int? Ativo { get; set; }

        /// <summary>
        /// Assinatura
        /// </summary>
        [Column("ASSINATURA")]
        public int? Assinatura { get; set; }

        /// <summary>
        /// Foto
        /// </summary>
        [Column("FOTO")]
        public byte[] Foto { get; set; }

        /// <summary>
        /// Código do município
        /// </summary>
        [Column("MUNICIPIOID")]
        public int? MunicipioId { get; set; }

        /// <summary>
        /// Data do PIS
        /// </summary>
        [Column("DATAPIS")]
        public DateTime? DataPis { get; set; }

        /// <summary>
        /// Código do banco do PIS
        /// </summary>
        [Column("CODBANCOPIS")]
        public string CodigoBancoPis { get; set; }

        /// <summary>
        /// Banco do PIS
        /// </summary>
        [Column("BANCOPIS")]
        public string BancoPis { get; set; }

        /// <summary>
        /// Endereço do banco do PIS
        /// </summary>
        [Column("ENDBANCOPIS")]
        public string EnderecoBancoPis { get; set; }

        /// <summary>
        /// Código da agência do PIS
        /// </summary>
        [Column("CODAGENCIAPIS")]
        public string CodigoAgenciaPis { get; set; }

        /// <summary>
        /// Código do sexo
        /// </summary>
        [Column("SEXOID")]
        public int? SexoId { get; set; }

        /// <summary>
        /// % do capital
        /// </summary>
        [Column("PORCENTAGEMCAPITAL")]
        public double? PorcentagemCapital { get; set; }

        /// <summary>
        /// Qualificação do dirigente
        /// </summary>
        [Column("QUALIFICACAODIRIGENTE")]
        public double? QualificacaoDirigente { get; set; }

        /// <summary>
        /// Assina relatório
        /// </summary>
        [Column("ASSINARELATORIOS")]
        public int? AssinaRelatorio { get; set; }

        /// <summary>
        /// Código do desligamento
        /// </summary>
        [Column("DESLIGAMENTOID")]
        public int? DesligamentoId { get; set; }

        /// <summary>
        /// Natureza de estágio
        /// </summary>
        [Column("NATUREZAESTAGIO")]
        public int? NaturezaEstagio { get; set; }

        /// <summary>
        /// Nível do estágio
        /// </summary>
        [Column("NIVELESTAGIO")]
        public int? NivelEstagio { get; set; }

        /// <summary>
        /// Data término do estágio
        /// </summary>
        [Column("DATATERMINOESTAGIO")]
        public DateTime? DataTerminoEstagio { get; set; }

        /// <summary>
        /// Espólio
        /// </summary>
        [Column("ESPOLIO")]
        public int? Espolio { get; set; }

        /// <summary>
        /// Nome do pai
        /// </summary>
        [Column("PAI")]
        public string NomePai { get; set; }

        /// <summary>
        /// Nome da mãe
        /// </summary>
        [Column("MAE")]
        public string NomeMae { get; set; }

        /// <summary>
        /// Carteira nacional de saúde
        /// </summary>
        [Column("CARTEIRASAUDE")]
        public string CarteiraSaude { get; set; }

        /// <summary>
        /// CTPS (Carteira de Trabalho e Previdência Social)
        /// </summary>
        [Column("CTPS")]
        public string CTPS { get; set; }

        /// <summary>
        /// Número da carteira de trabalho
        /// </summary>
        public string CTPSNumero => CTPS?.Length > 7 ? CTPS.Substring(0, 8) : "";

        /// <summary>
        /// Série da carteira de trabalho
        /// </summary>
        public string CTPSSerie => CTPS?.Length > 10 ? CTPS.Substring(8, CTPS.Length - 10) : "";

        /// <summary>
        /// UF da carteira de trabalho
        /// </summary>
        public string CTPSUf => CTPS?.Length > 2 ? CTPS.Substring((CTPS.Length - 2), 2) : "";

        /// <summary>
        /// PIS
        /// </summary>
        [Column("PIS")]
        public string PisNis { get; set; }

        /// <summary>
        /// Código do logradouro
        /// </summary>
        [Column("LOGRADOUROID")]
        public int? LogradouroId { get; set; }

        /// <summary>
        /// Endereço
        /// </summary>
        [Column("ENDERECO")]
        public string Endereco { get; set; }

        /// <summary>
        /// Número
        /// </summary>
        [Column("NUMERO")]
        public string Numero { get; set; }

        /// <summary>
        /// Complemento
        /// </summary>
        [Column("COMPLEMENTO")]
        public string Complemento { get; set; }

        /// <summary>
        /// CEP
        /// </summary>
        [Column("CEP")]
        public string Cep { get; set; }

        /// <summary>
        /// Bairro
        /// </summary>
        [Column("BAIRRO")]
        public string Bairro { get; set; }

        /// <summary>
        /// Telefone
        /// </summary>
        [Column("FONE")]
        public string Fone { get; set; }

        /// <summary>
        /// RG (Registro Geral)
        /// </summary>
        [Column("RG")]
        public string RG { get; set; }

        /// <summary>
        /// Órgão emissor
        /// </summary>
        [Column("ORGAOEMISSOR")]
        public string OrgaoEmissor { get; set; }

        /// <summary>
        /// CPF
        /// </summary>
        [Column("CPF")]
        public string CPF { get; set; }

        /// <summary>
        /// CNH (Carteira Nacional de Habilitação)
        /// </summary>
        [Column("HABILITACAO")]
        public string CNH { get; set; }

        /// <summary>
        /// Reservista
        /// </summary>
        [Column("RESERVISTA")]
        public string Reservista { get; set; }

        /// <summary>
        /// Título de eleitor
        /// </summary>
        [Column("TE")]
        public string TituloEleitor { get; set; }

        /// <summary>
        /// Zona do título de eleitor
        /// </summary>
        [Column("ZONA")]
        public string TituloEleitorZona { get; set; }

        /// <summary>
        /// Seção do título de eleitor
        /// </summary>
        [Column("SECAO")]
        public string TituloEleitorSecao { get; set; }

        /// <summary>
        /// Livro do Trabalhador ou Documento Naval
        /// </summary>
        [Column("REGISTROFOLHA")]
        public string RegistroFolha { get; set; }

        /// <summary>
        /// Código do vinculo
        /// </summary>
        [Column("VINCULOID")]
        public int? VinculoId { get; set; }

        /// <summary>
        /// Data de nascimento
        /// </summary>
        [Column("DATANASCIMENTO")]
        public DateTime? DataNascimento { get; set; }

        /// <summary>
        /// Código do local de nascimento
        /// </summary>
        [Column("LOCALNASCIMENTOID")]
        public int? LocalNascimentoId { get; set; }

        /// <summary>
        /// Código da raça
        /// </summary>
        [Column("RACAID")]
        public int? RacaId { get; set; }

        /// <summary>
        /// Código do estado Civil
        /// </summary>
        [Column("ESTADOCIVILID")]
        public int? EstadoCivilId { get; set; }

        /// <summary>
        /// Código da instrução
        /// </summary>
        [Column("INSTRUCAOID")]
        public int? InstrucaoId { get; set; }

        /// <summary>
        /// Data de admissão
        /// </summary>
        [Column("DATAADMISSAO")]
        public DateTime DataAdmissao { get; set; }

        /// <summary>
        /// Código da admissão
        /// </summary>
        [Column("ADMISSAOID")]
        public int? AdmissaoId { get; set; }

        /// <summary>
        /// Código da nacionalidade
        /// </summary>
        [Column("NACIONALIDADEID")]
        public int? NacionalidadeId { get; set; }

        /// <summary>
        /// Código do país de nascimento
        /// </summary>
        [Column("PAISNASCIMENTOID")]
        public int? PaisNascimentoId { get; set; }

        /// <summary>
        /// Código do departamento
        /// </summary>
        [Column("DEPARTAMENTOID")]
        public int? DepartamentoId { get; set; }

        /// <summary>
        /// Código do sindicalto
        /// </summary>
        [Column("SINDICATOID")]
        public int? SindicatoId { get; set; }

        /// <summary>
        /// Código do tipo de deficiência
        /// </summary>
        [Column("TIPODEFICIENCIAID")]
        public int? TipoDeficienciaId { get; set; }

        /// <summary>
        /// Data da opção
        /// </summary>
        [Column("DATAOPCAO")]
        public DateTime? DataOpcao { get; set; }
        /// <summary>
        /// Contract data for the link; the term end date only has meaning together with the
        /// contract type.
        /// </summary>
        [Column("TIPOCONTRATO")]
        public int? TipoContrato { get; set; }
        [Column("DATATERMINOCONTRATO")]
        public DateTime? DataTerminoContrato { get; set; }
        [Column("CONTRATOTEMPOPARCIAL")]
        public int? ContratoTempoParcial { get; set; }
        [Column("TEMPORESIDENCIA")]
        public int? TempoResidenciaEstrangeiro { get; set; }
        [Column("CONDICAOINGRESSO")]
        public int? CondicaoIngresso { get; set; }
        /// <summary>
        /// Two category columns are kept: the eSocial category and the internal category, and they
        /// are set independently.
        /// </summary>
        [Column("CAT_ESOCIALID")]
        public int? CategoriaESocialId { get; set; }
        [Column("CATEGORIAID")]
        public int? CategoriaId { get; set; }
        [Column("MENSAL")]
        public int? Mensal { get; set; }
        [Column("PRELIMINARID")]
        public int? PreliminarId { get; set; }
        /// <summary>
        /// Previous-employer data: the registration type tells how CnpjEmpregoAnterior is to be
        /// read.
        /// </summary>
        [Column("TIPOINSCRICAOEMPREGOANTERIOR")]
        public int? TipoInscricaoEmpregoAnterior { get; set; }
        [Column("CNPJEMPREGOANTERIOR")]
        public string CnpjEmpregoAnterior { get; set; }
        [Column("MATRICULAESOCIALEMPREGOANT")]
        public string MatriculaESocialEmpregoAnterior { get; set; }
        [Column("DATATRANSFERENCIA")]
        public DateTime? DataTransferencia { get; set; }
        [Column("SINDICALIZADO")]
        public int? Sindicalizado { get; set; }
        /// <summary>
        /// Temporary-work block: the legal case, type, agency CNPJ and justification belong
        /// together for temporary workers.
        /// </summary>
        [Column("HIPOTESETRABTEMPORARIO")]
        public int? HipoteseLegalTrabalhoTemporario { get; set; }
        [Column("TIPOTRABTEMPORARIO")]
        public int? TipoTrabalhoTemporario { get; set; }
        [Column("CNPJEMPRESATRABTEMPORARIO")]
        public string CnpjEmpresaTrabalhoTemporario { get; set; }
        [Column("JUSTIFICATIVATRABTEMPORARIO")]
        public string JustificativaTrabalhoTemporario { get; set; }
        /// <summary>
        /// Holds the code of the employee being replaced, read the same way as the worker code.
        /// </summary>
        [Column("CODFUNCSUBSTITUIDO")]
        public int? CodigoFuncionarioSubstituido { get; set; }
        [Column("COTADEFICIENTE")]
        public int? CotaDeficiente { get; set; }
        /// <summary>
        /// Drives GrauExposicao below; changing this value changes the derived exposure grade.
        /// </summary>
        [Column("OCORRENCIAID")]
        public int? OcorrenciaId { get; set; }
        [Column("MATRICULAESOCIAL")]
        public string MatriculaESocial { get; set; }
        [Column("LIVROCERTIDAO")]
        public string LivroCertidao { get; set; }
        [Column("MATRICULACERTIDAO")]
        public string MatriculaCertidao { get; set; }
        [Column("NOMESOCIAL")]
        public string NomeSocial { get; set; }
        /// <summary>
        /// Apprentice data: the modality decides which of the qualifying entity CNPJ or the
        /// practical-activity establishment fields apply.
        /// </summary>
        [Column("INDICATIVOMODALIDADEAPRENDIZ")]
        public int? IndicativoModalidadeAprendiz { get; set; }
        [Column("CNPJENTIDADEQUALIFICADORA")]
        public string CnpjEntidadeQualificadora { get; set; }
        [Column("TIPOINSCRICAOESTABEFETIVADA")]
        public int? TipoInscricaoEstabEfetivada { get; set; }
        [Column("FOLHACERTIDAO")]
        public string FolhaCertidao { get; set; }
        [Column("CARTORIOCERTIDAO")]
        public string CartorioCertidao { get; set; }
        [Column("INSCRICAOESTABEFETIVADA")]
        public string InscricaoEstabEfetivada { get; set; }
        [Column("CNPJESTABATIVIDADEPRATICA")]
        public string CnpjEstabAtividadePratica { get; set; }
        [Column("OBJETOCONTRATACAO")]
        public string ObjetoContratacao { get; set; }
        /// <summary>
        /// Nullable bool, so a missing answer stays distinct from false.
        /// </summary>
        [Column("CLAUSULARESCISAO")]
        public bool? ClausulaRescisao { get; set; }
        /// <summary>
        /// When null, the worker counts as still working in TextoDemissao.
        /// </summary>
        [Column("DATADEMISSAO")]
        public DateTime? DataDemissao { get; set; }

        [Column("GERAEVENTOPERIODICO")]
        public int? GeraEventoPeriodico { get; set; }

        /// <summary>
        /// Shows "Trabalhando" while there is no dismissal date; otherwise the date and time are
        /// formatted with the current culture, so the text changes with regional settings. For
        /// example, a null date gives "Trabalhando".
        /// </summary>
        [NotMapped]
        public string TextoDemissao => DataDemissao.HasValue ? DataDemissao.ToString() : "Trabalhando";

        /// <summary>
        /// Not mapped, so it is never read from or saved to the table; callers fill it in memory.
        /// </summary>
        [NotMapped]
        public int? DemitidoId { get; set; }

        /// <summary>
        /// Código da função
        /// </summary>
        [Column("FUNCAOID")]
        public int? FuncaoId { get; set; }

        /// <summary>
        /// Exposure grade derived from OcorrenciaId: null gives 1, and so do 0, 1 and 5. The values
        /// 2 and 6 give 2, and 3 and 7 give 3. Any other value gives 4; for example, 6 gives 2 and
        /// 4 gives 4. It has no column, so it is recomputed on each read.
        /// </summary>
        public int GrauExposicao => OcorrenciaId.HasValue ? OcorrenciaId.In(0, 1, 5) ? 1 : OcorrenciaId.In(2, 6) ? 2 : OcorrenciaId.In(3, 7) ? 3 : 4 : 1;

        [Column("INSTITUICAOENSINO")]
        public string InstituicaoEnsino { get; set; }

        [Column("CNPJINSTITUICAOENSINO")]
        public string CnpjInstituicaoEnsino { get; set; }

        /// <summary>
        /// Dismissal code, linked through the Demissao navigation below; it is separate from
        /// DesligamentoId and DemitidoId.
        /// </summary>
        [Column("DEMISSAOID")]
        public int? DemissaoId { get; set; }

        /// <summary>
        /// Código do Banco Comercial
        /// </summary>
        [Column("BANCOID")]
        public int? BancoId { get; set; }

        /// <summary>
        /// Agência do Banco
        /// </summary>
        [Column("AGENCIA")]
        public string Agencia { get; set; }

        /// <summary>
        /// Dígito da Agência do Banco
        /// </summary>
        [Column("DIGITOAGENCIA")]
        public string DigitoAgencia { get; set; }

        /// <summary>
        /// Conta Corrente do Banco Comercial
        /// </summary>
        [Column("CONTA")]
        public string Conta { get; set; }

        /// <summary>
        /// Dígito da Conta Corrente do Banco Comercial
        /// </summary>
        [Column("DIGITOCONTA")]
        public string DigitoConta { get; set; }
        /// <summary>
        /// Bank account type for salary payment, together with BancoId, Agencia and Conta above.
        /// </summary>
        [Column("TIPOCONTA")]
        public int? TipoConta { get; set; }

        /// <summary>
        /// Monthly counters used in payroll averages; a null value means the field was not
        /// informed, not zero.
        /// </summary>
        [Column("MES13")]
        public int? Mes13 { get; set; }

        [Column("MESESMEDIA")]
        public int? MesesMedia { get; set; }

        [Column("ALVARA")]
        public int? Alvara { get; set; }

        [Column("DATAEXPEDICAOCTPS")]
        public DateTime? DataExpedicaoCtps { get; set; }

        [Column("DATAEXPEDICAORG")]
        public DateTime? DataExpedicaoRg { get; set; }

        [Column("DSRDOMINGO")]
        public int? DsrDomingo { get; set; }

        [Column("TIPOCERTIDAO")]
        public int? TipoCertidao { get; set; }

        [Column("EMISSAOCERTIDAO")]
        public DateTime? EmissaoCertidao { get; set; }

        [Column("MUNICIPIOCERTIDAOID")]
        public int? MunicipioCertidaoId { get; set; }

        /// <summary>
        /// The experience and extension periods are given in days.
        /// </summary>
        [Column("DIASEXPERIENCIA")]
        public int? DiasExperiencia { get; set; }

        [Column("DIASPRORROGACAO")]
        public int? DiasProrrogacao { get; set; }

        [Column("TELETRABALHO")]
        public int? Teletrabalho { get; set; }

        [Column("TRABALHOINTERMITENTE")]
        public int? TrabalhoIntermitente { get; set; }

        [Column("APRENDIZGRAVIDA")]
        public int? AprendizGravida { get; set; }

        /// <summary>
        /// Foreigner block: the arrival date, classification and the family ties with Brazilians
        /// are filled only for non-Brazilian workers.
        /// </summary>
        [Column("DATACHEGADA")]
        public DateTime? DataChegada { get; set; }

        [Column("CLASSIFICACAOESTRANGEIRO")]
        public int? ClassificacaoEstrangeiro { get; set; }

        [Column("CASADOBRASILEIRO")]
        public int? CasadoBrasileiro { get; set; }

        [Column("FILHOSBRASILEIROS")]
        public int? FilhosBrasileiros { get; set; }

        /// <summary>
        /// Driver's licence details, kept apart from the CNH column above.
        /// </summary>
        [Column("CNHNUMERO")]
        public string CnhNumero { get; set; }

        [Column("CNHDATAEXPEDICAO")]
        public DateTime? CnhDataExpedicao { get; set; }

        [Column("CNHDATAVALIDADE")]
        public DateTime? CnhDataValidade { get; set; }

        [Column("CNHUF")]
        public string CnhUf { get; set; }

        [Column("CNHDATAPRIMEIRA")]
        public DateTime? CnhDataPrimeira { get; set; }

        [Column("CNHCATEGORIA")]
        public string CnhCategoria { get; set; }

        [Column("PIX")]
        public string Pix { get; set; }

        [Column("CALCULOIRRF")]
        public int? CalculoIrrf { get; set; }

        [Column("OBSERVACOES")]
        public string Observacoes { get; set; }

        [Column("DATAALTERACAO")]
        public DateTime? DataAlteracao { get; set; }

        /// <summary>
        /// Partner-only data: the qualification and the estate administrator apply when the worker
        /// is a partner or an estate.
        /// </summary>
        [Column("QUALIFICACAOSOCIOID")]
        public string QualificacaoSocioId { get; set; }

        [Column("CPFINVENTARIANTE")]
        public string CpfInventariante { get; set; }

        [Column("INVENTARIANTE")]
        public string Inventariante { get; set; }

        [Column("IM")]
        public string InscricaoMunicipal { get; set; }

        /// <summary>
        /// The previous CPF and its eSocial registration are kept so that records sent under the
        /// old number can still be matched.
        /// </summary>
        [Column("DATAALTERACAOCPF")]
        public DateTime? DataAlteracaoCpf { get; set; }

        [Column("CPFANT")]
        public string CpfAnterior { get; set; }

        [Column("MATRICULAESOCIALCPFANT")]
        public string MatriculaESocialCpfAnterior { get; set; }

        #region Relacionamentos

        /// <summary>
        /// Two navigations point to Municipio: the address town here and the birthplace below,
        /// through their own foreign keys.
        /// </summary>
        public virtual Municipio Municipio { get; set; }

        public virtual Municipio LocalNascimento { get; set; }

        public virtual Sexo Sexo { get; set; }

        public virtual Raca Raca { get; set; }

        public virtual EstadoCivil EstadoCivil { get; set; }

        public virtual Instrucao Instrucao { get; set; }

        public virtual Admissao Admissao { get; set; }

        /// <summary>
        /// Two navigations point to Pais: nationality here and birth country below; they are filled
        /// independently.
        /// </summary>
        public virtual Pais Nacionalidade { get; set; }

        public virtual Pais PaisNascimento { get; set; }

        public virtual Departamento Departamento { get; set; }

        public virtual Sindicato Sindicato { get; set; }

        public virtual Logradouro Logradouro { get; set; }

        public virtual TipoDeficiencia TipoDeficiencia { get; set; }

        /// <summary>
        /// Collections are virtual so the ORM can load them lazily; they may be null until loaded.
        /// </summary>
        public virtual ICollection<Dependente> Dependente { get; set; }

        public virtual ICollection<Salario> Salarios { get; set; }

        public virtual ICollection<Retirada> Retiradas { get; set; }

        public virtual Preliminar Preliminar { get; set; }

        public virtual Empresa Empresa { get; set; }

        /// <summary>
        /// Leaves are loaded as Movimentacao records.
        /// </summary>
        public virtual ICollection<Movimentacao> Afastamentos { get; set; }

        public virtual Funcao Funcao { get; set; }

        public virtual Demissao Demissao { get; set; }

        /// <summary>
        /// Dismissal history records, distinct from the single Demissao navigation.
        /// </summary>
        public virtual ICollection<Demitido> Demitidos { get; set; }

        #endregion

    }
}

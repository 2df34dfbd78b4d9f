/*
 * Maps one row of the FUNCIONARIOS table to an employee entity that also serves as an
 * ITrabalhador, with each stored column bound to a property by its Column attribute. A few
 * read-only properties are computed from stored values and are never written back: the CTPS string
 * is cut into number, series and state, and an exposure grade is derived from OcorrenciaId.
 * Unmapped header properties present the employee as a generic worker of type "F". Navigation
 * properties link lookup rows and child collections, which join on the pair EmpresaId and
 * FuncionarioId. CTPS must hold a value before any of its derived pieces is read.
 */
using Drararel.Framework.Core.Extensions;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.DomainModel.Geral;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento
{
    /// <summary>
    /// The debugger display shows id, name and company so that records from different companies can
    /// be told apart while debugging.
    /// </summary>
    [DebuggerDisplay("Funcionario: {FuncionarioId} - {Nome} - Empresa: {EmpresaId}")]
    [Table("FUNCIONARIOS")]
    public class Funcionario : ITrabalhador
    {
        #region Propriedades

        /// <summary>
        /// EmpresaId and FuncionarioId together identify the employee; the child collections below
        /// join on this pair.
        /// </summary>
        [Column("EMPRESAID")]
        public int EmpresaId { get; set; }
        /// <summary>
        /// Also the value that TrabalhadorId returns, so it is the key used to join the Demitido
        /// record below.
        /// </summary>
        [Column("FUNCIONARIOID")]
        public int FuncionarioId { get; set; }
        [Column("NOME")]
        public string Nome { get; set; }
        [Column("PAI")]
        public string NomePai { get; set; }
        [Column("MAE")]
        public string NomeMae { get; set; }
        /// <summary>
        /// The three getters below treat this string as 8 characters of number, then a series of
        /// variable length, then 2 characters of state.
        /// </summary>
        [Column("CTPS")]
        public string CTPS { get; set; }
        /// <summary>
        /// Takes the first 8 characters of CTPS. It throws if CTPS is null or shorter than 8
        /// characters.
        /// </summary>
        public string CTPSNumero
        {
            get
            {
                // For "1234567800012SP" this returns "12345678".
                return CTPS.Substring(0, 8);
            }
        }
        /// <summary>
        /// Takes everything between the first 8 and the last 2 characters through Substring(8,
        /// Length - 10). For "1234567800012SP", which has 15 characters, that is 5 characters
        /// starting at index 8, giving "00012". A CTPS of 10 characters or fewer gives "" instead
        /// of throwing, but a null CTPS still throws.
        /// </summary>
        public string CTPSSerie
        {
            get
            {
                return CTPS.Length > 10 ? CTPS.Substring(8, CTPS.Length - 10) : "";
            }
        }

        /// <summary>
        /// Takes the last 2 characters of CTPS. For "1234567800012SP" it returns "SP". It throws if
        /// CTPS is null or shorter than 2 characters.
        /// </summary>
        public string CTPSUf
        {
            get
            {
                return CTPS.Substring(CTPS.Length - 2, 2);
            }
        }

        [Column("SEXOID")]
        public int SexoId { get; set; }
        [Column("PIS")]
        public string PisNis { get; set; }
        /// <summary>
        /// Nullable, so an employee may be saved with no street-type row, and Logradouro then stays
        /// null.
        /// </summary>
        [Column("LOGRADOUROID")]
        public int? LogradouroId { get; set; }
        [Column("ENDERECO")]
        public string Endereco { get; set; }
        [Column("NUMERO")]
        public string Numero { get; set; }
        [Column("COMPLEMENTO")]
        public string Complemento { get; set; }
        [Column("CEP")]
        public string Cep { get; set; }
        [Column("BAIRRO")]
        public string Bairro { get; set; }
        [Column("FONE")]
        public string Fone { get; set; }
        [Column("MUNICIPIOID")]
        public int MunicipioId { get; set; }
        [Column("RG")]
        public string RG { get; set; }
        [Column("CPF")]
        public string CPF { get; set; }
        [Column("HABILITACAO")]
        public string CNH { get; set; }
        [Column("RESERVISTA")]
        public string Reservista { get; set; }
        [Column("TE")]
        public string TituloEleitor { get; set; }
        [Column("ZONA")]
        public string TituloEleitorZona { get; set; }
        [Column("SECAO")]
        public string TituloEleitorSecao { get; set; }
        [Column("REGISTROFOLHA")]
        public string RegistroFolha { get; set; }
        [Column("DATANASCIMENTO")]
        public DateTime? DataNascimento { get; set; }
        [Column("LOCALNASCIMENTOID")]
        public int? LocalNascimentoId { get; set; }
        [Column("RACAID")]
        public int RacaId { get; set; }
        [Column("ESTADOCIVILID")]
        public int EstadoCivilId { get; set; }
        [Column("INSTRUCAOID")]
        public int? InstrucaoId { get; set; }
        /// <summary>
        /// Not nullable, unlike DataNascimento, so an unset admission date is stored as
        /// DateTime.MinValue rather than as null.
        /// </summary>
        [Column("DATAADMISSAO")]
        public DateTime DataAdmissao { get; set; }
        [Column("ADMISSAOID")]
        public int AdmissaoId { get; set; }
        [Column("NACIONALIDADEID")]
        public int? NacionalidadeId { get; set; }
        [Column("PAISNASCIMENTOID")]
        public int? PaisNascimentoId { get; set; }
        [Column("DEPARTAMENTOID")]
        public int DepartamentoId { get; set; }
        [Column("SINDICATOID")]
        public int SindicatoId { get; set; }
        [Column("TIPODEFICIENCIAID")]
        public int TipoDeficienciaId { get; set; }
        [Column("DATAOPCAO")]
        public DateTime? DataOpcao { get; set; }
        [Column("TIPOCONTRATO")]
        public int? TipoContrato { get; set; }
        [Column("DATATERMINOCONTRATO")]
        public DateTime? DataTerminoContrato { get; set; }
        [Column("CONTRATOTEMPOPARCIAL")]
        public int ContratoTempoParcial { get; set; }
        [Column("TEMPORESIDENCIA")]
        public int? TempoResidenciaEstrangeiro { get; set; }
        [Column("CONDICAOINGRESSO")]
        public int? CondicaoIngresso { get; set; }
        [Column("CAT_ESOCIALID")]
        public int? CategoriaESocialId { get; set; }
        [Column("MENSAL")]
        public int? Mensal { get; set; }
        [Column("PRELIMINARID")]
        public int? PreliminarId { get; set; }
        [Column("TIPOINSCRICAOEMPREGOANTERIOR")]
        public int? TipoInscricaoEmpregoAnterior { get; set; }
        [Column("CNPJEMPREGOANTERIOR")]
        public string CnpjEmpregoAnterior { get; set; }
        [Column("MATRICULAESOCIALEMPREGOANT")]
        public string MatriculaESocialEmpregoAnterior { get; set; }
        /// <summary>
        /// The blank line below does not detach the attribute, so it still maps DataTransferencia
        /// to DATATRANSFERENCIA.
        /// </summary>
        [Column("DATATRANSFERENCIA")]

        public DateTime? DataTransferencia { get; set; }
        [Column("SINDICALIZADO")]
        public int Sindicalizado { get; set; }
        [Column("HIPOTESETRABTEMPORARIO")]
        public int? HipoteseLegalTrabalhoTemporario { get; set; }
        [Column("TIPOTRABTEMPORARIO")]
        public int? TipoTrabalhoTemporario { get; set; }
        [Column("CNPJEMPRESATRABTEMPORARIO")]
        public string CnpjEmpresaTrabalhoTemporario { get; set; }
        [Column("JUSTIFICATIVATRABTEMPORARIO")]
        public string JustificativaTrabalhoTemporario { get; set; }
        [Column("CODFUNCSUBSTITUIDO")]
        public int? CodigoFuncionarioSubstituido { get; set; }
        [Column("COTADEFICIENTE")]
        public int? CotaDeficiente { get; set; }
        /// <summary>
        /// The only input of GrauExposicao below, so changing this code changes the derived grade.
        /// </summary>
        [Column("OCORRENCIAID")]
        public int? OcorrenciaId { get; set; }
        [Column("MATRICULAESOCIAL")]
        public string MatriculaESocial { get; set; }
        [Column("NOMESOCIAL")]
        public string NomeSocial { get; set; }
        [Column("INDICATIVOMODALIDADEAPRENDIZ")]
        public int? IndicativoModalidadeAprendiz { get; set; }
        [Column("CNPJENTIDADEQUALIFICADORA")]
        public string CnpjEntidadeQualificadora { get; set; }
        [Column("TIPOINSCRICAOESTABEFETIVADA")]
        public int? TipoInscricaoEstabEfetivada { get; set; }
        [Column("INSCRICAOESTABEFETIVADA")]
        public string InscricaoEstabEfetivada { get; set; }
        [Column("CNPJESTABATIVIDADEPRATICA")]
        public string CnpjEstabAtividadePratica { get; set; }
        [Column("OBJETOCONTRATACAO")]
        public string ObjetoContratacao { get; set; }
        /// <summary>
        /// Plain bool, so this column can never be null.
        /// </summary>
        [Column("CLAUSULARESCISAO")]
        public bool ClausulaRescisao { get; set; }
        #endregion

        #region Propriedades Mapeadas

        //Propriedades Header
        [NotMapped]
        public int TrabalhadorId { get => FuncionarioId; set => value = FuncionarioId; }
        /// <summary>
        /// Stored worker id, kept separate from the unmapped TrabalhadorId above, which reads
        /// FuncionarioId.
        /// </summary>
        [Column("TRABALHADORID")]
        public int TrabalhadorIdBanco { get; set; }
        /// <summary>
        /// Always "F" for this class, and it is not stored.
        /// </summary>
        [NotMapped]
        public string Tipo { get => "F"; }
        /// <summary>
        /// Not stored, so it must be filled in by whoever loads the employee.
        /// </summary>
        [NotMapped]
        public DateTime? DataDemissao { get; set; }
        /// <summary>
        /// Like DataDemissao, this is not loaded from FUNCIONARIOS. The Demitido navigation below
        /// does not join on this value; it joins through TrabalhadorId.
        /// </summary>
        [NotMapped]
        public int? DemitidoId { get; set; }

        /// <summary>
        /// Derived from OcorrenciaId: null, 0, 1 or 5 give 1; 2 or 6 give 2; 3 or 7 give 3; any
        /// other value, such as 4 or 8, gives 4.
        /// </summary>
        public int GrauExposicao
        {
            get
            {
                if (OcorrenciaId != null)
                {
                    // The tests run in order and the first match wins. For OcorrenciaId 6 the
                    // first test fails and the second matches, so the result is 2.
                    if (OcorrenciaId.In(0, 1, 5))
                    {
                        return 1;
                    }
                    else if (OcorrenciaId.In(2, 6))
                    {
                        return 2;
                    }
                    else if (OcorrenciaId.In(3, 7))
                    {
                        return 3;
                    }
                    else
                    {
                        // Every value outside 0–3 and 5–7 ends here, negatives included. For
                        // example, -1 gives 4, just as 4 and 8 do.
                        return 4;
                    }
                }

                // An employee with no occurrence is treated as grade 1, the same as occurrence 0.
                return 1;
            }
        }


        #endregion

        #region Referências
        /// <summary>
        /// Municipio and LocalNascimento point to the same type and carry no ForeignKey attribute.
        /// Each one is paired with its key column through the navigation name plus "Id"
        /// (MunicipioId and LocalNascimentoId), so renaming either side breaks the link.
        /// Nacionalidade and PaisNascimento below depend on the same naming.
        /// </summary>
        public virtual Municipio Municipio { get; set; }
        public virtual Municipio LocalNascimento { get; set; }
        public virtual Sexo Sexo { get; set; }
        public virtual Raca Raca { get; set; }
        public virtual EstadoCivil EstadoCivil { get; set; }
        public virtual Instrucao Instrucao { get; set; }
        /// <summary>
        /// Paired with the non-nullable AdmissaoId, so every employee must reference an existing
        /// admission type.
        /// </summary>
        public virtual Admissao Admissao { get; set; }
        public virtual Pais Nacionalidade { get; set; }
        public virtual Pais PaisNascimento { get; set; }
        /// <summary>
        /// Required through the non-nullable DepartamentoId; SindicatoId and TipoDeficienciaId
        /// below are required in the same way.
        /// </summary>
        public virtual Departamento Departamento { get; set; }
        public virtual Sindicato Sindicato { get; set; }
        public virtual Logradouro Logradouro { get; set; }
        public virtual TipoDeficiencia TipoDeficiencia { get; set; }
        /// <summary>
        /// The composite key (EmpresaId, FuncionarioId) links the dependents, salaries, leaves and
        /// alimony records to this employee.
        /// </summary>
        [ForeignKey("EmpresaId, FuncionarioId")]
        public virtual ICollection<Dependente> Dependente { get; set; }
        /// <summary>
        /// No constructor fills these collections, so each one stays null until it is loaded or
        /// assigned; check for null before iterating.
        /// </summary>
        [ForeignKey("EmpresaId, FuncionarioId")]
        public virtual ICollection<Salario> Salarios { get; set; }
        /// <summary>
        /// Joined through the nullable PreliminarId, so this may be null.
        /// </summary>
        public virtual Preliminar Preliminar { get; set; }
        /// <summary>
        /// Joined through EmpresaId, the same field that scopes every child collection here.
        /// </summary>
        public virtual Empresa Empresa { get; set; }
        /// <summary>
        /// Leaves are held as Movimentacao rows on the same composite key as the other collections.
        /// </summary>
        [ForeignKey("EmpresaId, FuncionarioId")]
        public virtual ICollection<Movimentacao> Afastamentos { get; set; }
        /// <summary>
        /// Alimony records; like the other collections, they match on both EmpresaId and
        /// FuncionarioId, so an employee with the same number in another company never shares them.
        /// </summary>
        [ForeignKey("EmpresaId, FuncionarioId")]
        public virtual ICollection<Pensao> PensaoAlimenticias { get; set; }

        #endregion

        #region Referências Mapeadas

        /// <summary>
        /// Joined through the unmapped TrabalhadorId, which reads FuncionarioId.
        /// </summary>
        [ForeignKey("TrabalhadorId")]
        public virtual Demitido Demitido { get; set; }

        #endregion
    }
}

/*
 * Entity mapped to TOMADORES that describes a tomador. It stores the name, address and contacts,
 * and the LotacaoId, FPasId, Terceiro and GpsId codes. It also holds the CNPJ, a Responsavel with
 * Funcao, and obra data: the obra's company, start date, contractor and owner inscriptions, and
 * patronal substitution. MaxLength on the strings gives validation limits, and the id columns are
 * plain integers with no navigations on this class.
 */
using Drararel.VisualContab.Domain.Pessoas;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento;

[Table("TOMADORES")]
public class Tomador
{
    /// <summary>
    /// The database does not generate TomadorId, so the caller assigns a unique value before
    /// saving; a repeated id fails on insert.
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    [Column("TOMADORID")]
    public int TomadorId { get; set; }
    /// <summary>
    /// Data-annotation validation checks each MaxLength, and when EF builds the schema it also sets
    /// the column size; for example, a 61-character Nome fails validation with the message given.
    /// </summary>
    [MaxLength(60,  ErrorMessage = "O campo Tipo deve ter no máximo 60 caracteres.")]
    [Column("NOME")]
    public string Nome { get; set; }
    [MaxLength(40, ErrorMessage = "O campo Tipo deve ter no máximo 40 caracteres.")]
    [Column("ENDERECO")]
    public string Endereco { get; set; }
    [MaxLength(5, ErrorMessage = "O campo Tipo deve ter no máximo 5 caracteres.")]
    [Column("NUMERO")]
    public string Numero { get; set; }
    [MaxLength(20, ErrorMessage = "O campo Tipo deve ter no máximo 20 caracteres.")]
    [Column("COMPLEMENTO")]
    public string  Complemento { get; set; }
    /// <summary>
    /// Nine characters fit a CEP written with its hyphen, which is eight digits plus the separator,
    /// as in 00000-000.
    /// </summary>
    [MaxLength(9, ErrorMessage = "O campo Tipo deve ter no máximo 9 caracteres.")]
    [Column("CEP")]
    public string Cep { get; set; }
    [MaxLength(30, ErrorMessage = "O campo Tipo deve ter no máximo 30 caracteres.")]
    [Column("BAIRRO")]
    public string Bairro { get; set; }
    [Column("MUNICIPIOID")]
    public int? MunicipioId { get; set; }
    /// <summary>
    /// Fone and Fax each allow at most 14 characters, so any formatting punctuation counts toward
    /// that limit.
    /// </summary>
    [MaxLength(14, ErrorMessage = "O campo Tipo deve ter no máximo 14 caracteres.")]
    [Column("FONE")]
    public  string Fone { get; set; }
    [MaxLength(14, ErrorMessage = "O campo Tipo deve ter no máximo 14 caracteres.")]
    [Column("FAX")]
    public string Fax { get; set; }
    [MaxLength(60, ErrorMessage = "O campo Tipo deve ter no máximo 60 caracteres.")]
    [Column("WEB")]
    public string Web { get; set; }     
    [MaxLength(60, ErrorMessage = "O campo Tipo deve ter no máximo 60 caracteres.")]
    [Column("EMAIL")]
    public string Email { get; set; } 
    [Column("LOTACAOID")]
    public int? LotacaoId { get; set; }
    [Column("FPASID")]
    public int? FPasId { get; set; }
    [MaxLength(4, ErrorMessage = "O campo Tipo deve ter no máximo 4 caracteres.")]
    [Column("TERCEIROS")]
    public string Terceiro { get; set; }
    /// <summary>
    /// Eighteen characters fit a CNPJ written with its punctuation, such as 00.000.000/0000-00; the
    /// contractor and owner inscriptions below use the same limit.
    /// </summary>
    [MaxLength(18, ErrorMessage = "O campo Tipo deve ter no máximo 18 caracteres.")]
    [Column("CNPJ")]
    public string Cnpj { get; set; }
    [Column("GPSID")]
    public int? GpsId { get; set; }
    [MaxLength(50, ErrorMessage = "O campo Tipo deve ter no máximo 50 caracteres.")]
    [Column("RESPONSAVEL")]
    public string Responsavel { get; set; }
    [MaxLength(30, ErrorMessage = "O campo Tipo deve ter no máximo 30 caracteres.")]
    [Column("FUNCAO")]
    public string Funcao { get; set; }
    [Column("DATAALTERACAO")]
    public DateTime? DataAlteracao { get; set; }
    [Column("EMPRESAOBRAID")]
    public int? EmpresaObraId { get; set; }
    /// <summary>
    /// DisplayFormat affects only how the date is shown, as two-digit day and month with a
    /// four-digit year; the stored value is unchanged.
    /// </summary>
    [Column("DATAINICIOOBRA")]
    [DisplayFormat(DataFormatString = "{0:dd/MM/yyyy}")]
    public DateTime? DataInicioObra { get; set; }
    /// <summary>
    /// TipoInscricaoId is the only non-nullable inscription type, so every Tomador carries one,
    /// while the contractor and owner types may be null.
    /// </summary>
    [Column("TIPOINSCRICAOID")]
    public int TipoInscricaoId{ get; set; }
    [Column("TIPOINSCRICAOCONTRATANTEID")]
    public int? TipoInscricaoContratanteId{ get; set; }
    /// <summary>
    /// The property is named NumeroInscricaoContratante but reads and writes CNPJCONTRATANTE; the
    /// owner pair below maps NumeroInscricaoProprietario to CNPJPROPRIETARIO in the same way.
    /// </summary>
    [MaxLength(18, ErrorMessage = "O campo Tipo deve ter no máximo 18 caracteres.")]
    [Column("CNPJCONTRATANTE")]
    public string NumeroInscricaoContratante { get; set; }
    [Column("TIPOINSCRICAOPROPRIETARIOID")]
    public int? TipoInscricaoProprietarioId{ get; set; }
    [MaxLength(18, ErrorMessage = "O campo Tipo deve ter no máximo 18 caracteres.")]
    [Column("CNPJPROPRIETARIO")]
    public string NumeroInscricaoProprietario { get; set; }
    /// <summary>
    /// This is a nullable int, so a missing value is stored as null rather than zero.
    /// </summary>
    [Column("SUBSTITUICAOPATRONALCONSTRUTORA")]
    public int? SubstituicaoPatronalConstrutora { get; set; }
}

/*
 * Entity mapped to PRELIMINAR that holds preliminary admission data for a company's worker: CPF,
 * birth and admission dates, receipt number, eSocial category and Matricula, CBO, salary, payment
 * form, and contract type with an optional end date. It only stores values; nothing here checks
 * that DataTermino falls after DataAdmissao.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Drararel.VisualContab.Domain;
using Drararel.VisualContab.Domain.Empresas;
using Drararel.VisualContab.Domain.Pessoas;
using Drararel.VisualContab.DomainModel.FolhaPagamento;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento;

[Table("PRELIMINAR")]
public class Preliminar
{
    /// <summary>
    /// The database does not generate PreliminarId, so it must be set before the entity is added.
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    [Column("PRELIMINARID")]
    public int PreliminarId { get; set; }
    [Column("EMPRESAID")]    
    public int EmpresaId { get; set; }    
    [Column("CPF")]
    public string Cpf { get; set; } 
    [Column("DATANASCIMENTO")]
    public DateTime DataNascimento { get; set; } 
    [Column("DATAADMISSAO")]
    public DateTime DataAdmissao { get; set; } 
    [Column("NUMERORECIBO")]
    public string NumeroRecibo { get; set; }          
    /// <summary>
    /// The property name differs from its column: CodigoCategoria reads and writes CAT_ESOCIALID.
    /// </summary>
    [Column("CAT_ESOCIALID")]
    public int CodigoCategoria { get; set; }    
    [Column("MATRICULAESOCIAL")]
    public string Matricula { get; set; }    
    [Column("CBOID")]
    public int? CboId { get; set; }    
    /// <summary>
    /// Salario is nullable, so a record can be saved with no salary.
    /// </summary>
    [Column("SALARIO")]
    public double? Salario { get; set; }    
    [Column("FORMAPAGAMENTOID")]
    public string FormaPagamento { get; set; }
    [Column("TIPOCONTRATO")]
    public string TipoContrato { get; set; } 
    [Column("DATATERMINO")]
    public DateTime? DataTermino { get; set; } 
    /// <summary>
    /// This is the navigation to the CBO row; CboId is nullable, so a preliminary record can exist
    /// without one.
    /// </summary>
    public virtual CBO CBO { get; set; }
}

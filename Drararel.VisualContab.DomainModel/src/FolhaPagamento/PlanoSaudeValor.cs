/*
 * Entity mapped to PLANOSAUDEVALOR that records a Valor for one health plan, company and period;
 * nullable ids can tie it to an employee, a Socio or a dependent.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Drararel.VisualContab.Domain.Empresas;
using Drararel.VisualContab.Domain.Pessoas;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento;

[Table("PLANOSAUDEVALOR")]
public class PlanoSaudeValor 
{
    /// <summary>
    /// With DatabaseGeneratedOption.None the database does not generate PlanoSaudeValorId, so the
    /// caller must assign a unique value before insert, and two rows with the same id clash on
    /// save.
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    [Column("PLANOSAUDEVALORID")]
    public int PlanoSaudeValorId { get; set; }
    [Column("EMPRESAID")]
    public int EmpresaId { get; set; }
    [Column("FUNCIONARIOID")]
    public int? FuncionarioId { get; set; }
    [Column("SOCIOID")]
    public int? SocioId { get; set; }
    [Column("PERIODO")]
    public DateTime Periodo { get; set; }
    [Column("DEPENDENTEID")]
    public int? DependenteId { get; set; }
    [Column("PLANOSAUDEID")]
    public int PlanoSaudeId { get; set; }
    [Column("VALOR")]
    public double Valor { get; set; }
    /// <summary>
    /// EF pairs this navigation with PlanoSaudeId by naming convention; because that id is
    /// non-nullable, every row must reference a plan.
    /// </summary>
    public virtual PlanoSaude PlanoSaude { get; set; }
    /// <summary>
    /// This navigation pairs with the nullable DependenteId, so a row may have no dependent.
    /// </summary>
    public virtual Dependente Dependente { get; set; }
}

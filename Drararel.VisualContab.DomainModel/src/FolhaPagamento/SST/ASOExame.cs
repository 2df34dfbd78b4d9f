/*
 * Entity mapped to ASOEXAME that holds one exam line of an ASO, linked by AsoId. It stores the
 * exam date, the procedure, an observation, an ordering number, a result code and a Denatran exam
 * code.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento.SST;

[Table("ASOEXAME")]
public class ASOExame
{
    [Key]
    [Column("ASOEXAMEID")]
    public int AsoExameId { get; set; }
    [Column("ASOID")]
    public int AsoId { get; set; }
    [Column("DATAEXAME")]
    public DateTime DataExame { get; set; }
    [Column("PROCEDIMENTOID")]
    public int? ProcedimentoId { get; set; }
    [Column("OBSERVACAO")]
    public string Observacao { get; set; }
    /// <summary>
    /// Ordem is nullable, so an exam's position within its ASO is optional.
    /// </summary>
    [Column("ORDEM")]
    public int? Ordem { get; set; }
    [Column("RESULTADO")]
    public int? Resultado { get; set; }
    [Column("CODEXAMEDENATRAN")]
    public string CodigoExameDenatran { get; set; }
}

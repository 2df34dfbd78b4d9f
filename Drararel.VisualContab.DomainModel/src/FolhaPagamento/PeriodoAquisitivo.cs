/*
 * Entity mapped to PERIODOAQUISITIVO that holds one worker's acquisition period, given as a start
 * date and an end date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento;

[Table("PERIODOAQUISITIVO")]
public class PeriodoAquisitivo
{
    [Key]
    [Column("PERIODOAQUISITIVOID")]
    public int PeriodoAquisitivoId { get; set; }
    [Column("TRABALHADORID")]
    public int TrabalhadorId { get; set; }
    /// <summary>
    /// Both dates are non-nullable, so a date that is never set is stored as DateTime.MinValue.
    /// </summary>
    [Column("AQUISITIVOINICIAL")]
    public DateTime AquisitivoInicial { get; set; }
    [Column("AQUISITIVOFINAL")]
    public DateTime AquisitivoFinal { get; set; }
}

/*
 * Maps a weekly schedule and its items to tables for Entity Framework: each HorarioSemanal owns a
 * set of HorarioSemanalItem rows, and each item ties one DiaSemana value to one Horario row.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento
{
    [Table("HORARIOSEMANAL")]
    public class HorarioSemanal
    {
        [Key()]
        [Column("HORARIOSEMANALID")]
        public int HorarioSemanalId { get; set; }
        [Column("DESCRICAO")]
        public string Descricao { get; set; }
        /// <summary>
        /// Virtual so the items can be lazily loaded; they are matched to this schedule through the
        /// HORARIOSEMANALID column on each item.
        /// </summary>
        public virtual ICollection<HorarioSemanalItem> HorarioSemanalItem { get; set; }
    }
    [Table("HORARIOSEMANALITEM")]
    public class HorarioSemanalItem
    {
        [Key()]
        [Column("HORARIOSEMANALITEMID")]
        public int HorarioSemanalItemId { get; set; }
        [Column("HORARIOSEMANALID")]
        public int HorarioSemanalId { get; set; }
        [Column("DIASEMANA")]
        public int DiaSemana { get; set; }
        [Column("HORARIOID")]
        public int HorarioId { get; set; }
        /// <summary>
        /// Paired by naming convention with HorarioId, which is not nullable, so each item needs a
        /// Horario.
        /// </summary>
        public virtual Horario Horario { get; set; }
        public virtual HorarioSemanal HorarioSemanal { get; set; }
    }
}

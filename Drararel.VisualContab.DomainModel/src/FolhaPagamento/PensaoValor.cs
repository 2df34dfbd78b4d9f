/*
 * Maps a pension amount for one period to PENSAOVALOR; PensaoId is a plain integer with no
 * navigation reference.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento
{
    [Table("PENSAOVALOR")]
    public class PensaoValor
    {
        [Key()]
        [Column("PENSAOVALORID")]
        public int PensaoValorId { get; set; }
        [Column("PENSAOID")]
        public int PensaoId { get; set; }
        [Column("PERIODO")]
        public DateTime Periodo { get; set; }
        /// <summary>
        /// Stored as double, so amounts are binary floating point.
        /// </summary>
        [Column("VALOR")]
        public double  Valor { get; set; }
    }
}

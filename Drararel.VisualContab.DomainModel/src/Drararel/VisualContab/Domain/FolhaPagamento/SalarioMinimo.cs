/*
 * Maps SALARIOMINIMO rows keyed by the Periodo date itself, so each period holds at most one
 * Valor.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Drararel.VisualContab.Domain.FolhaPagamento
{
    [Table("SALARIOMINIMO")]
    public class SalarioMinimo
    {
        [Key]
        [Column("PERIODO")]
        public DateTime Periodo { get; set; }


        [Column("VALOR")]
        public double Valor { get; set; }
    }
}

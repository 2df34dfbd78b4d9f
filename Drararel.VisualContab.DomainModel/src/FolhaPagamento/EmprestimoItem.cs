/*
 * Maps an EMPRESTIMOITEM row, one parcela of an Emprestimo with its number, period, value and an
 * int Pago flag. EmprestimoId ties it to the parent's Itens collection.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento
{
    [Table("EMPRESTIMOITEM")]
    public class EmprestimoItem
    {
        [Key]
        [Column("EMPRESTIMOITEMID")]
        public int EmprestimoItemId { get; set; }

        [Column("EMPRESTIMOID")]
        public int EmprestimoId { get; set; }

        [Column("PARCELA")]
        public int Parcela { get; set; }

        [Column("PERIODO")]
        public DateTime Periodo { get; set; }

        [Column("VALOR")]
        public double Valor { get; set; }

        /// <summary>
        /// Int flag rather than a bool.
        /// </summary>
        [Column("PAGO")]
        public int Pago { get; set; }

        [ForeignKey("EmprestimoId")]
        public virtual Emprestimo Emprestimo { get; set; }
    }
}

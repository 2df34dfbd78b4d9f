/*
 * Maps an EMPRESTIMO contract for one worker with one bank: contract number, start and value, the
 * discount window, the number of installments and an adiantamento flag. Its EmprestimoItem rows
 * point back through EmprestimoId and fill the Itens collection. Nothing in this class ties
 * ParcelaQtd to the number of items.
 */
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.Domain.Geral;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento
{
    [Table("EMPRESTIMO")]
    public class Emprestimo
    {
        [Key]
        [Column("EMPRESTIMOID")]
        public int EmprestimoId { get; set; }

        [Column("TRABALHADORID")]
        public int TrabalhadorId { get; set; }

        [Column("BANCOID")]
        public int BancoId { get; set; }

        [Column("CONTRATONUMERO")]
        public string ContratoNumero { get; set; }

        [Column("CONTRATOINICIO")]
        public DateTime ContratoInicio { get; set; }

        [Column("CONTRATOVALOR")]
        public double ContratoValor { get; set; }

        [Column("DESCONTOINICIO")]
        public DateTime DescontoInicio { get; set; }

        /// <summary>
        /// Nullable while DescontoInicio is required, so a contract can have no end date for its
        /// discounts.
        /// </summary>
        [Column("DESCONTOFIM")]
        public DateTime? DescontoFim { get; set; }

        [Column("PARCELAQTD")]
        public int ParcelaQtd { get; set; }

        /// <summary>
        /// Int column used as a flag, not a bool.
        /// </summary>
        [Column("DESCONTAADIANTAMENTO")]
        public int DescontaAdiantamento { get; set; }

        /// <summary>
        /// ForeignKey names the id properties explicitly, so TrabalhadorId and BancoId back these
        /// two navigations.
        /// </summary>
        [ForeignKey("TrabalhadorId")]
        public virtual Trabalhador Trabalhador { get; set; }

        [ForeignKey("BancoId")]
        public virtual Banco Banco { get; set; }

        public virtual ICollection<EmprestimoItem> Itens { get; set; }
    }
}

/*
 * Maps ITENSSAIDAS lines of a Saida and derives each line's CPRB base and amount. Unlike
 * ItemEntrada, the base keeps its sign and the PartilhaSimples link is optional.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Drararel.VisualContab.DomainModel.EscritaFiscal {
    [Table("ITENSSAIDAS")]
    public class ItemSaida {
        /// <summary>
        /// EmpresaId, Periodo and Lancamento repeat the Saida header's values, and Saida.ItensSaida
        /// joins on them.
        /// </summary>
        [Column("EMPRESAID")]
        public int EmpresaId { get; set; }
        [Column("PERIODO")]
        public DateTime Periodo { get; set; }

        [Column("LANCAMENTO")]
        public int Lancamento { get; set; }

        [Column("ITEM", Order = 3)]
        public int Item { get; set; }

        [Column("CONTABILID")]
        public int ContabilId { get; set; }

        [Column("CFOPID")]
        public string? CFOPId { get; set; }

        /// <summary>
        /// Nullable, so the PartilhaSimples navigation is optional and stays null when PartilhaId
        /// is null.
        /// </summary>
        [Column("PARTILHASIMPLESID")]
        public int? PartilhaId { get; set; }

        [Column("AGILIZADORFISCALID")]
        public int? AgilizadorFiscalId { get; set; }

        [Column("VALORCONTABIL")]
        public double ValorContabil { get; set; }

        [Column("VALORIPI")]
        public double ValorIpi { get; set; }

        [Column("VALORICMSST")]
        public double ValorIcmsST { get; set; }

        [Column("PRODUTOCHAVEID")]
        public int ProdutoId { get; set; }

        public virtual Produto Produto { get; set; }

        public virtual Contabil Contabil { get; set; }

        [ForeignKey("PartilhaId")]
        public virtual PartilhaSimples PartilhaSimples { get; set; }

        [NotMapped]
        public double BaseCalculoCPRB { get { return (this.ValorContabil - this.ValorIpi - this.ValorIcmsST); } set { } }

        [NotMapped]
        public double ValorCalculadoCPRB {
            get {
                // Multiplies the rate by the base, then divides by 100: 2.5 * 920 = 2300, and 2300
                // / 100 = 23. A null AliquotaCPRB gives 0, and an unloaded Contabil throws
                // NullReferenceException.
                return Contabil.AliquotaCPRB.GetValueOrDefault() * BaseCalculoCPRB / 100;
            }
            set {
            }
        }
    }
}

/*
 * Maps ITENSSERVICOS lines of a Servico, with a product, ST bases and amounts, and links to
 * Produto, Contabil, PartilhaSimples and NaturezaRendimentoReceita. It derives the line's CPRB
 * base and amount, taking the whole ValorContabil as the base.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Drararel.VisualContab.DomainModel.EscritaFiscal {
    [Table("ITENSSERVICOS")]
    public class ItemServico {
        /// <summary>
        /// EmpresaId, Periodo and Lancamento repeat the header's values, and Servico.ItensServico
        /// joins on them.
        /// </summary>
        [Column("EMPRESAID")]
        public int EmpresaId { get; set; }
        [Column("PERIODO")]
        public DateTime Periodo { get; set; }

        [Column("LANCAMENTO")]
        public int Lancamento { get; set; }

        [Column("ITEM")]
        public int Item { get; set; }

        [Column("CONTABILID")]
        public int ContabilId { get; set; }

        [Column("CFOPID")]
        public string? CFOPId { get; set; }

        [Column("PARTILHASIMPLESID")]
        public int? PartilhaSimplesId { get; set; }

        [Column("AGILIZADORFISCALID")]
        public int? AgilizadorFiscalId { get; set; }

        [Column("VALORCONTABIL")]
        public double ValorContabil { get; set; }

        [Column("PRODUTOCHAVEID")]
        public int ProdutoId { get; set; }

        [Column("BASEINSSST")]
        public double? BaseInssST { get; set; }

        [Column("INSSST")]
        public double? InssST { get; set; }

        [Column("BASEIRPJST")]
        public double? BaseIrpjST { get; set; }

        [Column("IRPJST")]
        public double? IrpjST { get; set; }

        [Column("SERVICOPREVIDENCIAID")]
        public int? ServicoPrevidenciaId { get; set; }

        [Column("NATUREZARENDIMENTORECEITAID")]
        public int? NaturezaRendimentoReceitaId { get; set; }

        [Column("BASEAGREGADOST")]
        public double? BaseAgregadoST { get; set; }

        [Column("AGREGADOST")]
        public double? AgregadoST { get; set; }

        /// <summary>
        /// Names ProdutoId, stored in PRODUTOCHAVEID, as the foreign key to Produto.
        /// </summary>
        [ForeignKey("ProdutoId")]
        public virtual Produto Produto { get; set; }

        public virtual Contabil Contabil { get; set; }

        /// <summary>
        /// No ForeignKey attribute here, so this link is resolved by the model's conventions,
        /// whereas ItemEntrada and ItemSaida name PartilhaId explicitly.
        /// </summary>
        public virtual PartilhaSimples PartilhaSimples { get; set; }
        public virtual Drararel.VisualContab.Domain.EscritaFiscal.NaturezaRendimentoReceita NaturezaRendimentoReceita { get; set; }

        [NotMapped]
        public double BaseCalculoCPRB { get { return this.ValorContabil; } set { } }

        [NotMapped]
        public double ValorCalculadoCPRB {
            get {
                // For example, ValorContabil 500 at a rate of 4.5 gives 4.5 * 500 = 2250, and 2250
                // / 100 = 22.5. A null rate gives 0, and Contabil must be loaded or the getter
                // throws NullReferenceException.
                return Contabil.AliquotaCPRB.GetValueOrDefault() * BaseCalculoCPRB / 100;
            }
            set {
            }
        }
    }
}

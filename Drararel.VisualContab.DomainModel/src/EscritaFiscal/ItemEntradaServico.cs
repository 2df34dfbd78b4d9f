/*
 * Maps ITENSENTRADASSERVICOS lines of an EntradaServico. Each line holds an accounting value, a
 * product, and nullable ST-suffixed bases and amounts. It also holds PIS/COFINS bases and values,
 * a social security service id, a retention code and an income nature link, and derives nothing
 * itself.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Drararel.VisualContab.DomainModel.EscritaFiscal {
    [Table("ITENSENTRADASSERVICOS")]
    public class ItemEntradaServico {
        /// <summary>
        /// EmpresaId, Periodo and Lancamento carry the header's values, and
        /// EntradaServico.ItensEntradaServico joins on them. Item numbers the lines within one
        /// header.
        /// </summary>
        [Column("EMPRESAID", Order = 0)]
        public int EmpresaId { get; set; }
        [Column("PERIODO", Order = 1)]
        public DateTime Periodo { get; set; }

        [Column("LANCAMENTO", Order = 2)]
        public int Lancamento { get; set; }

        [Column("ITEM", Order = 3)]
        public int Item { get; set; }

        [Column("CONTABILID")]
        public int ContabilId { get; set; }

        [Column("VALORCONTABIL")]
        public double ValorContabil { get; set; }

        [Column("PRODUTOCHAVEID")]
        public int ProdutoId { get; set; }

        /// <summary>
        /// Every tax field is nullable, so NULL marks an absent value rather than zero. C# lifted
        /// arithmetic on these values yields null whenever any operand is null.
        /// </summary>
        [Column("BASEINSSST")]
        public double? BaseInssST { get; set; }

        [Column("INSSST")]
        public double? InssST { get; set; }

        [Column("BASEIRPJST")]
        public double? BaseIrpjST { get; set; }

        [Column("IRPJST")]
        public double? IrpjST { get; set; }

        [Column("CSLLST")]
        public double? CsllST { get; set; }

        [Column("PISST")]
        public double? PisST { get; set; }

        [Column("COFINSST")]
        public double? CofinsST { get; set; }

        [Column("SERVICOPREVIDENCIAID")]
        public int? ServicoPrevidenciaId { get; set; }

        [Column("BASECOFINS")]
        public double? BaseCofins { get; set; }

        [Column("VALORCOFINS")]
        public double? ValorCofins { get; set; }

        [Column("BASEPIS")]
        public double? BasePis { get; set; }

        [Column("VALORPIS")]
        public double? ValorPis { get; set; }

        [Column("NATUREZARENDIMENTORECEITAID")]
        public int? NaturezaRendimentoReceitaId { get; set; }

        [Column("RETENCAOCODIGOID")]
        public string? RetencaoCodigoId { get; set; }

        [Column("BASEAGREGADOST")]
        public double? BaseAgregadoST { get; set; }

        [Column("AGREGADOST")]
        public double? AgregadoST { get; set; }

        /// <summary>
        /// ProdutoId's column, PRODUTOCHAVEID, is the key column of Produto.
        /// </summary>
        public virtual Produto Produto { get; set; }

        public virtual Drararel.VisualContab.Domain.EscritaFiscal.NaturezaRendimentoReceita NaturezaRendimentoReceita { get; set; }
    }
}

/*
 * Maps a FINANCEIROBAIXA row: one settlement recorded against a Financeiro through FinanceiroId.
 * It holds the date and amount, optional discount, interest and change, and optional cheque and
 * bank account details. Financeiro.ValorPago adds up the Valor of these rows. As with Financeiro,
 * the database does not generate the key, so the caller must set FinanceiroBaixaId before
 * inserting.
 */
using Drararel.VisualContab.Domain.Geral;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.Domain.Financeiro
{
    [Table("FINANCEIROBAIXA")]
    public class FinanceiroBaixa
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column("FINANCEIROBAIXAID")]
        public int FinanceiroBaixaId { get; set; }

        [Column("FINANCEIROID")]
        public int FinanceiroId { get; set; }

        [Column("DATABAIXA")]
        public DateTime DataBaixa { get; set; }

        /// <summary>
        /// Validation rejects any Valor below 0.01, so a zero or negative settlement fails while
        /// 0.01 passes.
        /// </summary>
        [Required]
        [Range(0.01, double.MaxValue)]
        [Column("VALOR")]
        public double Valor { get; set; }

        [Column("DESCONTO")]
        public double? Desconto { get; set; }

        [Column("JUROS")]
        public double? Juros { get; set; }

        [Column("ESPECIEID")]
        [Required(ErrorMessage = "obrigatório")]
        public int EspecieId { get; set; }

        [Column("NROCHEQUE")]
        public string? NroCheque { get; set; }

        [Column("BANCOID")]
        public int? BancoId { get; set; }

        [Column("CONTA")]
        public string? Conta { get; set; }

        [Column("TITULAR")]
        public string? Titular { get; set; }

        [Column("DATAPRE")]
        public DateTime? DataPre { get; set; }

        [Column("TROCO")]
        public double? Troco { get; set; }

        [Column("CONTABANCARIAID")]
        public int? ContaBancariaId { get; set; }

        [Column("USUARIOID")]
        public int? UsuarioId { get; set; }

        [Column("DATADIGITACAO")]
        public DateTime? DataDigitacao { get; set; }

        public virtual Especie Especie { get; set; }
    }
}

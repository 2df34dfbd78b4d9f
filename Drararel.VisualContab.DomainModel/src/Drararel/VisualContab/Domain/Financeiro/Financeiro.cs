/*
 * Maps a FINANCEIRO row: an amount with issue and due dates, installment number, partner,
 * surcharge and discount, linked to its FinanceiroBaixa settlements. The key is not generated by
 * the database, so the caller assigns it. Three unmapped properties are computed in memory.
 * ValorPago sums the settlements, TotalPagar adjusts the face value, and Saldo subtracts the first
 * from the second. None of the three is stored, and assigning to them has no effect.
 */
using Drararel.VisualContab.DomainModel.Geral;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.Domain.Financeiro
{
    [Table("FINANCEIRO")]
    public class Financeiro
    {
        /// <summary>
        /// With DatabaseGeneratedOption.None, EF Core inserts the value as set, so FinanceiroId
        /// must be filled before saving.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column("FINANCEIROID")]
        public int FinanceiroId { get; set; }

        [Column("EMPRESAID")]
        public int EmpresaId { get; set; }

        [Column("TIPO")]
        public string Tipo { get; set; }

        [Column("CLIENTEFORNECEDORID")]
        public int ClienteFornecedorId { get; set; }

        [Column("DOCUMENTO")]
        public string Documento { get; set; }

        [Column("PARCELA")]
        public int Parcela { get; set; }

        [Column("EMISSAO")]
        public DateTime Emissao { get; set; }

        [Column("VALOR")]
        public double Valor { get; set; }

        [Column("VENCIMENTO")]
        public DateTime Vencimento { get; set; }

        [Column("DESCRICAO")]
        public string Descricao { get; set; }

        [Column("USUARIOID")]
        public int UsuarioId { get; set; }

        [Column("DATADIGITACAO")]
        public DateTime? DataDigitacao { get; set; }

        [Column("ACRESCIMO")]
        public double Acrescimo { get; set; }

        [Column("DESCONTO")]
        public double Desconto { get; set; }

        [NotMapped]
        public double ValorPago
        {
            get
            {
                // A null collection counts as nothing paid. Only each settlement's Valor is
                // summed, not its Desconto or Juros.
                if (FinanceiroBaixa == null)
                    return 0;

                return FinanceiroBaixa.Sum(s => s.Valor);
            }
            set { }
        }

        [NotMapped]
        public double TotalPagar 
        { 
            // Example: Valor 100, Acrescimo 10 and Desconto 5 give 105.
            get { return ((this.Valor + this.Acrescimo) - this.Desconto); } 
            set { } 
        }

        [NotMapped]
        public double Saldo
        {
            // Continuing the example, settlements of 40 and 30 give ValorPago 70 and Saldo 35.
            // Payments above TotalPagar make Saldo negative.
            get { return (TotalPagar - ValorPago); }
            set { }
        }

        [Column("FINANCEIROBAIXAID")]
        public int? FinanceiroBaixaId { get; set; }

        [Column("CENTROCUSTOID")]
        public int? CentroCustoId { get; set; }

        public virtual Drararel.VisualContab.DomainModel.Geral.Empresa Empresa { get; set; }
        public virtual Drararel.VisualContab.DomainModel.EscritaFiscal.ClienteFornecedor ClienteFornecedor { get; set; }
        public virtual ICollection<FinanceiroBaixa> FinanceiroBaixa { get; set; }
    }
}

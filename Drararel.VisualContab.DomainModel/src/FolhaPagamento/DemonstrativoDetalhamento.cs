using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento
{
    /// <summary>
    /// Breaks one deduction line of a pay statement down by its source: a loan, a pension fund
    /// (FAPI), an alimony, or a health plan and, for a plan, the dependent it covers.
    /// </summary>
    [Table("DEMONSTRATIVODETALHAMENTO")]
    public class DemonstrativoDetalhamento
    {
        [Key]
        [Column("DEMONSTRATIVODETALHAMENTOID")]
        public int DemonstrativoDetalhamentoId { get; set; }

        [Column("DEMONSTRATIVOEVENTOID")]
        public int DemonstrativoEventoId { get; set; }

        [Column("DESCONTO")]
        public double Desconto { get; set; }

        [Column("EMPRESTIMOID")]
        public int? EmprestimoId { get; set; }

        [Column("FAPIID")]
        public int? FapiId { get; set; }

        [Column("PENSAOID")]
        public int? PensaoId { get; set; }

        [Column("PLANOSAUDEID")]
        public int? PlanoSaudeId { get; set; }

        [Column("DEPENDENTEID")]
        public int? DependenteId { get; set; }

        public virtual DemonstrativoEvento DemonstrativoEvento { get; set; }
    }
}

/*
 * Holds the fields shared by the create and update baixa DTOs; only Valor and EspecieId carry
 * data-annotation limits, and the rest are optional data.
 */
using System.ComponentModel.DataAnnotations;

namespace Drararel.VisualContab.Services.Financeiro.DTO.Baixa;

public abstract class BaixaBase
{
    public int FinanceiroId { get; set; }
    public DateTime DataBaixa { get; set; }
    /// <summary>
    /// The range rejects zero and negative amounts, so 0.00 fails while 0.01 passes.
    /// </summary>
    [Required]
    [Range(0.01, double.MaxValue)]
    public double Valor { get; set; }
    [Required(AllowEmptyStrings = false, ErrorMessage = "obrigatório")]
    [Range(1,99)]
    public int EspecieId { get; set; }
    public double? Desconto { get; set; }
    public double? Juros { get; set; }
    public string NroCheque { get; set; }
    public int? BancoId { get; set; }
    public string Conta { get; set; }
    public string Titular { get; set; }
    public DateTime? DataPre { get; set; }
    public double? Troco { get; set; }
    public int? ContaBancariaId { get; set; }
}

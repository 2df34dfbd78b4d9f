/*
 * A financeiro entry as returned by reads, also used as the search model for
 * FinanceiroService.Get, which filters on its nonzero ids, a non-empty Documento and the type
 * derived from Tipo.
 */
using Drararel.VisualContab.Domain.Financeiro.Enums;
using Drararel.VisualContab.DomainModel.EscritaFiscal;

namespace Drararel.VisualContab.Services.Financeiro.DTO;

public class FinanceiroDTO
{
    public int? FinanceiroId { get; set; }
    public int? EmpresaId { get; set; }
    public string? Tipo { get; set; }
    /// <summary>
    /// Computed from Tipo: "R" gives Receber and any other non-empty code gives Pagar, so "P" and
    /// "X" both map to Pagar.
    /// </summary>
    public FinanceiroEnum.TipoFinanceiro TipoEnum
    {
        get
        {
            if (!string.IsNullOrEmpty(Tipo))
            {
                return Tipo switch
                {
                    "R" => FinanceiroEnum.TipoFinanceiro.Receber,
                    _ => FinanceiroEnum.TipoFinanceiro.Pagar
                };
            }

            // A null or empty Tipo yields the enum's zero value, which Get converts to '\0' and
            // treats as no type filter.
            return default;

        }
        // Assignments are discarded, so the value always follows Tipo.
        set { }
    }
    public int? ClienteFornecedorId { get; set; }
    public ClienteFornecedor? ClienteFornecedor { get; set; }
    public string Documento { get; set; } = null!;
    public string Parcela { get; set; } = null!;
    public DateTime Emissao { get; set; }
    public double Valor { get; set; }
    public DateTime Vencimento { get; set; }
    public string Descricao { get; set; } = null!;
    public int UsuarioId { get; set; }
    public double Acrescimo { get; set; }
    public double Desconto { get; set; }
    public int? CentroCustoId { get; set; }
    public double ValorPago { get; set; }
    public double TotalPagar { get; set; }
    public double Saldo { get; set; }
}

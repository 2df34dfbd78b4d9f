/*
 * Fields for a new financeiro entry. FinanceiroService.Create maps this DTO to the Financeiro
 * entity with AutoMapper, then rejects it when Valor is not positive or Vencimento falls before
 * Emissao.
 */
using Drararel.VisualContab.Domain.Financeiro.Enums;

namespace Drararel.VisualContab.Services.Financeiro.DTO;

public class CreateFinanceiroRequestDTO
{
    public int? FinanceiroId { get; set; }
    public int EmpresaId { get; set; }
    public string Tipo { get; set; }
    public FinanceiroEnum.TipoFinanceiro TipoEnum { get; set; }
    public int ClienteFornecedorId { get; set; }
    public string Documento { get; set; }
    public int Parcela { get; set; }
    public DateTime Emissao { get; set; }
    public double Valor { get; set; }
    public DateTime Vencimento { get; set; }
    public string Descricao { get; set; }
    public int UsuarioId { get; set; }
    public double Acrescimo { get; set; }
    public double Desconto { get; set; }
    public int? CentroCustoId { get; set; }
}

/*
 * Input for editing a baixa: the BaixaBase fields plus FinanceiroBaixaId, which identifies the
 * existing baixa.
 */
namespace Drararel.VisualContab.Services.Financeiro.DTO.Baixa;

public class UpdateFinanceiroBaixaDTO : BaixaBase
{
    public int FinanceiroBaixaId { get; set; }
}

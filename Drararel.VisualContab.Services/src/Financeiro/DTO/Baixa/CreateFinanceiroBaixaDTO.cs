/*
 * Input for a new baixa; every field and validation rule comes from BaixaBase.
 */
namespace Drararel.VisualContab.Services.Financeiro.DTO.Baixa;

public class CreateFinanceiroBaixaDTO : BaixaBase
{
}

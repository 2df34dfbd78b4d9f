/*
 * Chosen pay: Tipo is TipoSalarioId, or 0 for retiradas or when no record is found.
 */
namespace Drararel.VisualContab.Services.FolhaPagamento.Processamento.DTO;

public class SalarioDTO
{
    public int Tipo { get; set; }
    public double Valor { get; set; }
}

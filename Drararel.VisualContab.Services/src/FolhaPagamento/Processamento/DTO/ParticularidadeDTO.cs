/*
 * Holds one event id and value; processing turns each into a Provento line.
 */
namespace Drararel.VisualContab.Services.FolhaPagamento.Processamento.DTO;
public class ParticularidadeDTO
{
    public int EventoId { get; set; }

    public double Valor { get; set; }
}

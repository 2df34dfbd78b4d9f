/*
 * One page of financeiro rows from FinanceiroService.Get, with paging counts and totals computed
 * over every filtered row.
 */
using Drararel.Framework.Core.Helpers.Paginate;

namespace Drararel.VisualContab.Services.Financeiro.DTO;

public record GetFinanceiroListResponseDTO : IPaginated
{
    /// <summary>
    /// Zero-based; it echoes the page passed to Get.
    /// </summary>
    public int PageIndex { get; set; }
    public int PageSize { get; set; }
    public int TotalCount { get; set; }
    public int TotalPages { get; set; }
    public List<FinanceiroDTO> Items { get; init; }
    public Dictionary<string, double> Totais { get; init; }
}

/*
 * Contract for the event statement report: fetch paged, sortable data from a text filter, then
 * pass that same DTO to render the report into an in-memory stream.
 */
using Drararel.VisualContab.Services.FolhaPagamento.DTO;

namespace Drararel.VisualContab.Services.FolhaPagamento.Relatorio
{
    public interface IRelatorioService
    {
        GetDemonstrativoEventoDTO DemonstrativoEventoData(string filtro, int? page, int? pageSize, string typeSort = "asc", string sort = "");

        MemoryStream DemonstrativoEventoReport(GetDemonstrativoEventoDTO data);
    }
}

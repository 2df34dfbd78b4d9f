/*
 * Exposes the event statement report at FolhaPagamento/Relatorio/Demonstrativo for authorized
 * clients. Both endpoints fetch data through one private helper that forwards a raw filter string,
 * paging and sort to the report service. Export returns that data as JSON. Report fetches
 * everything in one page and renders it to a PDF download.
 */
using Drararel.VisualContab.Services.FolhaPagamento.Relatorio;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Drararel.VisualContab.Api.Controllers.FolhaPagamento
{
    [ApiController]
    [Route("FolhaPagamento")]
    
    [Authorize]
    public class RelatorioController :  Controller
    {
        private IRelatorioService service;

        public RelatorioController(IRelatorioService service)
        {
            this.service = service;
        }

        private GetDemonstrativoEventoDTO GetDataDemonstrativoEvento(string filtro, int? page, int? pageSize, string sort, string sortType = "asc")
        {
            // The service receives sortType before sort, so the helper reorders its own (sort,
            // sortType) parameters.
            return service.DemonstrativoEventoData(filtro, page, pageSize, sortType, sort);
        }

        [HttpGet("[controller]/Demonstrativo/Export")]
        public IActionResult Get(string filtro, int? page, int? pageSize, string sort, string sortType = "asc")
        {
            return Ok(GetDataDemonstrativoEvento(filtro, page, pageSize, sort, sortType));
        }

        [HttpGet("[controller]/Demonstrativo/Report")]
        public IActionResult Report(string filtro, string sort = "trabalhadorId", string sortType = "asc")
        {
            // Page 0 with size 99999999 asks for all matching rows in one page. Sorting defaults
            // to trabalhadorId ascending.
            var result = GetDataDemonstrativoEvento(filtro, 0, 99999999, sort, sortType);
            // A null result or a TotalCount of 0 skips rendering and returns a 400 with no body.
            if (result != null && result.TotalCount > 0 )
            {
                var stream = service.DemonstrativoEventoReport(result!);
                return File(stream.ToArray(), "application/pdf", "holerites" + ".pdf");
            }
            return BadRequest();
        }

    }
}

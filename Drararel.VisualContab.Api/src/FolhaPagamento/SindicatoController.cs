/*
 * Exposes union (Sindicato) records at FolhaPagamento/Sindicato as a paged JSON query and as a PDF
 * report. Both go through one private helper that builds the filter and calls the inherited shared
 * service, so both endpoints apply the same filtering.
 */
using Drararel.VisualContab.Api.Controllers.Base;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.Services.Base;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;
using Microsoft.AspNetCore.Mvc;

namespace Drararel.VisualContab.Api.Controllers.FolhaPagamento
{
    [ApiController]
    [Route("FolhaPagamento")]

    public class SindicatoController : BaseController<Sindicato, IBaseService<Sindicato, GetSindicatoResponseDTO>, GetSindicatoResponseDTO>
    {
        public SindicatoController(IBaseService<Sindicato, GetSindicatoResponseDTO> sindicatoService) : base(sindicatoService)
        {

        }

        /// <summary>
        /// codigo maps to SindicatoId, falling back to -1. A missing name or CNPJ becomes an empty
        /// string. The service takes sortType before sort.
        /// </summary>
        private GetSindicatoResponseDTO GetData(int? codigo, string nome, string cnpj, int? page, int? pageSize, string sort, string sortType = "asc")
        {
            return serviceBase.Get(new Sindicato() { SindicatoId = codigo ?? -1, Nome = nome ?? "", CNPJ = cnpj ?? "" }, page, pageSize, sortType, sort, false);

        }

        [HttpGet("[controller]")]
        public IActionResult Get(int? codigo, string nome, string cnpj, int? page, int? pageSize, string sort, string sortType = "asc")
        {
            return Ok(GetData(codigo, nome, cnpj, page, pageSize, sort, sortType));
        }

        [HttpGet("[controller]/Report")]
        public IActionResult Report(int? codigo, string nome, string cnpj, string sort, string sortType = "asc")
        {

            // Page 0 with size 99999999 fetches every match in one page for the report.
            var result = GetData(codigo, nome, cnpj, 0, 99999999, sort, sortType);
            // Unlike the demonstrativo report, there is no check for an empty result, so the PDF
            // is rendered whatever the query returns.
            var stream = serviceBase.Report(result!);


            return File(stream.ToArray(), "application/pdf", "sindicato" + ".pdf");
        }

    }
}

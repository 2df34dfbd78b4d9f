/*
 * Queries departments by code and description, either as paged JSON or as a PDF. Get and Report
 * share GetData, which builds the Departamento filter and calls serviceBase.Get. Report then
 * passes that result to serviceBase.Report and returns the stream's bytes.
 */
using Drararel.VisualContab.Api.Controllers.Base;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.Services.Base;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Mvc;

namespace Drararel.VisualContab.Api.Controllers.FolhaPagamento
{
    [ApiController]
    [Route("FolhaPagamento")]
    public class DepartamentoController : BaseController<Departamento, IBaseService<Departamento, GetDepartamentoResponseDTO>, GetDepartamentoResponseDTO>
    {
        public DepartamentoController(IBaseService<Departamento, GetDepartamentoResponseDTO> departamentoService)
            : base(departamentoService)
        {
        }

        /// <summary>
        /// A null codigo becomes -1 and a null descricao becomes an empty string, so neither field
        /// of the filter entity is null.
        /// </summary>
        private GetDepartamentoResponseDTO GetData(int? codigo, string descricao, int? page, int? pageSize, string sort, string sortType = "asc")
        {
            var departamento = new Departamento()
            {
                DepartamentoId = codigo ?? -1,
                Descricao = descricao ?? ""
            };

            var result = serviceBase.Get(departamento, page, pageSize, sortType, sort);

            return result;
        }

        [HttpGet("[controller]")]
        public IActionResult Get(int? codigo, string descricao, int? page, int? pageSize, string sort, string sortType = "asc")
        {
            var result = GetData(codigo, descricao, page, pageSize, sort, sortType);
            return this.Ok(result);
        }

        /// <summary>
        /// The nome query value is the one placed in the description filter. Page 0 with size
        /// 99999999 puts every match into one page for the PDF, named departamento.pdf.
        /// </summary>
        [HttpGet("[controller]/Report")]
        public IActionResult Report(int? codigo, string nome, string cnpj, string sort, string sortType = "asc")
        {
            var result = GetData(codigo, nome, 0, 99999999, sort, sortType);

            var stream = serviceBase.Report(result);

            return File(stream.ToArray(), "application/pdf", "departamento.pdf");
        }
    }
}

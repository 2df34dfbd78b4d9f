/*
 * Returns the event lines of a payroll statement for one worker, either as a paged JSON result or
 * as a PDF. Both endpoints build the same filter through GetData and send it to serviceBase.Get.
 * Report then asks for one huge page and passes that result to serviceBase.Report for rendering.
 */
using Drararel.VisualContab.Api.Controllers.Base;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.Services.Base;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Mvc;

namespace Drararel.VisualContab.Api.Controllers.FolhaPagamento
{
    [ApiController]
    [Route("FolhaPagamento")]
    [EnableCors("AllowAllOrigins")]
    public class DemonstrativoEventoController : BaseController<DemonstrativoEvento, IBaseService<DemonstrativoEvento, GetDemonstrativoEventoDTO>, GetDemonstrativoEventoDTO>
    {
        private IBaseService<DemonstrativoEvento, GetDemonstrativoEventoDTO> service;

        public DemonstrativoEventoController(IBaseService<DemonstrativoEvento, GetDemonstrativoEventoDTO> service)
          : base(service)
        {
        }
        /// <summary>
        /// The single trabalhadorId is written into both FuncionarioId and SocioId, so the filter
        /// carries the same number for both fields.
        /// </summary>
        private GetDemonstrativoEventoDTO GetData(int trabalhadorId, int demonstrativoFolhaId, int? page, int? pageSize, string sort, string sortType = "asc")
        {
            var entity = new DemonstrativoEvento()
            {
                DemonstrativoFolhaId = demonstrativoFolhaId,
                FuncionarioId = trabalhadorId,
                SocioId = trabalhadorId
            };

            var result = serviceBase.Get(entity, page, pageSize, sort, sortType);
            return result;
        }

        [HttpGet("[controller]")]
        public IActionResult Get(int trabalhadorId, int demonstrativoFolhaId, int? page, int? pageSize, string sort = "", string sortType = "asc")
        {
            var result = GetData(trabalhadorId, demonstrativoFolhaId, page, pageSize, sortType, sort);

            return this.Ok(result);
        }

        /// <summary>
        /// Page 0 with size 99999999 puts every matching line into the report. The PDF bytes are
        /// returned with the download name holerite.pdf and content type application/pdf.
        /// </summary>
        [HttpGet("[controller]/Report")]
        public IActionResult Report(int trabalhadorId, int demonstrativoFolhaId, string sort = "", string sortType = "asc")
        {
            var result = GetData(trabalhadorId, demonstrativoFolhaId, 0, 99999999, sortType, sort);

            var stream = serviceBase.Report(result);

            return File(stream.ToArray(), "application/pdf", "holerite.pdf");
        }
    }
}

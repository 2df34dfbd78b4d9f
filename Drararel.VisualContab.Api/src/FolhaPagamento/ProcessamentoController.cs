/*
 * Exposes payroll processing at FolhaPagamento/Processamento for authorized clients. A GET answers
 * with a fixed string and never calls the service. A POST passes the input DTO to the processing
 * service and checks the success flag in the result's Resultado tuple. On failure it copies the
 * service's collected errors into ModelState and returns the framework's invalid-model response.
 */
using Drararel.VisualContab.Services.FolhaPagamento.Processamento;
using Drararel.VisualContab.Services.FolhaPagamento.Processamento.DTO;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;

namespace Drararel.VisualContab.Api.Controllers.FolhaPagamento
{
    [ApiController]
    [Route("FolhaPagamento")]
    [Authorize]
    public class ProcessamentoController : Controller
    {
        private readonly IProcessamentoFolhaService service;

        public ProcessamentoController(IProcessamentoFolhaService service)
        {
            this.service = service;
        }

        [HttpGet("[controller]")]
        public IActionResult Index()
        {
            // The response is 200 with the plain string "ok", and no processing is involved.
            return Ok("ok");
        }

        [HttpPost("[controller]")]
        public virtual IActionResult Processar(ProcessamentoFolhaInputDTO objeto, [FromServices] IOptions<ApiBehaviorOptions> apiBehaviorOptions)
        {
            var result = service.Processar(objeto);
            // Resultado.Item1 is the success flag. On success the whole result object is returned
            // with 200.
            if (!result.Resultado.Item1)
            {
                var errors = service.GetErrors();
                var keys = errors.ModelState.Keys.ToList();
                var values = errors.ModelState.Values.ToList();
                int count = 0;
                // Each value is paired with the key at the same index, and only the first error
                // message for each key is kept.
                foreach (var value in values)
                {
                    string key = keys[count];
                    ModelState.AddModelError(key, value.Errors.FirstOrDefault().ErrorMessage);
                    count++;
                }
                return apiBehaviorOptions.Value.InvalidModelStateResponseFactory(this.ControllerContext);
            }
            return Ok(result);
        }
    }
}

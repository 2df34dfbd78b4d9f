/*
 * Gives authorized clients CRUD endpoints for toxicology exam records at
 * FolhaPagamento/ExameToxicologico, delegating every operation to the injected exam service.
 * Create and Edit share one error path. When the service reports failure, the controller reads the
 * service's collected errors, copies them into its own ModelState, and returns the framework's
 * standard invalid-model response. Id-based actions take the id from the query string, because
 * their routes have no id segment.
 */
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.Services.FolhaPagamento;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;

namespace Drararel.VisualContab.Api.Controllers.FolhaPagamento
{
    [ApiController]
    [Route("FolhaPagamento/[controller]")]
    [Authorize]
    public class ExameToxicologicoController : Controller
    {
        private readonly IExameToxicologicoService exameToxicologicoService;

        public ExameToxicologicoController(IExameToxicologicoService exameToxicologicoService)
        {
            this.exameToxicologicoService = exameToxicologicoService;
        }

        [HttpGet]
        public IActionResult Get(int? empresaId, int? trabalhadorId, string? dataExame, bool? incluiDemitido, int? page, int? pageSize, string? sort, string sortType = "asc")
        {
            // Convert.ToDateTime turns a missing dataExame into DateTime.MinValue, while text it
            // cannot parse throws FormatException. incluiDemitido is forwarded still nullable.
            return Ok(exameToxicologicoService.Get(new ExameToxicologicoDTO
            {
                EmpresaId = empresaId ?? -1,
                TrabalhadorId = trabalhadorId ?? -1,
                DataExame = Convert.ToDateTime(dataExame)
            }, incluiDemitido, page, pageSize, sortType, sort));
        }

        [HttpGet("Details")]
        public IActionResult Details(int id)
        {
            return Ok(exameToxicologicoService.GetById(id));
        }

        [HttpPost]
        public IActionResult Create(ExameToxicologico exameToxicologico, [FromServices] IOptions<ApiBehaviorOptions> apiBehaviorOptions)
        {
            var result = exameToxicologicoService.Create(exameToxicologico);
            // Item1 of the returned tuple is the success flag. On success the whole tuple is
            // returned with 200.
            if (!result.Item1)
            {
                var errors = exameToxicologicoService.GetErrors();
                var keys = errors.ModelState.Keys.ToList();
                var values = errors.ModelState.Values.ToList();
                int count = 0;
                // The loop pairs each ModelState value with the key at the same index in the keys
                // list, and takes only the first error message for each key.
                foreach (var value in values)
                {
                    string key = keys[count];
                    ModelState.AddModelError(key, value.Errors.FirstOrDefault().ErrorMessage);
                    count++;
                }
                // This produces the same response shape that automatic model validation uses,
                // which is a 400 with problem details by default.
                return apiBehaviorOptions.Value.InvalidModelStateResponseFactory(this.ControllerContext);
            }
            return Ok(result);
        }


        [HttpPut]
        public IActionResult Edit(ExameToxicologico exameToxicologico, [FromServices] IOptions<ApiBehaviorOptions> apiBehaviorOptions)
        {
            var result = exameToxicologicoService.Update(exameToxicologico);
            if (!result.Item1)
            {
                var errors = exameToxicologicoService.GetErrors();
                var keys = errors.ModelState.Keys.ToList();
                var values = errors.ModelState.Values.ToList();
                int count = 0;
                foreach (var value in values)
                {
                    string key = keys[count];
                    ModelState.AddModelError(key, value.Errors.FirstOrDefault().ErrorMessage);
                    count++;
                }
                return apiBehaviorOptions.Value.InvalidModelStateResponseFactory(this.ControllerContext);
            }
            // On success the response is 202 with true and the entity as submitted, not the tuple
            // returned by the service.
            return Accepted(Tuple.Create(true, exameToxicologico));
        }

        [HttpDelete]
        public IActionResult Delete(int id)
        {
            // The service's outcome is not inspected, so the response is 202 with an empty body
            // unless Delete throws.
            exameToxicologicoService.Delete(id);
            return Accepted();
        }
    }
}

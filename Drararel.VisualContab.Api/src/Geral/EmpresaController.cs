/*
 * Handles companies under the Empresa route for authorized users: search, details, create, edit
 * and delete, each a single call into IEmpresaService. Create and Edit share one failure path.
 * When the first tuple item is false, the service's validation errors are copied into this
 * controller's ModelState, and the configured InvalidModelStateResponseFactory builds the
 * response, so failures look like automatic model-validation errors.
 */
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.Services.Geral;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;

namespace Drararel.VisualContab.Api.Controllers.Geral
{
    [ApiController]
    [Authorize]
    [Route("[controller]")]
    public class EmpresaController : Controller
    {
        private readonly IEmpresaService empresaService;

        public EmpresaController(IEmpresaService empresaService)
        {
            this.empresaService = empresaService;
        }

        [HttpGet]
        public IActionResult Get(string nome, string cnpj, int? page, int? pageSize, string sort, string sortType = "asc")
        {
            // EmpresaId is fixed at 0 here, and nome and cnpj go through unchanged, possibly as
            // null.
            var empresa = new Empresa() { EmpresaId = 0, Nome = nome, Cnpj = cnpj };
            var result = this.empresaService.Get(empresa, page, pageSize, sortType, sort);

            return this.Ok(result);
        }

        [HttpGet("Details")]
        public IActionResult Details(int id)
        {
            var result = this.empresaService.GetById(id);
            return this.Ok(result);
        }

        [HttpPost]
        public IActionResult Create(Empresa empresa, [FromServices] IOptions<ApiBehaviorOptions> apiBehaviorOptions)
        {
            var result = this.empresaService.Create(empresa);
            if (!result.Item1)
            {
                // Keys and values are paired by index, which relies on Keys and Values listing the
                // entries in the same order. Only the first error message of each entry is copied.
                var validationResult = this.empresaService.GetErrors();
                var lstKeys = validationResult.ModelState.Keys.ToList();
                var lstValues = validationResult.ModelState.Values.ToList();
                var i = 0;
                foreach (var modelStateEntry in lstValues)
                {
                    var key = lstKeys[i];
                    this.ModelState.AddModelError(key, modelStateEntry.Errors.FirstOrDefault().ErrorMessage);
                    i++;
                }

                // The factory from ApiBehaviorOptions gives the same response shape that
                // ApiController classes produce for invalid models.
                return apiBehaviorOptions.Value.InvalidModelStateResponseFactory(this.ControllerContext);
            }

            return this.Ok(result);
        }

        [HttpPut]
        public IActionResult Edit(Empresa empresa, [FromServices] IOptions<ApiBehaviorOptions> apiBehaviorOptions)
        {
            // Success returns 202 Accepted with the service result, while Create answers 200 OK.
            var result = this.empresaService.Update(empresa);

            if (!result.Item1)
            {
                var validationResult = this.empresaService.GetErrors();
                var lstKeys = validationResult.ModelState.Keys.ToList();
                var lstValues = validationResult.ModelState.Values.ToList();
                var i = 0;
                foreach (var modelStateEntry in lstValues)
                {
                    var key = lstKeys[i];
                    this.ModelState.AddModelError(key, modelStateEntry.Errors.FirstOrDefault().ErrorMessage);
                    i++;
                }

                return apiBehaviorOptions.Value.InvalidModelStateResponseFactory(this.ControllerContext);
            }

            return this.Accepted(result);
        }
        [HttpDelete]
        public IActionResult Delete(int id)
        {
            // Answers 202 Accepted without checking any outcome of Remove.
            this.empresaService.Remove(id);
            return Accepted();
        }

    }
}

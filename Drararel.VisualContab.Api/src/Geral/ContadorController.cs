/*
 * Serves Contador records over HTTP, with each action handing off to IContadorService. Create and
 * Update return a tuple whose first item flags success. On failure the controller reads the
 * service's validation dictionary, copies the first error for each key into its own ModelState,
 * and lets the configured invalid-model-state factory build the response. Validation failures from
 * the service therefore look like the framework's automatic model-validation errors. The query
 * action turns missing filter values into 0 or empty strings before calling the service.
 */
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.Service.Validate;
using Drararel.VisualContab.Services.Geral;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using System.Linq;

namespace Drararel.VisualContab.Api.Controllers.Geral
{
    [ApiController]
    [Route("[controller]")]
    [EnableCors("AllowAllOrigins")]
    [Authorize]
    public class ContadorController : Controller
    {
        private readonly IContadorService contadorService;
        public ContadorController(IContadorService contadorService)
        {
            this.contadorService = contadorService;
        }

        [HttpGet]
        public IActionResult Get(int? codigo, string nome, string cpf, int? page, int? pageSize, string sort, string sortType = "asc")
        {
            // Null filters are replaced before the call; for example, codigo=null and nome=null
            // give ContadorId 0 and Nome "", so none of these three fields reaches the service as
            // null.
            var result = contadorService.Get(new Contador { ContadorId = codigo ?? 0, Nome = nome ?? "", CPF = cpf ?? "" }, page, pageSize, sortType, sort);
            return Ok(result);
        }

        [HttpGet("Details")]
        public IActionResult Details(int id)
        {
            var result = contadorService.GetById(id);
            return Ok(result);
        }

        [HttpPost]
        public IActionResult Create(Contador contador, [FromServices] IOptions<ApiBehaviorOptions> apiBehaviorOptions)
        {
            var retorno = contadorService.Create(contador);
            if (retorno.Item1 == false)
            {
                // The errors are read only after Create reports failure, and the dictionary's
                // ModelState supplies the keys and entries copied below.
                IValidationDictionary erros = contadorService.GetErrors();

                List<string> chaves = erros.ModelState.Keys.ToList();
                List<Microsoft.AspNetCore.Mvc.ModelBinding.ModelStateEntry> valores = erros.ModelState.Values.ToList();
                // Keys and Values are listed from the same dictionary, so the counter pairs each
                // entry with its key by position, and only the first message of each entry is
                // kept.
                int count = 0;
                foreach (var item in valores)
                {
                    var chave = chaves[count];
                    ModelState.AddModelError(chave, item.Errors.FirstOrDefault().ErrorMessage);
                    count++;
                }

                // The factory from ApiBehaviorOptions turns the ModelState filled above into the
                // response, which by default is a 400 with a validation problem-details body.
                return apiBehaviorOptions.Value.InvalidModelStateResponseFactory(ControllerContext);
            }
            // On success the whole tuple from Create is serialized, not just the Contador.
            return Ok(retorno);
        }

        [HttpPut]
        public IActionResult Edit(Contador contador, [FromServices] IOptions<ApiBehaviorOptions> apiBehaviorOptions)
        {
            var r = contadorService.Update(contador);
            if (r.Item1 == false)
            {
                IValidationDictionary erros = contadorService.GetErrors();

                List<string> chaves = erros.ModelState.Keys.ToList();
                List<Microsoft.AspNetCore.Mvc.ModelBinding.ModelStateEntry> valores = erros.ModelState.Values.ToList();
                int count = 0;
                foreach (var item in valores)
                {
                    var chave = chaves[count];
                    ModelState.AddModelError(chave, item.Errors.FirstOrDefault().ErrorMessage);
                    count++;
                }

                return apiBehaviorOptions.Value.InvalidModelStateResponseFactory(ControllerContext);
            }
            // Success answers 202 with a new tuple built from the bound contador, not the value
            // the service returned.
            return Accepted(new Tuple<bool, Contador>(true, contador));
        }

        [HttpDelete]
        public IActionResult Delete(int id)
        {
            // Delete answers 202 whatever the service did, unless it throws.
            contadorService.Delete(id);
            return Accepted();
        }
    }
}

/*
 * Reads and updates the single office record for authorized users. Get returns 404 when the
 * service returns null. Edit rejects an EscritorioId of 0 with 400 before calling Update;
 * otherwise it answers 202 Accepted with no body.
 */
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.Services.Geral;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;

namespace Drararel.VisualContab.Api.Controllers.Geral
{
    [Authorize]
    [ApiController]
    [Route("[controller]")]
    public class EscritorioController : Controller
    {
        private readonly IEscritorioService escritorioService;
        public EscritorioController(IEscritorioService escritorioService)
        {
            this.escritorioService = escritorioService;
        }

        /// <summary>
        /// Name = "Get" names this route so it can be used for URL generation.
        /// </summary>
        [HttpGet(Name = "Get")]
        public IActionResult Get()
        {
            var result = this.escritorioService.GetEscritorio();
            if (result != null)
            {
                return this.Ok(result);
            }

            return NotFound();
        }


        [HttpPut]
        public IActionResult Edit(Escritorio escritorio)
        {
            // The check happens before any service call, so an id of 0 never reaches Update.
            if (escritorio.EscritorioId == 0)
            {
                return this.BadRequest();
            }

            this.escritorioService.Update(escritorio);

            return this.Accepted();
        }
    }
}

/*
 * Looks up municipalities for authorized users by postal code, as a full list, or by state. Each
 * action is a single call into IMunicipioService.
 */
using Drararel.Framework.Core.Utils;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.Services.Geral;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Mvc;

namespace Drararel.VisualContab.Api.Controllers.Geral
{
    [ApiController]
    [Route("[controller]")]
    [EnableCors("AllowAllOrigins")]
    [Authorize]
    public class MunicipioController : Controller
    {
        private IMunicipioService municipioService;

        public MunicipioController(IMunicipioService municipioService)
        {
            this.municipioService = municipioService;
        }

        [HttpGet("GetMunicipioCep")]
        public RetornoCep GetMunicipioCep(string cep)
        {
            // The cep passes through StringUtils.SomenteNumeros before ConsultarCep. The
            // RetornoCep is returned directly as the response body rather than wrapped in an
            // IActionResult.
            return this.municipioService.ConsultarCep(StringUtils.SomenteNumeros(cep));
        }

        [HttpGet]
        public IActionResult Get()
        {
            // An empty Municipio is passed as the filter.
            var result = this.municipioService.GetListMunicipio(new Municipio());

            return this.Ok(result);
        }

        [HttpGet("GetMunicipioByUf")]
        public IActionResult GetByUf(string uf)
        {
            // uf is passed as received, with no trimming or case change.
            var result = this.municipioService.GetListMunicipioByUf(uf);

            return this.Ok(result);

        }
    }
}

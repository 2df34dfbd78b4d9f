/*
 * Exposes a filtered, paged query of FAPI records at FolhaPagamento/FAPI. It builds a FAPI filter
 * and passes it to the inherited shared service.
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
    public class FAPIController : BaseController<FAPI, IBaseService<FAPI, GetFAPIDTO>, GetFAPIDTO>
    {
        public FAPIController(IBaseService<FAPI, GetFAPIDTO> fAPIService) : base(fAPIService)
        {
        }

        [HttpGet("[controller]")]
        public IActionResult Get(string nome, string cnpj, int? natureza, int? page, int? pageSize, string sort, string sortType = "asc")
        {
            // A missing name or CNPJ becomes an empty string, and a missing natureza becomes -1.
            return Ok(serviceBase.Get(new FAPI
            {
                Nome = nome ?? "",
                CNPJ = cnpj ?? "",
                Natureza = natureza ?? -1
            }, page, pageSize, sortType, sort, false));
        }
    }
}

/*
 * Exposes a filtered, paged query of Tomador records at FolhaPagamento/Tomador through the
 * inherited shared service.
 */
using Drararel.VisualContab.Api.Controllers.Base;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.Services.Base;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;
using Microsoft.AspNetCore.Mvc;

namespace Drararel.VisualContab.Api.Controllers.FolhaPagamento
{
    [ApiController]
    [Route("FolhaPagamento")]

    public class TomadorController : BaseController<Tomador, IBaseService<Tomador, GetTomadorResponseDTO>, GetTomadorResponseDTO>
    {
        public TomadorController(IBaseService<Tomador, GetTomadorResponseDTO> tomadorService) : base(tomadorService)
        {

        }

        [HttpGet("[controller]")]
        public IActionResult Get(int? codigo, string nome, string cnpj, int? page, int? pageSize, string sort, string sortType = "asc")
        {
            // codigo maps to TomadorId, falling back to -1. A missing name or CNPJ becomes an
            // empty string.
            return Ok(serviceBase.Get(new Tomador() { TomadorId = codigo ?? -1, Nome = nome ?? "", Cnpj = cnpj ?? "" }, page, pageSize, sortType, sort, false));
        }

    }
}

/*
 * Serves read endpoints for Feriado records under FolhaPagamento/Feriado through the inherited
 * base controller. Queries build a Feriado filter for the shared service's Get, while id lookup
 * and new-id generation call the injected service directly.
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
    [EnableCors(policyName: "AllowAllOrigins")]
    public class FeriadoController : BaseController<Feriado, IBaseService<Feriado, GetFeriadoDTO>, GetFeriadoDTO>
    {
        private IBaseService<Feriado, GetFeriadoDTO> service;
        public FeriadoController(IBaseService<Feriado, GetFeriadoDTO> service) : base(service)
        {
            this.service = service;
        }

        /// <summary>
        /// Page 0 with size 999999 requests one large page, and only the Items list is returned.
        /// </summary>
        [HttpGet("[controller]/GetAll")]
        public IActionResult GetAll()
        {
            return Ok(serviceBase.Get(new Feriado(), 0, 999999, "asc", "", false).Items);
        }

        [HttpGet("[controller]")]
        public IActionResult Get(int? feriadoId, string descricao, int? tipo, string uf, int? municipioId, int? page, int? pageSize, string sort, string sortType = "asc")
        {
            // Only FeriadoId and Descricao get defaults, -1 and an empty string. Tipo, Uf and
            // MunicipioId stay null when they are missing from the query.
            return Ok(serviceBase.Get(new Feriado
            {
                FeriadoId = feriadoId ?? -1,
                Descricao = descricao ?? "",
                Tipo = tipo,
                Uf = uf,
                MunicipioId = municipioId
            }, page, pageSize, sortType, sort, false));
        }

        [HttpGet("[controller]/{id}")]
        public IActionResult GetById(int id)
        {
            return Ok(service.GetById(id));
        }

        /// <summary>
        /// Routing prefers the literal NewId segment over {id}, so this action wins for
        /// FolhaPagamento/Feriado/NewId.
        /// </summary>
        [HttpGet("[controller]/NewId")]
        public IActionResult NewId()
        {
            return Ok(service.NewId());
        }
    }
}

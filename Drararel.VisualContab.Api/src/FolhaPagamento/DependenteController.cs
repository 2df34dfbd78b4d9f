/*
 * Lists a worker's dependents as a paged result. It builds a Dependente filter from the query and
 * passes it to serviceBase.Get, together with the paging and sort values and the incluiDemitidos
 * flag.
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
    public class DependenteController : BaseController<Dependente, IBaseService<Dependente, GetDependenteDTO>, GetDependenteDTO>
    {
        private IBaseService<Dependente, GetDependenteDTO> service;

        public DependenteController(IBaseService<Dependente, GetDependenteDTO> service)
            : base(service)
        {
        }

        [HttpGet("[controller]")]
        public IActionResult Get(int? trabalhadorId, string nome, int? page, int? pageSize, string sort, string sortType = "asc", bool incluiDemitidos = false)
        {
            // A null trabalhadorId becomes -1 and a null nome becomes an empty string.
            var dependente = new Dependente()
            {
                TrabalhadorId = trabalhadorId ?? -1,
                Nome = nome ?? ""
            };

            // incluiDemitidos is false when the query omits it, and it is the only argument beyond
            // the usual paging and sort values.
            var result = serviceBase.Get(dependente, page, pageSize, sortType, sort, incluiDemitidos);
            return this.Ok(result);
        }
    }
}

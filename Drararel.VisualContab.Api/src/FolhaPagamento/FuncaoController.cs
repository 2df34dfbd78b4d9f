/*
 * Exposes a filtered, paged query of Funcao records at FolhaPagamento/Funcao through the inherited
 * shared service.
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
    public class FuncaoController : BaseController<Funcao, IBaseService<Funcao, GetFuncaoDTO>, GetFuncaoDTO>
    {
        public FuncaoController(IBaseService<Funcao, GetFuncaoDTO> service) : base(service)
        {
        }

        [HttpGet("[controller]")]
        public IActionResult Get(int? funcaoId, string descricao, int? page, int? pageSize, string sort, string sortType = "asc")
        {
            // A missing funcaoId becomes -1 and a missing description becomes an empty string
            // before the filter reaches the service.
            return Ok(serviceBase.Get(new Funcao
            {
                FuncaoId = funcaoId ?? -1,
                Descricao = descricao ?? "",
            }, page, pageSize, sortType, sort, false));
        }
    }
}

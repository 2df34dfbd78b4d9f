/*
 * Lists payroll statements filtered by code, description and company. It builds a
 * DemonstrativoFolha filter entity, passes it with the paging arguments to serviceBase.Get and
 * returns the result unchanged.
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
    public class DemonstrativoFolhaController : BaseController<DemonstrativoFolha, IBaseService<DemonstrativoFolha, GetDemonstrativoFolhaDTO>, GetDemonstrativoFolhaDTO>
    {
        public DemonstrativoFolhaController(IBaseService<DemonstrativoFolha, GetDemonstrativoFolhaDTO> service)
            : base(service)
        {
        }

        [HttpGet("[controller]")]
        public IActionResult Get(int? codigo, string descricao, int? empresaId, int? page, int? pageSize, string sort, string sortType = "asc")
        {
            // A null codigo and a null empresaId both become -1. Descricao is passed unchanged and
            // may be null, whereas most controllers here turn it into an empty string.
            var demonstrativo = new DemonstrativoFolha()
            {
                DemonstrativoFolhaId = codigo ?? -1,
                Descricao = descricao,
                EmpresaId = empresaId ?? -1
            };

            var result = serviceBase.Get(demonstrativo, page, pageSize, sortType, sort);
            return this.Ok(result);
        }
    }
}

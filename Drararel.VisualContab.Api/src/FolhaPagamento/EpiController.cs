/*
 * Lists EPI records filtered by id and description. It builds an EPI filter entity and returns the
 * paged result from serviceBase.Get.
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
    public class EpiController : BaseController<EPI, IBaseService<EPI, GetEpiDTO>, GetEpiDTO>
    {
        public EpiController(IBaseService<EPI, GetEpiDTO> service)
            : base(service)
        {
        }

        [HttpGet("[controller]")]
        public IActionResult Get(int? epiId, string descricao, int? page, int? pageSize, string sort, string sortType = "asc")
        {
            // A null epiId becomes -1 and a null descricao becomes an empty string.
            var epi = new EPI()
            {
                EpiId = epiId ?? -1,
                Descricao = descricao ?? ""
            };

            var result = serviceBase.Get(epi, page, pageSize, sortType, sort);

            return this.Ok(result);
        }
    }
}

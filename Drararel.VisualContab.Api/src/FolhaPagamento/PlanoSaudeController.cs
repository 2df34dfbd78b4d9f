/*
 * Exposes a filtered, paged query of PlanoSaude records at FolhaPagamento/PlanoSaude, passing a
 * PlanoSaude filter to the inherited shared service.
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
    public class PlanoSaudeController : BaseController<PlanoSaude, IBaseService<PlanoSaude, GetPlanoSaudeDTO>, GetPlanoSaudeDTO>
    {
        public PlanoSaudeController(IBaseService<PlanoSaude, GetPlanoSaudeDTO> service) : base(service)
        {
        }

        [HttpGet("[controller]")]
        public IActionResult Get(string nome, string cnpj, string registroans, int? page, int? pageSize, string sort, string sortType = "asc")
        {
            // Name, CNPJ and ANS registration each become an empty string when missing. Model
            // binding ignores case, so registroANS in the query also fills registroans.
            return Ok(serviceBase.Get(new PlanoSaude
            {
                Nome = nome ?? "",
                CNPJ = cnpj ?? "",
                RegistroANS = registroans ?? ""
            }, page, pageSize, sortType, sort, false));
        }
    }
}

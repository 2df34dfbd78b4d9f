/*
 * Serves CBO records as read-only queries under the FolhaPagamento route, and all data access goes
 * through serviceBase. GetAll returns only the items of one very large page, while Get builds a
 * CBO filter entity from the query string and returns the full paged result.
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
    public class CBOController : BaseController<CBO, IBaseService<CBO, GetCboDTO>, GetCboDTO>
    {
        private IBaseService<CBO, GetCboDTO> service;

        public CBOController(IBaseService<CBO, GetCboDTO> service)
            : base(service)
        {
        }

        /// <summary>
        /// Hides the inherited GetAll. It asks for page 0 with size 999999 so one call covers every
        /// row, sorted "asc" with an empty sort field.
        /// </summary>
        [HttpGet("[controller]/GetAll")]
        public new IActionResult GetAll()
        {
            var result = serviceBase.Get(new CBO(), 0, 999999, "asc", "");
            return Ok(result.Items);
        }

        [HttpGet("[controller]")]
        public IActionResult Get(int? cboId, string descricao, int? descontinuada, int? page, int? pageSize, string sort, string sortType = "asc")
        {
            // A null id becomes -1 and a null description becomes an empty string, while
            // Descontinuada keeps its null.
            var cbo = new CBO()
            {
                CBOId = cboId ?? -1,
                Descricao = descricao ?? "",
                Descontinuada = descontinuada
            };

            var result = serviceBase.Get(cbo, page, pageSize, sortType, sort);

            return this.Ok(result);
        }
    }
}

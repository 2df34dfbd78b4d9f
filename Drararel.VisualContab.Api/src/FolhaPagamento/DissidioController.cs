/*
 * Lists dissidio records filtered by type, description and date. It hands a Dissidio filter entity
 * and the paging arguments to serviceBase.Get and returns the paged result.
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
    public class DissidioController : BaseController<Dissidio, IBaseService<Dissidio, GetDissidioDTO>, GetDissidioDTO>
    {
        public DissidioController(IBaseService<Dissidio, GetDissidioDTO> dissidioService)
    : base(dissidioService)
        {
        }

        [HttpGet("[controller]")]
        public IActionResult Get(string tipo, string descricao, DateTime? dataDissidio, int? page, int? pageSize, string sort, string sortType = "asc")
        {
            // Both text filters default to empty strings, but DataDissidio keeps its null when no
            // date is given. This filter has no id field.
            var dissidio = new Dissidio()
            {
                Tipo = tipo ?? "",
                Descricao = descricao ?? "",
                DataDissidio = dataDissidio
            };

            var result = serviceBase.Get(dissidio, page, pageSize, sortType, sort);

            return this.Ok(result);
        }
    }
}

/*
 * Authenticated CRUD endpoints for UnidadeMedida records, which are keyed by a string id, each
 * delegating to the injected IUnidadeMedidaService. The list action builds a filter entity from
 * query values, asks the service for one page and copies its TotalCount into an x-total-count
 * header. Create returns the entity the service hands back, while edit and delete return 202
 * Accepted with no body.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

using Drararel.VisualContab.Services.EscritaFiscal;
using Drararel.VisualContab.DomainModel.EscritaFiscal;


namespace Drararel.VisualContab.Api.Controllers.EscritaFiscal;

[ApiController]
[Route("[controller]")]
[Authorize]
public class UnidadeMedidaController : Controller
{
    private readonly IUnidadeMedidaService unidadeMedidaService;

    public UnidadeMedidaController(IUnidadeMedidaService unidadeMedidaService)
    {
        this.unidadeMedidaService = unidadeMedidaService;
    }

    [HttpGet]
    public Services.EscritaFiscal.DTO.GetUnidadeMedidaResponseDTO Get(string unidadeMedidaId, string descricao, int? page, int? pageSize, string sort, string sortType = "asc")
    {
        // The string id is passed through as given, so an absent query value stays null in the
        // filter.
        var entity = new UnidadeMedida
        {
            UnidadeMedidaId = unidadeMedidaId, 
            Descricao = descricao
        };

        var list = unidadeMedidaService.Get(entity, page, pageSize, sortType, sort);
        Response.Headers.Add("x-total-count", list.TotalCount.ToString());
        return list;
    }

    [HttpGet("GetById")]
    public UnidadeMedida GetById(string id) => unidadeMedidaService.GetById(id);

    [HttpPost("Create")]
    public IActionResult Create(UnidadeMedida unidadeMedida)
    {
        unidadeMedida = unidadeMedidaService.Create(unidadeMedida);
        return Accepted(unidadeMedida);
    }

    [HttpPut]
    public IActionResult Edit(UnidadeMedida unidadeMedida)
    {
        // A null or empty id counts as missing and yields 400 without calling Update.
        if (string.IsNullOrEmpty(unidadeMedida.UnidadeMedidaId))
            return BadRequest();

        unidadeMedidaService.Update(unidadeMedida);
        return Accepted();
    }

    [HttpDelete]
    public IActionResult Delete(string id)
    {
        unidadeMedidaService.Remove(id);
        return Accepted();
    }
}

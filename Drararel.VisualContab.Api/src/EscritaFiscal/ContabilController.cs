/*
 * Authenticated CRUD endpoints for Contabil records, each forwarding to the injected
 * IContabilService. The list action builds a filter entity from query values, asks the service for
 * one page and copies its TotalCount into an x-total-count response header so clients can page.
 * Create, edit and delete answer 202 Accepted, and edit refuses a zero id.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

using Drararel.VisualContab.Services.EscritaFiscal;
using Drararel.VisualContab.DomainModel.EscritaFiscal;

namespace Drararel.VisualContab.Api.Controllers.EscritaFiscal;

[ApiController]
[Route("[controller]")]
[Authorize]
public class ContabilController : Controller
{
    private readonly IContabilService contabilService;

    public ContabilController(IContabilService contabilService)
    {
        this.contabilService = contabilService;
    }

    [HttpGet]
    public Services.EscritaFiscal.DTO.GetContabilResponseDTO Get(int? contabilId, string descricao, int? page, int? pageSize, string sort, string sortType = "asc")
    {
        // A missing contabilId becomes 0, so the filter entity always holds a number rather than
        // null.
        var entity = new Contabil
        {
            ContabilId = contabilId ?? 0, 
            Descricao = descricao
        };

        var list = contabilService.Get(entity, page, pageSize, sortType, sort);
        Response.Headers.Add("x-total-count", list.TotalCount.ToString());
        return list;
    }

    [HttpGet("GetById")]
    public Contabil GetById(int id) => contabilService.GetById(id);

    [HttpPost("Create")]
    public IActionResult Create(Contabil contabil)
    {
        contabil = contabilService.Create(contabil);
        return Accepted(contabil);
    }

    [HttpPut]
    public IActionResult Edit(Contabil contabil)
    {
        // Zero is taken as an unset key, so the request gets 400 before the service is called.
        if (contabil.ContabilId == 0)
            return BadRequest();

        contabilService.Update(contabil);
        return Accepted();
    }

    [HttpDelete]
    public IActionResult Delete(int id)
    {
        contabilService.Remove(id);
        return Accepted();
    }
}

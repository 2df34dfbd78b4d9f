/*
 * Authenticated list, create, edit and delete endpoints for Financeiro records, filtered by a
 * TipoFinanceiro. The constructor builds a FinanceiroService from this controller's ModelState
 * plus the injected mapper, unit of work and sort helper. GET assembles a FinanceiroDTO filter and
 * returns one page with an x-total-count header. Create reports service validation failures
 * through the standard invalid-model response, while Edit and Delete simply forward to the
 * service.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.Extensions.Options;

using AutoMapper;

using Drararel.Framework.Core.Helpers.Sort;

using Drararel.VisualContab.Domain.Financeiro.Enums;
using Drararel.VisualContab.Domain.Financeiro;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Services.Financeiro;
using Drararel.VisualContab.Services.Financeiro.DTO;
using Drararel.VisualContab.Service.Validate;

namespace Drararel.VisualContab.Api.Controllers.Financeiro;

[ApiController]
[Route("[controller]")]
[Authorize]
public class FinanceiroController : Controller
{
    private readonly IFinanceiroService financeiroService;

    public FinanceiroController(IMapper mapper,
        IUnitOfWork unitOfWork,
        ISortHelper<Domain.Financeiro.Financeiro> financeiroSortHelper)
    {
        financeiroService = new FinanceiroService(mapper, new ModelStateWrapper(ModelState), unitOfWork, financeiroSortHelper);
    }

    [HttpGet]
    public GetFinanceiroListResponseDTO Get(FinanceiroEnum.TipoFinanceiro tipo, int? page, int? pageSize, string sort, string sortType = "asc", string? documento = null, int? empresa = null, int? clienteFornecedor = null)
    {
        // Tipo holds the enum's underlying value converted to a char and wrapped in a
        // one-character string, kept beside the enum itself. For example, a member whose value is
        // 80 gives "P". Convert.ToChar throws if the value falls outside the char range.
        var entity = new FinanceiroDTO
        {
            EmpresaId = empresa,
            ClienteFornecedorId = clienteFornecedor, 
            Documento = documento,
            Tipo = Convert.ToChar(tipo).ToString(),
            TipoEnum = tipo
        };

        var result = financeiroService.Get(entity, page, pageSize, sortType, sort);
        Response.Headers.Add("x-total-count", result.TotalCount.ToString());
        return result;
    }

    [HttpPost("Create")]
    public IActionResult Create(CreateFinanceiroRequestDTO financeiro, [FromServices] IOptions<ApiBehaviorOptions> apiBehaviorOptions)
    {
        var sucesso = financeiroService.Create(financeiro);

        if (!sucesso)
        {
            var errors = financeiroService.GetErrors();
            // Errors are matched by index between the Keys and Values lists, and the first message
            // for each key is taken.
            var keys = errors.ModelState.Keys.ToList();
            var values = errors.ModelState.Values.ToList();
            int i = 0;
            foreach (var item in values)
            {
                string key = keys[i];
                ModelState.AddModelError(key, item.Errors.FirstOrDefault()!.ErrorMessage);
                i++;
            }

            return apiBehaviorOptions.Value.InvalidModelStateResponseFactory(ControllerContext);
        }
        return Ok();
    }

    [HttpPut]
    public IActionResult Edit(FinanceiroDTO financeiro)
    {
        // Id 0 is taken as missing and answered with 400. Update's result is not read, so the
        // reply is 202 once the call returns.
        if (financeiro.FinanceiroId == 0)
            return BadRequest();

        financeiroService.Update(financeiro);
        return Accepted();
    }

    [HttpDelete]
    public IActionResult Delete(int id)
    {
        financeiroService.Remove(id);
        return Accepted();
    }
}

/*
 * Handles authenticated requests for FinanceiroBaixa entries under /Financeiro/FinanceiroBaixa.
 * The constructor builds its own FinanceiroBaixaService around a ModelStateWrapper of this
 * controller's ModelState. AutoMapper turns the request DTOs into the domain entity. When Create
 * or Update returns false, the service's collected errors are copied into ModelState and the
 * framework's standard invalid-model response is returned. Otherwise Create answers 200 and Update
 * answers 202.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.Extensions.Options;

using Drararel.VisualContab.Domain.Financeiro;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Services.Financeiro;
using Drararel.VisualContab.Services.Financeiro.DTO.Baixa;
using Drararel.VisualContab.Service.Validate;
using Drararel.VisualContab.Services.Comum;

namespace Drararel.VisualContab.Api.Controllers.Financeiro;

[ApiController]
[Route("/Financeiro/[controller]")]
[Authorize]
public class FinanceiroBaixaController : Controller
{
    private readonly IFinanceiroBaixaService financeiroBaixaService;
    private readonly IMapper mapper;

    public FinanceiroBaixaController(IUnitOfWork unitOfWork, ILookupService lookupService, IMapper mapper)
    {
        // The service is built for each controller instance around this request's ModelState, so
        // any validation errors it records are tied to the current request.
        financeiroBaixaService = new FinanceiroBaixaService(unitOfWork, lookupService, new ModelStateWrapper(ModelState));
        this.mapper = mapper;
    }

    [HttpGet]
    public List<FinanceiroBaixa> Get(int financeiroId) => financeiroBaixaService.GetBaixasByFinanceiroId(financeiroId);

    [HttpPost("Create")]
    public IActionResult Create(CreateFinanceiroBaixaDTO createFinanceiroBaixa, [FromServices] IOptions<ApiBehaviorOptions> apiBehaviorOptions)
    {
        var financeiroBaixa = mapper.Map<FinanceiroBaixa>(createFinanceiroBaixa);

        if (!financeiroBaixaService.Create(financeiroBaixa))
        {
            // Keys and values are read as two lists and paired by the index i, and only the first
            // error message of each entry is copied.
            var errors = financeiroBaixaService.GetErrors();
            var keys = errors.ModelState.Keys.ToList();
            var values = errors.ModelState.Values.ToList();
            int i = 0;
            foreach (var item in values)
            {
                string key = keys[i];
                ModelState.AddModelError(key, item.Errors.FirstOrDefault()!.ErrorMessage);
                i++;
            }

            // Uses the configured InvalidModelStateResponseFactory so the error body matches
            // automatic model-validation failures, which by default is a 400 validation problem
            // response.
            return apiBehaviorOptions.Value.InvalidModelStateResponseFactory(ControllerContext);
        }
        return Ok();
    }

    [HttpPut]
    public IActionResult Edit(UpdateFinanceiroBaixaDTO updateFinanceiroBaixa, [FromServices] IOptions<ApiBehaviorOptions> apiBehaviorOptions)
    {
        var financeiroBaixa = mapper.Map<FinanceiroBaixa>(updateFinanceiroBaixa);

        if (!financeiroBaixaService.Update(financeiroBaixa))
        {
            var errors = financeiroBaixaService.GetErrors();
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
        return Accepted();
    }

    [HttpDelete]
    public IActionResult Delete(int id)
    {
        financeiroBaixaService.Remove(id);
        return Accepted();
    }
}

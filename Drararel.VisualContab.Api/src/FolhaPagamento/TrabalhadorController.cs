/*
 * Authenticated, CORS-enabled endpoints under FolhaPagamento/Trabalhador for listing, reading,
 * creating, editing and deleting workers, plus storing and reading an image for one worker. Each
 * action forwards to the injected ITrabalhadorService. Create and Update return a tuple whose
 * first item is the success flag. On failure the service's errors are copied into ModelState and
 * the configured invalid-model response is returned, otherwise the whole tuple is sent as the
 * body.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;

using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.Services.FolhaPagamento;

namespace Drararel.VisualContab.Api.Controllers.FolhaPagamento;

[EnableCors]
[ApiController]
[Route("FolhaPagamento/[controller]")]
[Authorize]
public class TrabalhadorController : Controller
{
    private readonly ITrabalhadorService service;

    public TrabalhadorController(ITrabalhadorService service)
    {
        this.service = service;
    }

    [HttpGet]
    public IActionResult Get(int? codigo, string nome, string cpf, int? empresaId, int? page, int? pageSize, string sort, string sortType = "asc")
    {
        // Absent filters become sentinel values: numeric ones become -1 and text ones an empty
        // string, so the filter entity never carries null. For example, ?nome=x gives
        // TrabalhadorIdBanco -1, EmpresaId -1, Nome "x" and CPF "".
        var entity = new Trabalhador
        {
            TrabalhadorIdBanco = codigo ?? -1, 
            EmpresaId = empresaId ?? -1, 
            Nome = nome ?? "",  
            CPF = cpf ?? ""
        };

        return Ok(service.Get(entity, page, pageSize, sortType, sort));
    }

    [HttpGet("Details")]
    public IActionResult Details(int id)
    {
        return Ok(service.GetById(id));
    }

    [HttpPost]
    public IActionResult Create(Trabalhador trabalhador, [FromServices] IOptions<ApiBehaviorOptions> apiBehaviorOptions)
    {
        var result = service.Create(trabalhador);
        // Item1 is the success flag, and the other tuple items still reach the client because the
        // whole result is passed to Ok.
        if (!result.Item1)
        {
            var errors = service.GetErrors();
            // Keys and values are paired by index, and only the first message of each entry is
            // copied.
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
        return Ok(result);
    }

    [HttpPut]
    public IActionResult Edit(Trabalhador trabalhador, [FromServices] IOptions<ApiBehaviorOptions> apiBehaviorOptions)
    {
        var result = service.Update(trabalhador);
        if (!result.Item1)
        {
            var errors = service.GetErrors();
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
        return Accepted(result);
    }

    [HttpDelete]
    public IActionResult Delete(int id)
    {
        service.Delete(id);
        return Accepted();
    }

    [HttpPost("UpdateImage")]
    public IActionResult UpdateImage(int id, IFormFile image)
    {
        // Rejects a missing or zero-length upload with 400 before the service sees it.
        if (image == null || image.Length == 0)
        {
            return BadRequest("Invalid image file.");
        }

        var result = service.UpdateImagem(id, image);
        return Ok(result);
    }

    [HttpGet("GetImage")]
    public IActionResult GetImage(int id)
    {
        return Ok(service.GetImagem(id));
    }
}

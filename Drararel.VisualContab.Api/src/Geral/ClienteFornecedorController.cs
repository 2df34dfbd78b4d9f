/*
 * Exposes CRUD endpoints for ClienteFornecedor records, with each action handing its work to the
 * injected IClienteFornecedorService and only shaping the HTTP response. The list action builds a
 * filter entity from the query values and copies the service's total count into a response header
 * so a client can page through results.
 */
using Drararel.VisualContab.DomainModel.EscritaFiscal;
using Drararel.VisualContab.Services.Geral;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Drararel.VisualContab.Api.Controllers.Geral
{
    [ApiController]
    [Route("[controller]")]
    [Authorize]
    public class ClienteFornecedorController : Controller
    {
        private readonly IClienteFornecedorService clienteFornecedorService;

        public ClienteFornecedorController(IClienteFornecedorService clienteFornecedorService)
        {
            this.clienteFornecedorService = clienteFornecedorService;
        }

        [HttpGet]
        public Services.Geral.DTO.GetClienteFornecedorResponseDTO Get(string? nome, string? cnpj, int? page, int? pageSize, string sort, string sortType = "asc")
        {
            // The filter travels as a ClienteFornecedor with id 0; the service receives sortType
            // before sort, the reverse of this action's parameter order.
            var result = clienteFornecedorService.Get(new ClienteFornecedor { ClienteFornecedorId = 0, Nome = nome, Cnpj = cnpj }, page, pageSize, sortType, sort);
            var p = result;
            // x-total-count carries the full match count next to a single page of items, so a
            // paging client knows how many pages exist.
            Response.Headers.Add("x-total-count", result.TotalCount.ToString());
            return p;
        }

        [HttpGet("GetById")]
        public ClienteFornecedor Get(int clienteFornecedorId)
        {
            return clienteFornecedorService.GetById(clienteFornecedorId);
        }

        [HttpPost("Create")]
        public IActionResult Create(ClienteFornecedor clienteFornecedor)
        {
            clienteFornecedor = clienteFornecedorService.Create(clienteFornecedor);
            // The entity returned by Create replaces the bound parameter, so the 202 body shows
            // whatever the service filled in.
            return Accepted(clienteFornecedor);
        }

        [HttpPut]
        public IActionResult Edit(ClienteFornecedor clienteFornecedor)
        {
            // A zero id gets a 400 and Update is never called; any nonzero id is passed through.
            if (clienteFornecedor.ClienteFornecedorId == 0)
            {
                return BadRequest();
            }

            clienteFornecedorService.Update(clienteFornecedor);
            return Accepted();
        }

        [HttpDelete]
        public IActionResult Delete(int id)
        {
            // The answer is 202 whatever Remove did with the id, unless it throws.
            clienteFornecedorService.Remove(id);
            return Accepted();
        }
    }
}

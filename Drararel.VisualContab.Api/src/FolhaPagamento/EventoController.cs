/*
 * Serves read endpoints for Evento records under FolhaPagamento/Evento, on top of the inherited
 * base controller. Queries build an Evento filter object and pass it to the shared service's Get
 * with paging and sort arguments. Lookups by id and new-id generation call the injected service
 * directly.
 */
using AutoMapper;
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
    [EnableCors(policyName: "AllowAllOrigins")]
    public class EventoController : BaseController<Evento, IBaseService<Evento, GetEventoDTO>, GetEventoDTO>
    {
        private IBaseService<Evento, GetEventoDTO> service;
        public EventoController(IBaseService<Evento, GetEventoDTO> service) : base(service)
        {
            this.service = service;
        }

        /// <summary>
        /// This resolves to FolhaPagamento/Evento/GetAll. Page 0 with size 999999 asks for one
        /// large page, and only its Items list is returned, without paging totals.
        /// </summary>
        [HttpGet("[controller]/GetAll")]
        public IActionResult GetAll()
        {
            return Ok(serviceBase.Get(new Evento(), 0, 999999, "asc", "", false).Items);
        }

        /// <summary>
        /// Missing numeric filters become -1 and a missing description becomes an empty string, so
        /// none of these filter fields is null.
        /// </summary>
        [HttpGet("[controller]")]
        public IActionResult Get(int? eventoId, string descricao, int? proventoDesconto, int? tipo, int? page, int? pageSize, string sort, string sortType = "asc")
        {
            return Ok(serviceBase.Get(new Evento
            {
                EventoId = eventoId ?? -1,
                Descricao = descricao ?? "",
                ProventoDesconto = proventoDesconto ?? -1,
                Tipo = tipo ?? -1,
            }, page, pageSize, sortType, sort, false));
        }

        [HttpGet("[controller]/{id}")]
        public IActionResult GetById(int id)
        {
            return Ok(service.GetById(id));
        }

        /// <summary>
        /// Routing prefers the literal NewId segment over the {id} template, so
        /// FolhaPagamento/Evento/NewId reaches this action rather than GetById.
        /// </summary>
        [HttpGet("[controller]/NewId")]
        public IActionResult NewId()
        {
            return Ok(service.NewId());
        }
    }
}

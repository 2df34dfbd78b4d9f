/*
 * Serves read endpoints for Particularidade records under FolhaPagamento/Particularidade. General
 * queries, the full listing and the per-worker listing all build a Particularidade filter for the
 * inherited service's Get. Id lookup and new-id generation use the injected service directly.
 */
using Drararel.VisualContab.Api.Controllers.Base;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.Services.Base;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Mvc;

namespace Drararel.VisualContab.Api.Controllers.FolhaPagamento
{
    [ApiController]
    [Route("FolhaPagamento")]
    [EnableCors(policyName: "AllowAllOrigins")]
    public class ParticularidadeController : BaseController<Particularidade, IBaseService<Particularidade, GetParticularidadeDTO>, GetParticularidadeDTO>
    {
        private IBaseService<Particularidade, GetParticularidadeDTO> service;
        public ParticularidadeController(IBaseService<Particularidade, GetParticularidadeDTO> service) : base(service)
        {
            this.service = service;
        }

        [HttpGet("[controller]/GetAll")]
        public IActionResult GetAll()
        {
            // Page 0 with size 999999 asks for one large page, and only the Items list is
            // returned.
            return Ok(serviceBase.Get(new Particularidade(), 0, 999999, "asc", "", false).Items);
        }

        [HttpGet("[controller]")]
        public IActionResult Get(int? particularidadeId, int? empresaId, int? trabalhadorId, int? funcionarioId, int? socioId, int? eventoId, short? anoInicial, int? page, int? pageSize, string? sort, string sortType = "asc")
        {
            // The defaults here differ by field. ParticularidadeId falls back to -1, EmpresaId,
            // TrabalhadorId and EventoId fall back to 0, and FuncionarioId, SocioId and AnoInicial
            // stay null.
            return Ok(serviceBase.Get(new Particularidade
            {
                ParticularidadeId = particularidadeId ?? -1,
                EmpresaId = empresaId ?? 0,
                TrabalhadorId = trabalhadorId ?? 0,
                FuncionarioId = funcionarioId,
                SocioId = socioId,
                EventoId = eventoId ?? 0,
                AnoInicial = anoInicial,
            }, page, pageSize, sortType, sort, false));
        }

        [HttpGet("[controller]/{id}")]
        public IActionResult GetById(int id)
        {
            return Ok(service.GetById(id));
        }

        /// <summary>
        /// Routing prefers the literal NewId segment over {id}, so this action is reached for
        /// FolhaPagamento/Particularidade/NewId.
        /// </summary>
        [HttpGet("[controller]/NewId")]
        public IActionResult NewId()
        {
            return Ok(service.NewId());
        }

        /// <summary>
        /// For example, FolhaPagamento/Particularidade/ByTrabalhador/42?empresaId=3 filters on
        /// worker 42 and company 3.
        /// </summary>
        [HttpGet("[controller]/ByTrabalhador/{trabalhadorId}")]
        public IActionResult GetByTrabalhadorId(int trabalhadorId, int? empresaId)
        {
            Particularidade filtro = new Particularidade(){
                TrabalhadorId = trabalhadorId
            };
            // EmpresaId is assigned only when supplied, otherwise it keeps the new object's
            // default. All other fields also keep their defaults, unlike in Get.
            if(empresaId.HasValue){
                filtro.EmpresaId = empresaId.Value;
            }

            // The results come back as one large page, sorted ascending by AnoInicial, and only
            // the Items list is returned.
            return Ok(serviceBase.Get(filtro, 0, 999999, "asc", "AnoInicial", false).Items);
        }
    }
}

/*
 * Exposes loans under FolhaPagamento/Emprestimo: a full list, a filtered paged list, lookup by id
 * and a new id. The lists go through serviceBase, while GetById and NewId use the field, which the
 * constructor fills with the same service instance it passes to the base.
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
    public class EmprestimoController : BaseController<Emprestimo, IBaseService<Emprestimo, GetEmprestimoDTO>, GetEmprestimoDTO>
    {
        private IBaseService<Emprestimo, GetEmprestimoDTO> service;
        public EmprestimoController(IBaseService<Emprestimo, GetEmprestimoDTO> service)
            : base(service)
        {
            this.service = service;
        }

        /// <summary>
        /// Hides the inherited GetAll and returns only the Items of page 0, size 999999.
        /// </summary>
        [HttpGet("[controller]/GetAll")]
        public new IActionResult GetAll()
        {
            var result = serviceBase.Get(new Emprestimo(), 0, 999999, "asc", "");
            return Ok(result.Items);
        }

        [HttpGet("[controller]")]
        public IActionResult Get(int? emprestimoId, int? trabalhadorId, int? bancoId, string contratoNumero, int? page, int? pageSize, string sort, string sortType = "asc")
        {
            // A null loan id becomes -1, but a null trabalhadorId or bancoId becomes 0, so absent
            // filters reach the service with different values.
            var emprestimo = new Emprestimo()
            {
                EmprestimoId = emprestimoId ?? -1,
                TrabalhadorId = trabalhadorId ?? 0,
                BancoId = bancoId ?? 0,
                ContratoNumero = contratoNumero ?? ""
            };

            var result = serviceBase.Get(emprestimo, page, pageSize, sortType, sort);

            return this.Ok(result);
        }

        /// <summary>
        /// In attribute routing, the literal NewId segment ranks above the {id} parameter. A
        /// request to FolhaPagamento/Emprestimo/NewId therefore reaches NewId, not this action.
        /// </summary>
        [HttpGet("[controller]/{id}")]
        public IActionResult GetById(int id)
        {
            return this.Ok(service.GetById(id));
        }

        [HttpGet("[controller]/NewId")]
        public IActionResult NewId()
        {
            return this.Ok(service.NewId());
        }
    }
}

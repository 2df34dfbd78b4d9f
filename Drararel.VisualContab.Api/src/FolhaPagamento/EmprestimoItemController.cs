/*
 * Serves loan installments: a full list, a filtered paged list, every installment of one loan,
 * lookup by id and a new id. Queries go through serviceBase, while GetById and NewId use the same
 * service instance that the constructor stores in the field.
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
    public class EmprestimoItemController : BaseController<EmprestimoItem, IBaseService<EmprestimoItem, GetEmprestimoItemDTO>, GetEmprestimoItemDTO>
    {
        private IBaseService<EmprestimoItem, GetEmprestimoItemDTO> service;
        public EmprestimoItemController(IBaseService<EmprestimoItem, GetEmprestimoItemDTO> service)
            : base(service)
        {
            this.service = service;
        }

        [HttpGet("[controller]/GetAll")]
        public new IActionResult GetAll()
        {
            var result = serviceBase.Get(new EmprestimoItem(), 0, 999999, "asc", "");
            return Ok(result.Items);
        }

        [HttpGet("[controller]")]
        public IActionResult Get(int? emprestimoItemId, int? emprestimoId, int? parcela, int? pago, int? page, int? pageSize, string sort, string sortType = "asc")
        {
            // Absent filters get different values: the item id becomes -1, the loan id 0, parcela
            // 0 and pago -1.
            var emprestimo = new EmprestimoItem()
            {
                EmprestimoItemId = emprestimoItemId ?? -1,
                EmprestimoId = emprestimoId ?? 0,
                Parcela = parcela ?? 0,
                Pago = pago ?? -1
            };

            var result = serviceBase.Get(emprestimo, page, pageSize, sortType, sort);

            return this.Ok(result);
        }

        /// <summary>
        /// Asks for page 0 with size 999999, sorted "asc" by Parcela, and returns only Items. The
        /// caller gets all of one loan's installments in installment order without paging data.
        /// </summary>
        [HttpGet("[controller]/ByEmprestimo/{emprestimoId}")]
        public IActionResult GetByEmprestimoId(int emprestimoId)
        {
            var result = serviceBase.Get(new EmprestimoItem() { EmprestimoId = emprestimoId }, 0, 999999, "asc", "Parcela");

            return this.Ok(result.Items);
        }

        /// <summary>
        /// As with loans, the literal NewId segment is matched before this {id} route.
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

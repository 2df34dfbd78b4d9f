/*
 * Lists, looks up, creates, updates and removes units of measure through the unit of work. Listing
 * builds a filter expression from the optional search entity and applies sorting and paging in the
 * repository. It then counts the whole filtered set separately and maps the page to DTOs. Each
 * write goes through the repository and is persisted by calling Save on the unit of work straight
 * afterwards.
 */
using AutoMapper;
using Drararel.Framework.Core.Extensions;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.EscritaFiscal;
using Drararel.VisualContab.Services.EscritaFiscal.DTO;
using System.Linq.Expressions;

namespace Drararel.VisualContab.Services.EscritaFiscal
{
    public class UnidadeMedidaService : IUnidadeMedidaService
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IMapper mapper;

        public UnidadeMedidaService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            this.unitOfWork = unitOfWork;
            this.mapper = mapper;
        }

        public GetUnidadeMedidaResponseDTO Get(UnidadeMedida pesquisa, int? page, int? pageSize, string typeSort = "asc", string sort = "")
        {
            Expression<Func<UnidadeMedida, bool>> expression = null;
            // Starts the combined filter with a non-null id condition, and later search criteria
            // are appended to it with AND.
            Expression<Func<UnidadeMedida, bool>> setExpression = (model) => model.UnidadeMedidaId != null;

            expression = expression.AppendExpression(setExpression, "AND");

            if (pesquisa != null)
            {
                if (!string.IsNullOrEmpty(pesquisa.UnidadeMedidaId))
                {
                    // The id criterion is a case-sensitive substring match, unlike the description
                    // criterion below, which uppercases both sides before comparing.
                    setExpression = (model) => model.UnidadeMedidaId.Contains(pesquisa.UnidadeMedidaId);
                    expression = expression.AppendExpression(setExpression, "AND");
                }

                if (!string.IsNullOrEmpty(pesquisa.Descricao))
                {
                    setExpression = (model) => model.Descricao.ToUpper().Contains(pesquisa.Descricao.ToUpper());
                    expression = expression.AppendExpression(setExpression, "AND");
                }
            }

            // If either paging value is missing, both are reset, so the first 50 rows are
            // returned. A page given without a size still falls back to page 0.
            if (!page.HasValue || !pageSize.HasValue)
            {
                page = 0;
                pageSize = 50;
            }

            // Pages are zero-based: page 2 with size 50 skips 2 × 50 = 100 rows. The sort text is
            // the field followed by the direction, or empty when no field is given.
            var unidades = unitOfWork.UnidadeMedidaRepository
                .Get2(expression,
                s => new UnidadeMedida()
                {
                    UnidadeMedidaId = s.UnidadeMedidaId,
                    Descricao = s.Descricao
                }, string.IsNullOrEmpty(sort) ? "" : sort + " " + typeSort, pageSize.Value, page.Value * pageSize.Value, null).ToList();

            // Counting with the same filter but without paging gives the full total for the page
            // metadata.
            var totalCount = unitOfWork.UnidadeMedidaRepository.Count(expression);

            var unidadesDTO = mapper.Map<IEnumerable<UnidadeMedidaDTO>>(unidades);

            // TotalPages rounds up, so 101 items at size 50 give (101 + 49) / 50 = 3. A page size
            // of zero yields 0 instead of dividing by zero.
            return new GetUnidadeMedidaResponseDTO()
            {
                PageIndex = page.Value,
                PageSize = pageSize.Value,
                TotalCount = totalCount,
                TotalPages = pageSize.Value > 0 ? (totalCount + pageSize.Value - 1) / pageSize.Value : 0,
                Items = unidadesDTO.ToList()
            };
        }

        public UnidadeMedida GetById(string id)
        {
            return unitOfWork.UnidadeMedidaRepository.Get(w => w.UnidadeMedidaId == id, false);
        }

        public UnidadeMedida Create(UnidadeMedida unidadeMedida)
        {
            unitOfWork.UnidadeMedidaRepository.Add(unidadeMedida);
            unitOfWork.Save();
            return unidadeMedida;
        }

        public void Update(UnidadeMedida unidadeMedida)
        {
            // The update runs only when a row with the same id exists, and otherwise nothing is
            // saved. The entity passed in, not the one just loaded, is the one handed to Update.
            var obj = unitOfWork.UnidadeMedidaRepository.Get(w => w.UnidadeMedidaId == unidadeMedida.UnidadeMedidaId, true);
            if (obj != null)
            {
                unitOfWork.UnidadeMedidaRepository.Update(unidadeMedida);
                unitOfWork.Save();
            }
        }

        public void Remove(string id)
        {
            // Removing an unknown id does nothing. When the id exists, the freshly loaded entity
            // is the one deleted.
            var obj = unitOfWork.UnidadeMedidaRepository.Get(w => w.UnidadeMedidaId == id, false);
            if (obj != null)
            {
                unitOfWork.UnidadeMedidaRepository.Delete(obj);
                unitOfWork.Save();
            }
        }
    }
}

/*
 * Serves paged, filtered and sorted searches of ClienteFornecedor records, plus reading, creating,
 * updating and deleting a single record, all through the shared unit of work's
 * ClienteFornecedorRepository. A search builds one predicate by joining a base condition with AND
 * to a clause for each filled field of the search object. It then sorts the repository result with
 * the injected sort helper, pages it and maps that page to DTOs. Each write calls Save on the unit
 * of work right after the repository change, so each write is saved on its own.
 */
using AutoMapper;
using Drararel.Framework.Core.Extensions;
using Drararel.Framework.Core.Helpers.Paginate;
using Drararel.Framework.Core.Helpers.Sort;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.EscritaFiscal;
using Drararel.VisualContab.Services.Geral.DTO;

namespace Drararel.VisualContab.Services.Geral
{
    public class ClienteFornecedorService : IClienteFornecedorService
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IMapper mapper;
        /// <summary>
        /// Applies the caller's sort key to the filtered query in Get.
        /// </summary>
        private ISortHelper<ClienteFornecedor> clienteFornecedorSortHelper;
        public ClienteFornecedorService(IUnitOfWork unitOfWork, ISortHelper<ClienteFornecedor> clienteFornecedorSortHelper, IMapper mapper)
        {
            this.unitOfWork = unitOfWork;
            this.mapper = mapper;
            this.clienteFornecedorSortHelper = clienteFornecedorSortHelper;
        }

        /// <summary>
        /// page is zero-based on input and output. It is passed to Paginate as page + 1, so page 2
        /// with pageSize 50 asks for the third block of 50 (records 101 to 150), and PageIndex
        /// still reports 2. typeSort is accepted, but only sort reaches the sort helper.
        /// </summary>
        public GetClienteFornecedorResponseDTO Get(ClienteFornecedor pesquisaclienteFornecedor, int? page, int? pageSize, string typeSort = "asc", string sort = "")
        {
            System.Linq.Expressions.Expression<Func<ClienteFornecedor, bool>> expressionWhere = null;
            // Seed predicate that keeps ids of zero or above. It gives expressionWhere a starting
            // condition, so each later clause is appended to it with AND.
            System.Linq.Expressions.Expression<Func<ClienteFornecedor, bool>> expressionClienteFornecedor = model => model.ClienteFornecedorId >= 0;
            expressionWhere = ExpressionExtension<ClienteFornecedor>.AppendExpression(expressionWhere, expressionClienteFornecedor, "AND");
            if (pesquisaclienteFornecedor != null)
            {
                // An id of 0 means no id filter; any other value narrows the search to that exact
                // id.
                if (pesquisaclienteFornecedor.ClienteFornecedorId != 0)
                {
                    expressionClienteFornecedor = model => model.ClienteFornecedorId == pesquisaclienteFornecedor.ClienteFornecedorId;
                    expressionWhere = ExpressionExtension<ClienteFornecedor>.AppendExpression(expressionWhere, expressionClienteFornecedor, "AND");
                }

                if (!string.IsNullOrEmpty(pesquisaclienteFornecedor.Nome))
                {
                    // Contains is a substring match, so a Nome of "ABC" matches any name holding
                    // that text; the Cnpj filter below works the same way.
                    expressionClienteFornecedor = model => model.Nome.Contains(pesquisaclienteFornecedor.Nome);
                    expressionWhere = ExpressionExtension<ClienteFornecedor>.AppendExpression(expressionWhere, expressionClienteFornecedor, "AND");
                }

                if (!string.IsNullOrEmpty(pesquisaclienteFornecedor.Cnpj))
                {
                    expressionClienteFornecedor = model => model.Cnpj.Contains(pesquisaclienteFornecedor.Cnpj);
                    expressionWhere = ExpressionExtension<ClienteFornecedor>.AppendExpression(expressionWhere, expressionClienteFornecedor, "AND");
                }
            }
            var clienteFornecedor = clienteFornecedorSortHelper.ApplySort(unitOfWork.ClienteFornecedorRepository.GetAll(expressionWhere, null, null).AsQueryable(), sort);
            int totalRecord = clienteFornecedor.Count();

            // If either paging value is missing, both are replaced, giving the first page of 50
            // even when the other value was supplied.
            if (!page.HasValue || !pageSize.HasValue)
            {
                page = 0;
                pageSize = 50;
            }

            var clienteFornecedors = clienteFornecedor.AsQueryable().Paginate(page.Value + 1, pageSize.Value);
            IEnumerable<ClienteFornecedorDTO> resultado = mapper.Map<IEnumerable<ClienteFornecedorDTO>>(clienteFornecedors.Items);
            return new GetClienteFornecedorResponseDTO
            {
                PageIndex = page.Value,
                PageSize = pageSize.Value,
                TotalCount = clienteFornecedors.TotalItems,
                TotalPages = clienteFornecedors.TotalPages,
                Items = resultado.ToList()
            };
        }

        public ClienteFornecedor GetById(int id)
        {
            var clienteFornecedor = unitOfWork.ClienteFornecedorRepository.Get(w => w.ClienteFornecedorId == id);

            return mapper.Map<ClienteFornecedor>(clienteFornecedor);
        }

        public ClienteFornecedor Create(ClienteFornecedor clienteFornecedor)
        {
            // The new id is derived from the current highest id, read as a nullable int so that an
            // empty table can yield null instead of a number; AddIncrement receives that value.
            unitOfWork.ClienteFornecedorRepository.AddIncrement(clienteFornecedor, unitOfWork.ClienteFornecedorRepository.Max(u => (int?)u.ClienteFornecedorId));
            unitOfWork.Save();
            return clienteFornecedor;
        }

        public void Update(ClienteFornecedor clienteFornecedor)
        {
            // The update only happens when a record with the same id already exists; otherwise the
            // method returns without saving or reporting anything.
            if (unitOfWork.ClienteFornecedorRepository.Get(w => w.ClienteFornecedorId == clienteFornecedor.ClienteFornecedorId, true) != null)
            {
                unitOfWork.ClienteFornecedorRepository.Update(clienteFornecedor);
                unitOfWork.Save();
            }
        }

        public void Remove(int id)
        {
            // A missing id is ignored, so removing an absent record does nothing.
            var clienteFornecedor = unitOfWork.ClienteFornecedorRepository.Get(w => w.ClienteFornecedorId == id);
            if (clienteFornecedor != null)
            {
                unitOfWork.ClienteFornecedorRepository.Delete(clienteFornecedor);
                unitOfWork.Save();
            }
        }
    }
}

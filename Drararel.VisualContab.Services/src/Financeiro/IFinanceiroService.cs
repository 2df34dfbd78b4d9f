/*
 * Contract for financial records exchanged as DTOs: a paged, sortable search driven by an example
 * DTO, lookup by id, create, update and remove, with validation errors read through GetErrors.
 */
using Drararel.VisualContab.Service.Validate;
using Drararel.VisualContab.Services.Financeiro.DTO;

namespace Drararel.VisualContab.Services.Financeiro
{
    public interface IFinanceiroService
    {
        GetFinanceiroListResponseDTO Get(FinanceiroDTO pesquisaDTO, int? page, int? pageSize, string typeSort = "asc", string sort = "");

        FinanceiroDTO GetById(int id);

        bool Create(CreateFinanceiroRequestDTO financeiroDTO);

        void Update(FinanceiroDTO financeiroDTO);

        void Remove(int id);

        IValidationDictionary GetErrors();
    }
}

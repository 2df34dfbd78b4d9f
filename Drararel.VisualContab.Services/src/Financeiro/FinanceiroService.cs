/*
 * Creates, reads, searches, updates and removes financeiro entries through a unit of work,
 * converting between DTOs and the Financeiro entity with AutoMapper. Create records validation
 * failures and caught exception messages in the injected IValidationDictionary, and callers read
 * them through GetErrors after a false return. Get chains AND filters from a search DTO, then
 * sorts, paginates and totals the filtered set. Remove and Update do nothing for an unknown id,
 * and every write ends with Save.
 */
using AutoMapper;
using Drararel.Framework.Core.Extensions;
using Drararel.Framework.Core.Helpers.Paginate;
using Drararel.Framework.Core.Helpers.Sort;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Domain.Financeiro;
using Drararel.VisualContab.Service.Validate;
using Drararel.VisualContab.Services.Financeiro.DTO;
using Drararel.VisualContab.Services.Financeiro.DTO.Baixa;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;
using System.Linq.Expressions;

namespace Drararel.VisualContab.Services.Financeiro
{
    public class FinanceiroService : IFinanceiroService
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IMapper mapper;
        private readonly IValidationDictionary validationDictionary;
        private ISortHelper<Domain.Financeiro.Financeiro> financeiroSortHelper;

        public FinanceiroService(IMapper mapper, IValidationDictionary validationDictionary, IUnitOfWork unitOfWork, ISortHelper<Domain.Financeiro.Financeiro> financeiroSortHelper)
        {
            this.unitOfWork = unitOfWork;
            this.mapper = mapper;
            this.financeiroSortHelper = financeiroSortHelper;
            this.validationDictionary = validationDictionary;
        }

        /// <summary>
        /// Adds one error per broken rule and keeps checking after a failure, then returns the
        /// dictionary's IsValid. In update mode it also requires a nonzero FinanceiroId that exists
        /// in the repository.
        /// </summary>
        protected bool ValidateFinanceiro(Domain.Financeiro.Financeiro financeiro, bool update)
        {
            if (update)
            {
                if (financeiro.FinanceiroId == 0)
                {
                    validationDictionary.AddError("financeiroId", "FinanceiroId é obrigatório.");
                }
                else
                {
                    // Looks the id up so that an update of a missing entry is rejected.
                    var consumidor = unitOfWork.FinanceiroRepository
                    .GetAll(w => w.FinanceiroId == financeiro.FinanceiroId)
                    .FirstOrDefault();

                    if (consumidor == null)
                    {
                        validationDictionary.AddError("financeiroBaixaId", "FinanceiroBaixaId não encontrado.");
                    }
                }
            }

            if (financeiro.Valor <= 0)
            {
                validationDictionary.AddError("valor", "Valor não pode ser menor ou igual a zero.");
            }

            // A Vencimento equal to Emissao passes; only a strictly earlier date fails.
            if (financeiro.Vencimento < financeiro.Emissao)
            {
                validationDictionary.AddError("vencimento", "O vencimento não pode ser menor que a emissão.");
            }

            return validationDictionary.IsValid;
        }

        public IValidationDictionary GetErrors()
        {
            return validationDictionary;
        }

        /// <summary>
        /// Returns false when validation fails, or when the insert or Save throws; in both cases
        /// the reason is left in the dictionary.
        /// </summary>
        public bool Create(CreateFinanceiroRequestDTO financeiroDTO)
        {
            var financeiro = mapper.Map<Domain.Financeiro.Financeiro>(financeiroDTO);

            if (!ValidateFinanceiro(financeiro, false))
            {
                return false;
            }

            try
            {
                // The maximum FinanceiroId is read as int?, so an empty table can be represented
                // as null; AddIncrement receives it together with the entity.
                unitOfWork.FinanceiroRepository.AddIncrement(financeiro, unitOfWork.FinanceiroRepository.Max(s => (int?)s.FinanceiroId));
                unitOfWork.Save();
                return true;
            }
            catch (Exception ex)
            {
                // The exception message is stored under an empty key instead of being rethrown, so
                // callers see it through GetErrors.
                validationDictionary.AddError("", ex.Message);
                return false;
            }
        }

        public FinanceiroDTO GetById(int id)
        {
            var financeiro = unitOfWork.FinanceiroRepository.Get(w => w.FinanceiroId == id);
            return mapper.Map<FinanceiroDTO>(financeiro);
        }

        /// <summary>
        /// Page is zero-based. The sort argument names the field passed to ApplySort.
        /// </summary>
        public GetFinanceiroListResponseDTO Get(FinanceiroDTO pesquisaFinanceiroDTO, int? page, int? pageSize, string typeSort = "asc", string sort = "")
        {
            var pesquisaFinanceiro = mapper.Map<Domain.Financeiro.Financeiro>(pesquisaFinanceiroDTO);

            Expression<Func<Domain.Financeiro.Financeiro, bool>>? expression = null;
            Expression<Func<Domain.Financeiro.Financeiro, bool>> predicate;
            // A first clause requiring a positive FinanceiroId starts the chain, and each optional
            // filter below is ANDed onto it.
            predicate = model => model.FinanceiroId > 0;
            expression = expression.AppendExpression(predicate, "AND");
            // Each filter applies only when its field differs from the default, so a 0 id or an
            // empty Documento leaves that field unrestricted.
            if (pesquisaFinanceiro != null)
            {
                if (pesquisaFinanceiro.FinanceiroId != 0)
                {
                    predicate = model => model.FinanceiroId == pesquisaFinanceiro.FinanceiroId;
                    expression = expression.AppendExpression(predicate, "AND");
                }
                if (!string.IsNullOrEmpty(pesquisaFinanceiro.Documento))
                {
                    predicate = model => model.Documento.Equals(pesquisaFinanceiro.Documento);
                    expression = expression.AppendExpression(predicate, "AND");
                }
                if (pesquisaFinanceiro.EmpresaId != 0)
                {
                    predicate = model => model.EmpresaId == pesquisaFinanceiro.EmpresaId;
                    expression = expression.AppendExpression(predicate, "AND");
                }
                if (pesquisaFinanceiro.ClienteFornecedorId != 0)
                {
                    predicate = model => model.ClienteFornecedorId == pesquisaFinanceiro.ClienteFornecedorId;
                    expression = expression.AppendExpression(predicate, "AND");
                }
                // The type comes from the DTO's TipoEnum rather than the mapped entity. The enum
                // value is converted to a char, and the zero value from a missing Tipo becomes
                // '\0', which skips this filter.
                var tipo = Convert.ToChar(pesquisaFinanceiroDTO.TipoEnum).ToString();
                if (!tipo.Equals('\0'.ToString()))
                {
                    predicate = model => model.Tipo.Equals(tipo);
                    expression = expression.AppendExpression(predicate, "AND");
                }
            }

            // Loads ClienteFornecedor and FinanceiroBaixa with each row before sorting.
            var filtered = financeiroSortHelper
                .ApplySort(unitOfWork.FinanceiroRepository.GetAll(expression,
                        null,     // Ordering
                        new Func<IQueryable<Domain.Financeiro.Financeiro>, IIncludableQueryable<Domain.Financeiro.Financeiro, object>>(
                            a => a.Include(a => a.ClienteFornecedor)
                                  .Include(a => a.FinanceiroBaixa)
                        )).AsQueryable(), //Includes
                    sort);


            // If either value is missing, both are reset. For example, page 3 with a null pageSize
            // becomes page 0 with size 50. Paginate below is one-based, hence page + 1.
            if (!page.HasValue || !pageSize.HasValue)
            {
                page = 0;
                pageSize = 50;
            }

            var p = filtered.AsQueryable().Paginate(page.Value + 1, pageSize.Value);
            var list = mapper.Map<IEnumerable<FinanceiroDTO>>(p.Items);

            // Sums run over the whole filtered query, not the current page: 120 matching rows with
            // pageSize 50 still total all 120.
            var totalValor = filtered.Sum(w => w.Valor);
            var totalSaldo = filtered.Sum(w => w.Saldo);

            var totais = new Dictionary<string, double>();
            totais.Add("TotalValor", totalValor);
            totais.Add("TotalSaldo", totalSaldo);

            return new GetFinanceiroListResponseDTO
            {
                PageIndex = page.Value,
                PageSize = pageSize.Value,
                TotalCount = p.TotalItems,
                TotalPages = p.TotalPages,
                Items = list.ToList(),
                Totais = totais
            };
        }

        public void Remove(int id)
        {
            var financeiro = unitOfWork.FinanceiroRepository.Get(w => w.FinanceiroId == id);
            if (financeiro != null)
            {
                unitOfWork.FinanceiroRepository.Delete(financeiro);
                unitOfWork.Save();
            }
        }

        /// <summary>
        /// Confirms the entry exists, then maps the DTO to a new entity instance and passes that to
        /// Update. An unknown id is ignored without error.
        /// </summary>
        public void Update(FinanceiroDTO financeiroDTO)
        {
            var financeiroEntity = unitOfWork.FinanceiroRepository.Get(w => w.FinanceiroId == financeiroDTO.FinanceiroId, true);
            if (financeiroEntity != null)
            {
                var financeiro = mapper.Map<Domain.Financeiro.Financeiro>(financeiroDTO);
                unitOfWork.FinanceiroRepository.Update(financeiro);
                unitOfWork.Save();
            }
        }
    }
}

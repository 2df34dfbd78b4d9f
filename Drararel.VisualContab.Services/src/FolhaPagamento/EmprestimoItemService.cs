/*
 * Stores, reads and pages loan installment records (EmprestimoItem) through a shared repository
 * and unit of work. Create and Update first run Validate, which writes field errors into the
 * injected validation dictionary that GetErrors later returns. Once validation passes, Create,
 * Update and Delete each open a transaction, save and commit, and they roll back if a step inside
 * their try block throws. Get builds a filter expression from the search object's fields, fetches
 * one sorted page of projected items and counts all matches to fill the paging totals.
 */
namespace Drararel.VisualContab.Services.FolhaPagamento
{
    using Drararel.Framework.Core.Extensions;
    using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
    using Drararel.VisualContab.DomainModel.FolhaPagamento;
    using Drararel.VisualContab.Service.Validate;
    using Drararel.VisualContab.Services.Base;
    using Drararel.VisualContab.Services.FolhaPagamento.DTO;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Linq.Expressions;

    public class EmprestimoItemService : IBaseService<EmprestimoItem, GetEmprestimoItemDTO>
    {
        /// <summary>
        /// Shared by every method. The unit of work below owns the transaction and saving, so
        /// repository changes only persist after Save and Commit.
        /// </summary>
        private readonly IBaseRepository<EmprestimoItem> repository;
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Errors accumulate here across calls. Nothing in this class clears it, and GetErrors
        /// hands the same instance to the caller.
        /// </summary>
        private readonly IValidationDictionary validationDictionary;

        public EmprestimoItemService(IBaseRepository<EmprestimoItem> itemRepository, IUnitOfWork unitOfWork, IValidationDictionary validationDictionary)
        {
            this.repository = itemRepository;
            this.unitOfWork = unitOfWork;
            this.validationDictionary = validationDictionary;
        }

        public List<EmprestimoItem> GetList()
        {
            return repository
                .GetAll(null, null)
                .ToList();
        }

        /// <summary>
        /// Only an update checks the id, because a new item gets its id in Create. The remaining
        /// rules apply to both cases: EmprestimoId must be nonzero, Parcela and Valor must be above
        /// zero, and Periodo must be set. Each failing rule adds an error, and the method returns
        /// the dictionary's overall IsValid.
        /// </summary>
        public bool Validate(EmprestimoItem objeto, bool update)
        {
            if (update)
            {
                if (objeto.EmprestimoItemId == 0)
                {
                    this.validationDictionary.AddError("emprestimoItemId", "EmprestimoItemId é obrigatório.");
                }
                else if (this.repository.GetAll(w => w.EmprestimoItemId == objeto.EmprestimoItemId, null).FirstOrDefault() == null)
                {
                    this.validationDictionary.AddError("emprestimoItemId", "Item de empréstimo não encontrado.");
                }
            }

            if (objeto.EmprestimoId == 0)
            {
                this.validationDictionary.AddError("emprestimoId", "EmprestimoId é obrigatório.");
            }

            if (objeto.Parcela <= 0)
            {
                this.validationDictionary.AddError("parcela", "Número da parcela é obrigatório.");
            }

            if (objeto.Periodo == DateTime.MinValue)
            {
                this.validationDictionary.AddError("periodo", "Período é obrigatório.");
            }

            if (objeto.Valor <= 0)
            {
                this.validationDictionary.AddError("valor", "Valor deve ser maior que zero.");
            }

            return this.validationDictionary.IsValid;
        }

        /// <summary>
        /// Validation failure returns false together with the untouched object, without opening a
        /// transaction.
        /// </summary>
        public Tuple<bool, EmprestimoItem> Create(EmprestimoItem objeto)
        {
            if (!this.Validate(objeto, false))
            {
                return new Tuple<bool, EmprestimoItem>(false, objeto);
            }

            this.unitOfWork.CreateTransaction();
            try
            {
                // The current highest id is passed as a nullable int, so the Max query still has a
                // value to pass when the table has no rows.
                this.repository.AddIncrement(objeto, this.repository.Max(s => (int?)s.EmprestimoItemId));
                this.unitOfWork.Save();
                this.unitOfWork.Commit();
                return new Tuple<bool, EmprestimoItem>(true, objeto);
            }
            catch (Exception)
            {
                this.unitOfWork.Rollback();
                return new Tuple<bool, EmprestimoItem>(false, objeto);
            }
        }

        public void Delete(int id)
        {
            // The lookup and delete both run inside the transaction, so an exception from either
            // is rolled back and then rethrown to the caller.
            try
            {
                this.unitOfWork.CreateTransaction();
                var objeto = this.repository.Get(w => w.EmprestimoItemId == id, false);
                this.repository.Delete(objeto);
                this.unitOfWork.Save();
                this.unitOfWork.Commit();
            }
            catch (Exception)
            {
                this.unitOfWork.Rollback();
                throw;
            }
        }

        /// <summary>
        /// The search object doubles as a filter: a field contributes a condition only when it
        /// holds a value the checks below accept.
        /// </summary>
        public GetEmprestimoItemDTO Get(EmprestimoItem pesquisaItem, int? page, int? pageSize, string typeSort = "asc", string sort = "", bool incluiDemitidos = false)
        {
            Expression<Func<EmprestimoItem, bool>> whereAll = null;
            // This base predicate matches any id of -1 or more, giving whereAll a starting
            // expression that the search conditions are appended to.
            Expression<Func<EmprestimoItem, bool>> whereEmpresa = model => model.EmprestimoItemId >= -1;
            whereAll = whereAll.AppendExpression(whereEmpresa);

            if (whereAll != null)
            {
                if (pesquisaItem.EmprestimoItemId > 0)
                {
                    whereEmpresa = model => model.EmprestimoItemId == pesquisaItem.EmprestimoItemId;
                    whereAll = whereAll.AppendExpression(whereEmpresa);
                }

                if (pesquisaItem.EmprestimoId > 0)
                {
                    whereEmpresa = model => model.EmprestimoId == pesquisaItem.EmprestimoId;
                    whereAll = whereAll.AppendExpression(whereEmpresa);
                }

                if (pesquisaItem.Parcela > 0)
                {
                    whereEmpresa = model => model.Parcela == pesquisaItem.Parcela;
                    whereAll = whereAll.AppendExpression(whereEmpresa);
                }

                // Unlike the other fields, zero is a valid Pago filter; only a negative value
                // leaves paid status unfiltered.
                if (pesquisaItem.Pago >= 0)
                {
                    whereEmpresa = model => model.Pago == pesquisaItem.Pago;
                    whereAll = whereAll.AppendExpression(whereEmpresa);
                }
            }

            // If either paging value is missing, both reset, so the first page of 10 is returned.
            if (!page.HasValue || !pageSize.HasValue)
            {
                page = 0;
                pageSize = 10;
            }

            // The skip is page times pageSize, so page 2 with pageSize 10 skips 20 rows. With no
            // sort given, the order is "Parcela" and typeSort is ignored; otherwise it is, for
            // example, "Valor desc".
            var retorno = repository.Get2(
                whereAll, s => new EmprestimoItem
                {
                    EmprestimoItemId = s.EmprestimoItemId,
                    EmprestimoId = s.EmprestimoId,
                    Parcela = s.Parcela,
                    Periodo = s.Periodo,
                    Valor = s.Valor,
                    Pago = s.Pago,
                }, string.IsNullOrEmpty(sort) ? "Parcela" : sort + " " + typeSort, pageSize.Value, page.Value * pageSize.Value, null).ToList();

            // The count uses the same filter but no paging, so TotalCount covers all matches.
            var count = repository.Count(whereAll);
            // TotalPages rounds up, so 25 matches with pageSize 10 gives 3.
            return new GetEmprestimoItemDTO
            {
                PageIndex = page.Value,
                PageSize = pageSize.Value,
                TotalCount = count,
                TotalPages = pageSize.Value > 0 ? (count + pageSize.Value - 1) / pageSize.Value : 0,
                Items = retorno.ToList(),
            };
        }

        /// <summary>
        /// Returns null when no row has this id.
        /// </summary>
        public EmprestimoItem GetById(int id)
        {
            return this.repository.GetAll(w => w.EmprestimoItemId == id, null).FirstOrDefault();
        }

        public IValidationDictionary GetErrors()
        {
            return this.validationDictionary;
        }

        /// <summary>
        /// The result is one past the current highest id, so 41 gives 42.
        /// </summary>
        public int NewId()
        {
            return this.repository.Max(m => (int?)m.EmprestimoItemId) + 1;
        }

        public Tuple<bool, EmprestimoItem> Update(EmprestimoItem objeto)
        {
            if (!this.Validate(objeto, true))
            {
                return new Tuple<bool, EmprestimoItem>(false, objeto);
            }

            // Validate(objeto, true) has already confirmed that the id exists before this runs.
            try
            {
                this.unitOfWork.CreateTransaction();
                this.repository.Update(objeto);
                this.unitOfWork.Save();
                this.unitOfWork.Commit();
                return new Tuple<bool, EmprestimoItem>(true, objeto);
            }
            catch (Exception)
            {
                this.unitOfWork.Rollback();
                return new Tuple<bool, EmprestimoItem>(false, objeto);
            }
        }

        public MemoryStream Report(GetEmprestimoItemDTO data)
        {
            throw new NotSupportedException();
        }

        public GetEmprestimoItemDTO Get(EmprestimoItem pesquisaObj, bool incluiDemitidos, int? page, int? pageSize, string typeSort = "asc", string sort = "")
        {
            throw new NotSupportedException();
        }
    }
}

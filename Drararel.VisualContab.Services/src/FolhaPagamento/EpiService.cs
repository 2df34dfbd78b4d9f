/*
 * Provides create, read, update and delete operations for EPI records through an injected
 * repository, unit of work and validation dictionary. Create and Update first run Validate, which
 * writes field errors into the shared dictionary that GetErrors returns. Only if validation passes
 * is the change made, inside a transaction that is saved and committed through the unit of work
 * and rolled back on any exception. Get builds a filter from the non-empty fields of a search EPI,
 * then fetches one projected page and a total count using that same filter.
 */
using Drararel.Framework.Core.Extensions;
using Drararel.Framework.Core.Utils;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.Service.Validate;
using Drararel.VisualContab.Services.Base;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;
using System.Linq.Expressions;

namespace Drararel.VisualContab.Services.FolhaPagamento
{
    public class EpiService : IBaseService<EPI, GetEpiDTO>
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IBaseRepository<EPI> repository;
        /// <summary>
        /// Shared by every call on this instance: Validate writes errors into it and GetErrors
        /// returns it, so after a false result the caller reads the reasons from here.
        /// </summary>
        private readonly IValidationDictionary validationDictionary;

        public EpiService(IUnitOfWork unitOfWork,
                               IBaseRepository<EPI> repository,
                               IValidationDictionary validationDictionary)
        {
            this.unitOfWork = unitOfWork;
            this.repository = repository;
            this.validationDictionary = validationDictionary;
        }

        /// <summary>
        /// With update true, EpiId must be non-zero and must match a stored row; Descricao is
        /// required in both modes. The result is read from the dictionary's IsValid, not from this
        /// call's checks alone.
        /// </summary>
        public bool Validate(EPI objeto, bool update)
        {
            if (update)
            {
                if (objeto.EpiId == 0)
                {
                    validationDictionary.AddError("epiId", "EpiId é obrigatório.");
                }
                else if (repository.GetAll(w => w.EpiId == objeto.EpiId).FirstOrDefault() == null)
                {
                    validationDictionary.AddError("epiId", "EpiId não encontrado.");
                }
            }

            if (string.IsNullOrEmpty(objeto.Descricao))
            {
                validationDictionary.AddError("descricao", "Descricao deve conter um valor");
            }
            return validationDictionary.IsValid;
        }

        public Tuple<bool, EPI> Create(EPI objeto)
        {
            // Insert mode skips the id checks, since the id is handled by AddIncrement below.
            if (!Validate(objeto, false))
            {
                return Tuple.Create(false, objeto);
            }
            unitOfWork.CreateTransaction();
            try
            {
                // The current highest EpiId is passed to AddIncrement together with the new
                // object, before Save writes it.
                repository.AddIncrement(objeto, repository.Max(s => s.EpiId));
                unitOfWork.Save();
                unitOfWork.Commit();
                return Tuple.Create(true, objeto);
            }
            catch (Exception)
            {
                // Any exception is swallowed here: the transaction is rolled back and the caller
                // only sees false in the tuple.
                unitOfWork.Rollback();
                return Tuple.Create(false, objeto);
            }
        }

        public void Delete(int id)
        {
            try
            {
                unitOfWork.CreateTransaction();
                var epi = repository.Get(w => w.EpiId == id, false);
                repository.Delete(epi);
                unitOfWork.Save();
                unitOfWork.Commit();
            }
            catch (Exception)
            {
                // Unlike Create and Update, a failed delete rolls back and then rethrows to the
                // caller.
                unitOfWork.Rollback();
                throw;
            }
        }

        public GetEpiDTO Get(EPI pesquisaEpi,
                                 int? page,
                                 int? pageSize,
                                 string typeSort = "asc",
                                 string sort = "",
                                 bool incluiDemitidos = false)
        {
            Expression<Func<EPI, bool>> predicate = null;
            // Seeds predicate with EpiId > 0 so the optional filters below have a non-null
            // expression to AND onto.
            Expression<Func<EPI, bool>> itemPredicate = model => model.EpiId > 0;
            predicate = predicate.AppendExpression(itemPredicate, "AND");

            if (predicate != null)
            {

                // A positive search EpiId narrows the result to that one id; 0 means no id filter.
                if (pesquisaEpi.EpiId > 0)
                {
                    itemPredicate = model => model.EpiId == pesquisaEpi.EpiId;
                    predicate = predicate.AppendExpression(itemPredicate, "AND");
                }

                if (!string.IsNullOrEmpty(pesquisaEpi.Descricao))
                {
                    // Both sides are upper-cased so the substring match ignores case, e.g. a
                    // search for "luv" matches "LUVA".
                    itemPredicate = model => model.Descricao.ToUpper().Contains(pesquisaEpi.Descricao.ToUpper());
                    predicate = predicate.AppendExpression(itemPredicate, "AND");
                }
            }

            // If either paging value is missing, both are reset to the first page of 10, even when
            // the other one was given.
            if ((page == null) || (pageSize == null))
            {
                page = 0;
                pageSize = 10;
            }

            // The sort text becomes e.g. "Descricao desc" when sort is set and is empty otherwise;
            // the skip count is page times pageSize, so page 2 at size 10 skips 20 rows. Only
            // EpiId and Descricao are copied into the returned items.
            var listaItens = repository.Get2(predicate,
                p => new EPI()
                {
                    EpiId = p.EpiId,
                    Descricao = p.Descricao,
                }, (string.IsNullOrEmpty(sort) ? "" : sort + " " + typeSort),
                                   (int)pageSize, (int)page * (int)pageSize)
                                   .ToList();
            // Counted with the same predicate but without paging, so TotalCount covers every
            // match, not just this page.
            var totalCount = repository.Count(predicate);

            // TotalPages rounds up: 25 matches at size 10 gives (25 + 9) / 10 = 3; a page size of
            // 0 gives 0.
            var episPaginado = new GetEpiDTO
            {
                PageIndex = (int)page,
                PageSize = (int)pageSize,
                TotalCount = (int)totalCount,
                TotalPages = (int)pageSize > 0 ? (totalCount + (int)pageSize - 1) / (int)pageSize : 0,
                Items = listaItens.ToList()
            };
            return episPaginado;
        }

        public EPI GetById(int id)
        {
            return repository.Get(w => w.EpiId == id, true);
        }

        public IValidationDictionary GetErrors()
        {
            return validationDictionary;
        }

        public int NewId()
        {
            // One more than the current highest EpiId, e.g. 7 gives 8; nothing here reserves the
            // number.
            var id = repository.Max(m => m.EpiId) + 1;
            return id;
        }

        public Tuple<bool, EPI> Update(EPI objeto)
        {
            // Update mode requires an existing EpiId before anything is written.
            if (!Validate(objeto, true))
            {
                return Tuple.Create(false, objeto);
            }
            try
            {
                unitOfWork.CreateTransaction();
                repository.Update(objeto);
                unitOfWork.Save();
                unitOfWork.Commit();
                return Tuple.Create(true, objeto);
            }
            catch (Exception)
            {
                unitOfWork.Rollback();
                return Tuple.Create(false, objeto);
            }
        }

        /// <summary>
        /// No report template exists for this listing and no controller asks for one.
        /// </summary>
        public MemoryStream Report(GetEpiDTO data)
        {
            throw new NotSupportedException();
        }
    }
}

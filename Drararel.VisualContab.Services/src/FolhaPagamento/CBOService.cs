/*
 * Manages CBO records through a repository and a unit of work: it lists, pages and filters them,
 * creates, updates and deletes them, and hands out the next id. Create and Update first run
 * Validate, which writes field errors into the injected validation dictionary that GetErrors
 * returns, so callers read the errors after a false result. Each write opens a transaction, saves,
 * then commits. On an exception it rolls back, with Create and Update reporting false and Delete
 * rethrowing. Get builds one filter expression from the search object and uses it for both the
 * page read and the total count.
 */
using Drararel.Framework.Core.Extensions;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.Service.Validate;
using Drararel.VisualContab.Services.Base;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Drararel.VisualContab.Services.FolhaPagamento
{
    public class CBOService : IBaseService<CBO, GetCboDTO>
    {
        private readonly IBaseRepository<CBO> repository;
        private readonly IUnitOfWork unitOfWork;
        private readonly IValidationDictionary validationDictionary;
        public CBOService(IBaseRepository<CBO> cboRepository,
            IUnitOfWork unitOfWork,
            IValidationDictionary validationDictionary)
        {
            repository = cboRepository;
            this.unitOfWork = unitOfWork;
            this.validationDictionary = validationDictionary;
        }


        public List<CBO> GetList()
        {
            return repository.GetAll().ToList();
        }

        /// <summary>
        /// Errors are added here and never cleared, and the result is the dictionary's IsValid
        /// rather than a local flag. The id checks run only for updates: an id of 0 is rejected
        /// outright, and any other id must already exist in the repository.
        /// </summary>
        public bool Validate(CBO objeto, bool update)
        {
            if (update)
            {
                if (objeto.CBOId == 0)
                {
                    validationDictionary.AddError("cboId", "CBOId é obrigatório.");

                }
                else if (repository.GetAll(w => w.CBOId == objeto.CBOId).FirstOrDefault() == null)
                {
                    validationDictionary.AddError("cboId", "CboIdd não encontrado.");

                }
            }

            // Both field checks run whatever happened above, so one call can report every missing
            // field at once.
            if (string.IsNullOrEmpty(objeto.Descricao))
            {
                validationDictionary.AddError("descricao", "Descricao deve conter um valor");

            }
            if (string.IsNullOrEmpty(objeto.CodigoCBO))
            {
                validationDictionary.AddError("codigoCBO", "Codigo deve conter um valor");

            }

            return validationDictionary.IsValid;
        }

        public Tuple<bool, CBO> Create(CBO objeto)
        {
            if (!Validate(objeto, false))
            {
                return new Tuple<bool, CBO>(false, objeto);
            }

            unitOfWork.CreateTransaction();
            try
            {
                // The current largest CBOId is read before the insert and passed to AddIncrement
                // together with the entity.
                repository.AddIncrement(objeto, repository.Max(s => s.CBOId));
                // Save runs before Commit so the pending changes are written inside the open
                // transaction.
                unitOfWork.Save();
                unitOfWork.Commit();

                return new Tuple<bool, CBO>(true, objeto);
            }
            catch (Exception)
            {
                unitOfWork.Rollback();
                return new Tuple<bool, CBO>(false, objeto);

            }


        }

        public void Delete(int id)
        {
            try
            {
                // CreateTransaction sits inside the try here, unlike in Create, so a failure while
                // opening it also reaches Rollback.
                unitOfWork.CreateTransaction();
                CBO entity = repository.Get(w => w.CBOId == id);
                repository.Delete(entity);
                unitOfWork.Save();
                unitOfWork.Commit();
            }
            catch (Exception)
            {
                unitOfWork.Rollback();
                // Unlike Create and Update, a failure reaches the caller after the rollback
                // instead of turning into a false result.
                throw;
            }
        }

        public GetCboDTO Get(CBO pesquisaEpi, int? page, int? pageSize, string typeSort = "asc", string sort = "", bool incluiDemitidos = false)
        {
            // where starts as null and is built up by AppendExpression. The base filter CBOId > 0
            // is appended first, and the optional filters below are added only when that produced
            // a non-null expression.
            System.Linq.Expressions.Expression<Func<CBO, bool>> where = null;
            System.Linq.Expressions.Expression<Func<CBO, bool>> filter = model => model.CBOId > 0;

            where = where.AppendExpression(filter, "AND");
            if (where != null)
            {
                if (pesquisaEpi.CBOId > 0)
                {
                    filter = model => model.CBOId == pesquisaEpi.CBOId;
                    where = where.AppendExpression(filter, "AND");
                }

                if (!string.IsNullOrEmpty(pesquisaEpi.Descricao))
                {
                    // The match is case-insensitive because both sides are upper-cased, and it
                    // accepts any substring, so "mec" matches "MECANICO".
                    filter = model => model.Descricao.ToUpper().Contains(pesquisaEpi.Descricao.ToUpper());
                    where = where.AppendExpression(filter, "AND");
                }

                // The filter applies only when the search object sets Descontinuada, so null
                // returns both values.
                if (pesquisaEpi.Descontinuada.HasValue)
                {
                    filter = model => model.Descontinuada == pesquisaEpi.Descontinuada.Value;
                    where = where.AppendExpression(filter, "AND");
                }
            }

            // If either paging value is missing, both are reset, so page 3 with no size becomes
            // page 0 of size 10.
            if (!page.HasValue || !pageSize.HasValue)
            {
                page = 0;
                pageSize = 10;
            }

            // Skip is page times pageSize, so page 2 of size 10 skips 20 rows. Sort becomes "field
            // direction", such as "Descricao desc", or an empty string when no field is given.
            var retorno = repository.Get2(where, s => new CBO
            {
                CBOId = s.CBOId,
                CodigoCBO = s.CodigoCBO,
                Descricao = s.Descricao,
                Sinonimo = s.Sinonimo,
                Descontinuada = s.Descontinuada
            }, string.IsNullOrEmpty(sort) ? "" : $"{sort} {typeSort}", pageSize.Value, page.Value * pageSize.Value).ToList();

            // The count uses the same filter without paging, so it gives the full number of
            // matches.
            int total = repository.Count(where);

            // TotalPages rounds up: 25 matches at 10 per page gives (25 + 9) / 10 = 3. A pageSize
            // of 0 yields 0 pages instead of dividing by zero.
            return new GetCboDTO
            {
                PageIndex = page.Value,
                PageSize = pageSize.Value,
                TotalCount = total,
                TotalPages = pageSize.Value > 0 ? (total + pageSize.Value - 1) / pageSize.Value : 0,
                Items = retorno.ToList()
            };
        }

        public CBO GetById(int id)
        {
            return repository.GetAll(w => w.CBOId == id).FirstOrDefault();
        }

        public IValidationDictionary GetErrors()
        {
            return validationDictionary;
        }

        public int NewId()
        {
            // Reads the current maximum without reserving it, so a maximum of 41 returns 42.
            return repository.Max(m => m.CBOId) + 1;
        }

        public Tuple<bool, CBO> Update(CBO objeto)
        {
            // Validation runs before the transaction, so an invalid object never opens one. The id
            // must be nonzero and already stored.
            if (!Validate(objeto, true))
            {
                return new Tuple<bool, CBO>(false, objeto);
            }
            try
            {
                unitOfWork.CreateTransaction();

                repository.Update(objeto);
                unitOfWork.Save();
                unitOfWork.Commit();

                return new Tuple<bool, CBO>(true, objeto);
            }
            catch (Exception)
            {
                unitOfWork.Rollback();
                return new Tuple<bool, CBO>(false, objeto);

            }

        }

        /// <summary>
        /// No report template exists for this listing and no controller asks for one.
        /// </summary>
        public MemoryStream Report(GetCboDTO data)
        {
            throw new NotSupportedException();
        }
    }
}

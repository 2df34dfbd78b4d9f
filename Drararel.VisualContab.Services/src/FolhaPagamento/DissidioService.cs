/*
 * Maintains Dissidio records: create, update, delete, lookup by id and a filtered, paged list,
 * through the same IBaseService contract as the dependant service. Changes run inside a
 * unit-of-work transaction that is saved and committed, or rolled back on an exception; Create and
 * Update report failure as a false flag while Delete rethrows. Validate requires Descricao, Tipo
 * and DataDissidio, plus an existing DissidioId on update, and records its messages in the
 * dictionary exposed by GetErrors. The listing ANDs a filter for each non-empty search field, then
 * fetches one page and a total count with that same filter.
 */
using System;
using System.Linq;
using Drararel.VisualContab.Domain.Entities;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.Framework.Core.Extensions;
using System.Linq.Expressions;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;
using Drararel.VisualContab.Services.Base;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DataAccess.Context.Repositories;
using Microsoft.EntityFrameworkCore;
using Drararel.VisualContab.Service.Validate;

namespace Drararel.VisualContab.Services.FolhaPagamento
{
    public class DissidioService : IBaseService<Dissidio, GetDissidioDTO>
    {

        private readonly IUnitOfWork unitOfWork;
        private readonly IBaseRepository<Dissidio> dissidioRepository;
        private readonly IValidationDictionary validationDictionary;
        
        public DissidioService(IUnitOfWork unitOfWork,IValidationDictionary validationDictionary, IBaseRepository<Dissidio> DissidioRepository)
        {
            this.unitOfWork = unitOfWork;
            this.validationDictionary = validationDictionary;
            this.dissidioRepository = DissidioRepository;
           
        }

        public Tuple<bool, Dissidio> Create(Dissidio dissidio)
        {
            if (!Validate(dissidio, false))
                return new Tuple<bool, Dissidio>(false, dissidio);

            unitOfWork.CreateTransaction();
            try
            {
                // The new id is derived from the current maximum DissidioId; Save and Commit sit
                // in the same try, so a failure in either is rolled back and reported as false.
                dissidioRepository.AddIncrement(dissidio, dissidioRepository.Max(s => s.DissidioId));
                unitOfWork.Save();
                unitOfWork.Commit();
                return new Tuple<bool, Dissidio>(true, dissidio);
            }
            catch (Exception ex)
            {
                unitOfWork.Rollback();
                return new Tuple<bool, Dissidio>(false, dissidio);
            }
        }

        public void Delete(int id)
        {
            try
            {
                // The row is loaded before the transaction opens; any exception is followed by
                // Rollback and then rethrown to the caller.
                Dissidio dissidio = dissidioRepository.Get(w => w.DissidioId == id, false);
                unitOfWork.CreateTransaction();
                dissidioRepository.Delete(dissidio);
                unitOfWork.Save();
                unitOfWork.Commit();
            }
            catch (Exception ex)
            {
                unitOfWork.Rollback();
                throw;
            }
        }

        public GetDissidioDTO Get(Dissidio pesquisaDissidio, int? page, int? pageSize, string typeSort = "asc", string sort = "", bool incluiDemitidos = false)
        {
            Expression<Func<Dissidio, bool>> whereQuery = null;
            #region Query Search

            // Every id of at least -1 meets this seed condition, so whereQuery is non-null before
            // the optional filters are ANDed on.
            Expression<Func<Dissidio, bool>> expIdEq = model => model.DissidioId >= -1;

            whereQuery = ExpressionExtension<Dissidio>.AppendExpression(whereQuery, expIdEq, "AND");

            if (whereQuery != null)
            {
                if(!String.IsNullOrEmpty(pesquisaDissidio.Tipo))
                {
                    // Case-insensitive substring match on Tipo, since both sides are upper-cased.
                    expIdEq = model => model.Tipo.ToUpper().Contains(pesquisaDissidio.Tipo.ToUpper());
                    whereQuery = ExpressionExtension<Dissidio>.AppendExpression(whereQuery, expIdEq, "AND");
                }

                if (pesquisaDissidio.DataDissidio.HasValue)
                {
                    // Compares only the date part, so searching for a day matches a record at any
                    // time on that day.
                    expIdEq = model => 
                        model.DataDissidio.Value.Date == pesquisaDissidio.DataDissidio.Value.Date;

                    whereQuery = ExpressionExtension<Dissidio>.AppendExpression(whereQuery, expIdEq, "AND");
                }

                if (!String.IsNullOrEmpty(pesquisaDissidio.Descricao))
                {
                    expIdEq = model => 
                        model.Descricao.ToUpper().Contains(pesquisaDissidio.Descricao.ToUpper());

                    whereQuery = ExpressionExtension<Dissidio>.AppendExpression(whereQuery, expIdEq, "AND");
                }
            }
            #endregion

            // Both values fall back together, so a missing page or size gives page 0 of size 10.
            if (page == null || pageSize == null)
            {
                page = 0;
                pageSize = 10;
            }

            // Fetches pageSize projected rows after skipping page * pageSize, e.g. page 1 of size
            // 10 skips 10. With no sort column an empty sort string is passed, whereas the
            // dependant listing falls back to its id.
            var results = dissidioRepository.Get2(whereQuery,
              s => new Dissidio
              {
                  DissidioId = s.DissidioId, 
                  Tipo = s.Tipo, 
                  Descricao = s.Descricao,
                  DataDissidio = s.DataDissidio
              },
              sort: string.IsNullOrEmpty(sort) ? "" : sort + " " + typeSort,
              pageSize.Value,
              page.Value * pageSize.Value, s => null);

            // Same filter without paging, so the count covers all pages.
            var totalCount = dissidioRepository.Count(whereQuery);

            
            // TotalPages rounds up, e.g. 7 rows at size 5 gives (7 + 4) / 5 = 2; size 0 gives 0.
            var t = new GetDissidioDTO()
            {
                PageIndex = page.Value,
                PageSize = pageSize.Value,
                TotalCount = totalCount,
                TotalPages = pageSize.Value > 0 ? (totalCount + pageSize.Value - 1) / pageSize.Value : 0,
                Items = results.ToList()
            };

            return t;
        }

        public Dissidio GetById(int id)
        {
            // Loads the full entity matching the id instead of a column projection.
            return dissidioRepository.Get(w=> w.DissidioId == id, true);
        }

        public IValidationDictionary GetErrors()
        {
            return this.validationDictionary;
        }

        public int NewId()
        {
            // Current maximum DissidioId plus one, e.g. 9 gives 10, computed at call time without
            // reserving it.
            return dissidioRepository.Max(m => m.DissidioId)+1;
        }

        public Tuple<bool, Dissidio> Update(Dissidio objeto)
        {
            if (!Validate(objeto, true))
                return new Tuple<bool, Dissidio>(false, objeto);

            try
            {
                unitOfWork.CreateTransaction();

                dissidioRepository.Update(objeto);

                unitOfWork.Save();
                unitOfWork.Commit();

                return new Tuple<bool, Dissidio>(true, objeto);
            }
            catch (Exception ex)
            {
                // Failures in update, save or commit are rolled back and surface only as a false
                // flag.
                unitOfWork.Rollback();
                return new Tuple<bool, Dissidio>(false, objeto);
            }
        }

        public bool Validate(Dissidio objeto, bool update)
        {
            if (update)
            {
                // Update needs a non-zero id that matches a stored row; create skips both checks.
                if (objeto.DissidioId == 0)
                {
                    validationDictionary.AddError("DissidioId", "DissidioId é obrigatório.");
                }
                else if (dissidioRepository.GetAll(w => w.DissidioId == objeto.DissidioId).FirstOrDefault() == null)
                {
                    validationDictionary.AddError("DissidioId", "DissidioId não encontrado.");
                }
            }

            // Each missing field adds its own error, so every missing field is reported after one
            // call.
            if (String.IsNullOrEmpty(objeto.Descricao))
            {
                validationDictionary.AddError("Descricao", "Descrição deve conter um valor");
            }
            if (String.IsNullOrEmpty(objeto.Tipo))
            {
                validationDictionary.AddError("Tipo", "Tipo deve conter um valor");
            }
            if (!objeto.DataDissidio.HasValue)
            {
                validationDictionary.AddError("DataDissidio", "Data Dissidio deve conter uma data");
            }

            // False whenever the dictionary holds any error.
            return validationDictionary.IsValid;
        }

        /// <summary>
        /// No report template exists for this listing and no controller asks for one.
        /// </summary>
        public MemoryStream Report(GetDissidioDTO data)
        {
            throw new NotSupportedException();
        }
    }
}

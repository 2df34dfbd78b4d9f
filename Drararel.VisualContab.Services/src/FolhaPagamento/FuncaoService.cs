/*
 * Handles create, read, update and delete of Funcao records over a generic repository and a unit
 * of work. Create and Update first run Validate, which writes field errors into the injected
 * validation dictionary, and stop before any transaction if it reports invalid; callers read the
 * messages back through GetErrors. Each write opens a transaction, saves and commits, and rolls
 * back on any exception. Get builds one filter expression from the search object, then loads a
 * projected page and a total count with that same filter.
 */
using Drararel.Framework.Core.Extensions;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.Service.Validate;
using Drararel.VisualContab.Services.Base;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;

using System;
using System.Linq;

namespace Drararel.VisualContab.Services.FolhaPagamento
{
    public class FuncaoService : IBaseService<Funcao, GetFuncaoDTO>
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IBaseRepository<Funcao> repository;
        /// <summary>
        /// Shared by every Validate call on this instance and handed out by GetErrors; nothing in
        /// this class clears it, so errors stay between calls.
        /// </summary>
        private readonly IValidationDictionary validationDictionary;
        public FuncaoService(IUnitOfWork unitOfWork, IBaseRepository<Funcao> repository, IValidationDictionary validationDictionary)
        {
            this.unitOfWork = unitOfWork;
            this.repository = repository;
            this.validationDictionary = validationDictionary;
        }

        /// <summary>
        /// Adds one error per failed rule and returns the dictionary's overall IsValid, so errors
        /// already present from an earlier call also make this return false. The update flag adds
        /// the key checks: a zero FuncaoId is rejected outright, otherwise the id must match an
        /// existing row.
        /// </summary>
        public bool Validate(Funcao objeto, bool update)
        {
            if (update)
            {
                // Validar se o Funcao existe
                if (objeto.FuncaoId == 0)
                    validationDictionary.AddError("funcaoId", "FuncaoId é obrigatório.");
                else if (repository.GetAll(w => w.FuncaoId == objeto.FuncaoId).FirstOrDefault() == null)
                    validationDictionary.AddError("funcaoId", "FuncaoId não encontrado.");
            }

            // Validar descricao
            if (string.IsNullOrEmpty(objeto.Descricao))
                validationDictionary.AddError("descricao", "Descricao deve conter um valor");

            // Validar CBO
            if (objeto.CboId is null or 0)
                validationDictionary.AddError("cboId", "CBO deve ser selecionado");

            return validationDictionary.IsValid;
        }

        public Tuple<bool, Funcao> Create(Funcao objeto)
        {
            // Validation runs before the transaction, so an invalid object returns false without
            // touching the database.
            if (!Validate(objeto, false))
                return new Tuple<bool, Funcao>(false, objeto);

            unitOfWork.CreateTransaction();
            try
            {
                // The current highest FuncaoId is read inside the transaction and passed with the
                // entity to AddIncrement.
                this.repository.AddIncrement(objeto, repository.Max(s => s.FuncaoId));
                unitOfWork.Save();

                unitOfWork.Commit();
                return new Tuple<bool, Funcao>(true, objeto);
            }
            catch (Exception)
            {
                // Any failure is swallowed here: the caller sees only false with the same object,
                // unlike Delete, which rethrows.
                unitOfWork.Rollback();
                return new Tuple<bool, Funcao>(false, objeto);
            }
        }

        public void Delete(int id)
        {
            try
            {
                // The transaction opens inside the try, so a failure while opening it also leads
                // to Rollback before the rethrow.
                unitOfWork.CreateTransaction();
                var model = this.repository.Get(w => w.FuncaoId == id, false);
                this.repository.Delete(model);
                unitOfWork.Save();

                unitOfWork.Commit();
            }
            catch (Exception)
            {
                unitOfWork.Rollback();
                throw;
            }
        }

        public GetFuncaoDTO Get(Funcao pesquisaFuncao, int? page, int? pageSize, string typeSort, string sort, bool incluiDemitidos = false)
        {
            System.Linq.Expressions.Expression<Func<Funcao, bool>> where = null;
            // Base predicate keeps only rows with a positive FuncaoId; the optional filters below
            // are ANDed onto it.
            System.Linq.Expressions.Expression<Func<Funcao, bool>> andWhere = model => model.FuncaoId > 0;
            where = ExpressionExtension<Funcao>.AppendExpression(where, andWhere, "AND");

            if (where != null)
            {
                if (pesquisaFuncao.FuncaoId > 0)
                {
                    andWhere = model => model.FuncaoId == pesquisaFuncao.FuncaoId;
                    where = ExpressionExtension<Funcao>.AppendExpression(where, andWhere, "AND");
                }
                if (!string.IsNullOrEmpty(pesquisaFuncao.Descricao))
                {
                    // Case-insensitive substring match: searching "vend" matches a Descricao of
                    // "Vendedor".
                    andWhere = model => model.Descricao.ToUpper().Contains(pesquisaFuncao.Descricao.ToUpper());
                    where = ExpressionExtension<Funcao>.AppendExpression(where, andWhere, "AND");
                }
            }

            // If either paging value is missing both are reset, so page 3 with no pageSize becomes
            // page 0 with size 10.
            if (!page.HasValue || !pageSize.HasValue)
            {
                page = 0;
                pageSize = 10;
            }
            // With sort "Descricao" and typeSort "desc" the order string is "Descricao desc"; an
            // empty sort falls back to FuncaoId and ignores typeSort.
            string order = string.IsNullOrEmpty(sort) ? "FuncaoId" : sort + " " + typeSort;
            // Only FuncaoId, Descricao and CboId are filled in each returned item; the skip is
            // page times pageSize, so page 2 of size 10 skips 20 rows.
            var itemsFuncao = repository.Get2(where, s => new Funcao
            {
                FuncaoId = s.FuncaoId,
                Descricao = s.Descricao,
                CboId = s.CboId
            }, order, pageSize ?? 10, (page ?? 0) * (pageSize ?? 10)).ToList();
            // The count uses the same filter without paging, so it covers all matching rows, not
            // just this page.
            var totalCount = repository.Count(where);

            // TotalPages is a ceiling division: 23 rows at size 10 gives (23 + 9) / 10 = 3; a
            // pageSize of 0 yields 0 pages instead of dividing by zero.
            return new GetFuncaoDTO
            {
                PageIndex = page.Value,
                PageSize = pageSize.Value,
                TotalCount = totalCount,
                TotalPages = pageSize.Value > 0 ? (totalCount + pageSize.Value - 1) / pageSize.Value : 0,
                Items = itemsFuncao.ToList()
            };
        }

        public Funcao GetById(int id)
        {
            return repository.Get(w => w.FuncaoId == id, true);
        }
        public IValidationDictionary GetErrors()
        {
            return this.validationDictionary;
        }

        public int NewId()
        {
            // Only reads the current maximum and adds one, so a highest id of 41 returns 42;
            // nothing is reserved or saved.
            return repository.Max(m => m.FuncaoId) + 1;
        }

        public Tuple<bool, Funcao> Update(Funcao objeto)
        {
            // Update validation also confirms the FuncaoId exists before the repository update
            // runs.
            if (!Validate(objeto, true))
                return new Tuple<bool, Funcao>(false, objeto);

            try
            {
                unitOfWork.CreateTransaction();

                this.repository.Update(objeto);
                unitOfWork.Save();
                unitOfWork.Commit();

                return new Tuple<bool, Funcao>(true, objeto);
            }
            catch (Exception)
            {
                unitOfWork.Rollback();
                return new Tuple<bool, Funcao>(false, objeto);
            }
        }

        /// <summary>
        /// No report template exists for this listing and no controller asks for one.
        /// </summary>
        public MemoryStream Report(GetFuncaoDTO data)
        {
            throw new NotSupportedException();
        }
    }
}

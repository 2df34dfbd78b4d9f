/*
 * Manages PlanoSaude records through an injected repository, unit of work and validation
 * dictionary. Validate checks the id on updates, plus Nome, CNPJ and RegistroANS, and Create and
 * Update write only after it passes, inside a unit-of-work transaction that is rolled back on any
 * exception. Get turns the non-empty text fields of a search object into case-insensitive contains
 * filters ANDed together, then returns one projected page along with a total count computed from
 * the same filter.
 */
using Drararel.Framework.Core.Extensions;
using Drararel.Framework.Core.Utils;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Service.Validate;
using Drararel.VisualContab.Services.Base;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;
using System.Linq.Expressions;

namespace Drararel.VisualContab.Services.FolhaPagamento
{
    public class PlanoSaudeService : IBaseService<PlanoSaude, GetPlanoSaudeDTO>
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IBaseRepository<PlanoSaude> repository;
        /// <summary>
        /// Shared by all calls on this instance: Validate fills it and GetErrors hands it back, so
        /// a false result from Create or Update is explained here.
        /// </summary>
        private readonly IValidationDictionary validationDictionary;

        public PlanoSaudeService(IUnitOfWork unitOfWork,
                               IBaseRepository<PlanoSaude> repository,
                               IValidationDictionary validationDictionary)
        {
            this.unitOfWork = unitOfWork;
            this.repository = repository;
            this.validationDictionary = validationDictionary;
        }

        /// <summary>
        /// Each failed check adds its own entry, so one call can report several fields at once; for
        /// example, a blank Nome and a blank CNPJ add two errors. The return value is the
        /// dictionary's IsValid.
        /// </summary>
        public bool Validate(PlanoSaude objeto, bool update)
        {
            var newValid = validationDictionary.ModelState.IsValid;
            if (update)
            {
                var planoSaudeId = objeto.PlanoSaudeId;
                // On update, an id of 0 is reported as missing; any other id must match a stored
                // row.
                if (planoSaudeId == 0)
                {
                    validationDictionary.AddError("planosaudeId", "PlanoSaudeId é obrigatório.");
                }
                else
                {
                    var exits = repository.GetAll(w => w.PlanoSaudeId == objeto.PlanoSaudeId).FirstOrDefault();
                    if (exits == null)
                    {
                        validationDictionary.AddError("planosaudeId", "PlanoSaudeId não encontrado.");
                    }
                }

            }
            if (string.IsNullOrEmpty(objeto.Nome))
            {
                validationDictionary.AddError("nome", "Nome deve conter um valor");
            }

            if (string.IsNullOrEmpty(objeto.CNPJ))
            {
                validationDictionary.AddError("cnpj", "CNPJ deve conter um valor");
            }
            else
            {
                // Validacao.ValidarCnpj is reached only for a non-empty CNPJ, so the field never
                // gets both the empty error and the invalid error.
                if (!Validacao.ValidarCnpj(objeto.CNPJ))
                {
                    validationDictionary.AddError("cnpj", "CNPJ inválido");
                }
            }

            // Only a null or empty value is rejected here; no length or digit check is made on
            // RegistroANS.
            if (string.IsNullOrEmpty(objeto.RegistroANS))
            {
                validationDictionary.AddError("registroANS", "RegistroANS deve conter um valor de 6 digitos");
            }

            return validationDictionary.IsValid;
        }

        public Tuple<bool, PlanoSaude> Create(PlanoSaude planoSaude)
        {
            // Insert mode skips the id checks; the current maximum id is passed to AddIncrement
            // below.
            if (!Validate(planoSaude, false))
            {
                return new Tuple<bool, PlanoSaude>(false, planoSaude);
            }
            unitOfWork.CreateTransaction();
            try
            {
                // The current highest PlanoSaudeId is handed to AddIncrement with the new object
                // before Save writes it.
                repository.AddIncrement(planoSaude, repository.Max(s => s.PlanoSaudeId));
                unitOfWork.Save();
                unitOfWork.Commit();
                return new Tuple<bool, PlanoSaude>(true, planoSaude);
            }
            catch (Exception)
            {
                // Failures are swallowed: the transaction is rolled back and the tuple carries
                // false; the exception itself never reaches the caller.
                unitOfWork.Rollback();
                return new Tuple<bool, PlanoSaude>(false, planoSaude);
            }
        }

        public void Delete(int id)
        {
            try
            {
                // The row is looked up before the transaction opens; any exception from the lookup
                // or the delete leads to Rollback and is then rethrown.
                var planoSaude = repository.Get(w => w.PlanoSaudeId == id, false);
                unitOfWork.CreateTransaction();
                repository.Delete(planoSaude);
                unitOfWork.Save();
                unitOfWork.Commit();
            }
            catch (Exception)
            {
                unitOfWork.Rollback();
                throw;
            }
        }

        public GetPlanoSaudeDTO Get(PlanoSaude pesquisaPlanoSaude,
                                 int? page,
                                 int? pageSize,
                                 string typeSort = "asc",
                                 string sort = "",
                                 bool incluiDemitidos = false)
        {
            Expression<Func<PlanoSaude, bool>> predicate = null;
            // Seeds predicate with PlanoSaudeId >= -1 so the optional filters below have a
            // non-null expression to AND onto.
            Expression<Func<PlanoSaude, bool>> itemPredicate = model => model.PlanoSaudeId >= -1;
            predicate = predicate.AppendExpression(itemPredicate, "AND");

            if (predicate != null)
            {
                // Each non-empty search field adds its own upper-cased contains test, and all
                // present fields must match; for example, a Nome fragment plus a CNPJ fragment
                // returns only rows matching both.
                if (!string.IsNullOrEmpty(pesquisaPlanoSaude.Nome))
                {
                    itemPredicate = model => model.Nome.ToUpper().Contains(pesquisaPlanoSaude.Nome.ToUpper());
                    predicate = predicate.AppendExpression(itemPredicate, "AND");
                }

                if (!string.IsNullOrEmpty(pesquisaPlanoSaude.CNPJ))
                {
                    itemPredicate = model => model.CNPJ.ToUpper().Contains(pesquisaPlanoSaude.CNPJ.ToUpper());
                    predicate = predicate.AppendExpression(itemPredicate, "AND");
                }

                if (!string.IsNullOrEmpty(pesquisaPlanoSaude.RegistroANS))
                {
                    itemPredicate = model => model.RegistroANS.ToUpper().Contains(pesquisaPlanoSaude.RegistroANS.ToUpper());
                    predicate = predicate.AppendExpression(itemPredicate, "AND");
                }
            }

            // A missing page or pageSize resets both to the first page of 10 rows.
            if ((page == null) || (pageSize == null))
            {
                page = 0;
                pageSize = 10;
            }

            // The sort text is e.g. "Nome asc" when sort is set and empty otherwise; rows skipped
            // equal page times pageSize, so page 3 at size 10 skips 30. Only the id, Nome, CNPJ
            // and RegistroANS are copied into the results.
            var listaItens = repository.Get2(predicate,
                p => new PlanoSaude
                {
                    PlanoSaudeId = p.PlanoSaudeId,
                    Nome = p.Nome,
                    CNPJ = p.CNPJ,
                    RegistroANS = p.RegistroANS
                }, (string.IsNullOrEmpty(sort) ? "" : sort + " " + typeSort),
                                   (int)pageSize, (int)page * (int)pageSize)
                                   .ToList();
            // Uses the unpaged predicate, so TotalCount reflects all matching rows.
            var totalCount = repository.Count(predicate);

            // TotalPages rounds up: 31 matches at size 10 gives (31 + 9) / 10 = 4; a page size of
            // 0 gives 0.
            var itensMovPaginado = new GetPlanoSaudeDTO{
                PageIndex = (int) page,
                PageSize = (int) pageSize,
                TotalCount = (int) totalCount,
                TotalPages = (int) pageSize > 0 ? (totalCount + (int) pageSize - 1) / (int) pageSize : 0,
                Items = listaItens.ToList()
            };
            return itensMovPaginado;
        }

        public PlanoSaude GetById(int id)
        {
            return repository.Get(w => w.PlanoSaudeId == id, true);
        }

        public IValidationDictionary GetErrors()
        {
            return validationDictionary;
        }

        public int NewId()
        {
            // Current highest PlanoSaudeId plus one, e.g. 12 gives 13; nothing here reserves it.
            var id = repository.Max(m => m.PlanoSaudeId) + 1;
            return id;
        }

        public Tuple<bool, PlanoSaude> Update(PlanoSaude objeto)
        {
            // Update mode requires a non-zero id that already exists before writing.
            if (!Validate(objeto, true))
            {
                return new Tuple<bool, PlanoSaude>(false, objeto);
            }
            try
            {
                unitOfWork.CreateTransaction();
                repository.Update(objeto);
                unitOfWork.Save();
                unitOfWork.Commit();
                return new Tuple<bool, PlanoSaude>(true, objeto);
            }
            catch (Exception)
            {
                unitOfWork.Rollback();
                return new Tuple<bool, PlanoSaude>(false, objeto);
            }
        }

        /// <summary>
        /// No report template exists for this listing and no controller asks for one.
        /// </summary>
        public MemoryStream Report(GetPlanoSaudeDTO data)
        {
            throw new NotSupportedException();
        }
    }
}

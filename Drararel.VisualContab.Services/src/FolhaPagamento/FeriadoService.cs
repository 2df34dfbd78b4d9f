/*
 * Maintains Feriado records through a repository and a unit of work. Create and Update first run
 * Validate, which records its errors in the injected validation dictionary, and save inside a
 * transaction only when validation passes; the tuple's bool reports the outcome. Validate requires
 * a description, a date and a type, plus a Uf or a MunicipioId for two of the type values. Get
 * turns the filled fields of a search object into an AND-combined filter and returns one projected
 * page, sorted by FeriadoId unless a sort is given. It also counts every match for the paging
 * totals.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.Framework.Core.Extensions;
using Drararel.VisualContab.Service.Validate;
using System.ComponentModel.DataAnnotations;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;

namespace Drararel.VisualContab.Services.FolhaPagamento
{
    public class FeriadoService : Drararel.VisualContab.Services.Base.IBaseService<Domain.FolhaPagamento.Feriado, GetFeriadoDTO>
    {
        private readonly Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces.IUnitOfWork unitOfWork;
        private readonly Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces.IBaseRepository<Domain.FolhaPagamento.Feriado> repository;
        /// <summary>
        /// Errors accumulate here across calls because Validate never clears the dictionary;
        /// GetErrors hands this same instance to callers.
        /// </summary>
        private readonly Drararel.VisualContab.Service.Validate.IValidationDictionary validationDictionary;

        public FeriadoService(
            Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces.IUnitOfWork unitOfWork,
            Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces.IBaseRepository<Domain.FolhaPagamento.Feriado> repository,
            Drararel.VisualContab.Service.Validate.IValidationDictionary validationDictionary)
        {
            this.unitOfWork = unitOfWork;
            this.repository = repository;
            this.validationDictionary = validationDictionary;
        }

        public bool Validate(Domain.FolhaPagamento.Feriado objeto, bool update)
        {
            if (update)
            {
                // On update, an id of 0 is reported as missing and any other id must already
                // exist; creates skip both checks.
                if (objeto.FeriadoId == 0)
                {
                    validationDictionary.AddError("feriadoId", "FeriadoId é obrigatório.");
                }
                else if (repository.GetAll(w => w.FeriadoId == objeto.FeriadoId).FirstOrDefault() == null)
                {
                    validationDictionary.AddError("feriadoId", "FeriadoId não encontrado.");
                }
            }

            if (string.IsNullOrEmpty(objeto.Descricao))
            {
                validationDictionary.AddError("descricao", "Descricao deve conter um valor");
            }

            // Data counts as missing when it is null or still at DateTime.MinValue, the default of
            // an unset DateTime.
            if (objeto.Data == null || objeto.Data == DateTime.MinValue)
                validationDictionary.AddError("data", "Data  é obrigatória.");
            // Tipo 0 and null are both treated as no type.
            if (objeto.Tipo == 0 || objeto.Tipo == null)
                validationDictionary.AddError("tipo", "Tipo  é obrigatório.");

            // Tipo 2 also needs Uf and Tipo 3 also needs MunicipioId; other types need neither.
            // Every check runs, so one call can record several errors.
            if (objeto.Tipo == 2 && objeto.Uf == null)
                validationDictionary.AddError("uf", "UF  é obrigatório.");
            if (objeto.Tipo == 3 && objeto.MunicipioId == null)
                validationDictionary.AddError("municipioId", "Municipio  é obrigatório.");
            return validationDictionary.IsValid;
        }

        public Tuple<bool, Domain.FolhaPagamento.Feriado> Create(Domain.FolhaPagamento.Feriado objeto)
        {
            if (!Validate(objeto, false))
            {
                return new Tuple<bool, Domain.FolhaPagamento.Feriado>(false, objeto);
            }

            // The highest current FeriadoId goes to AddIncrement inside the transaction, the same
            // value NewId adds one to.
            unitOfWork.CreateTransaction();
            try
            {
                repository.AddIncrement(objeto, repository.Max(s => s.FeriadoId));
                unitOfWork.Save();
                unitOfWork.Commit();
                return new Tuple<bool, Domain.FolhaPagamento.Feriado>(true, objeto);
            }
            catch (Exception)
            {
                // The exception is swallowed without adding a validation error, so a false result
                // with no recorded errors means the save failed.
                unitOfWork.Rollback();
                return new Tuple<bool, Domain.FolhaPagamento.Feriado>(false, objeto);
            }
        }

        public void Delete(int id)
        {
            try
            {
                // The transaction opens before the lookup, so a failure while loading the record
                // also reaches the rollback and is then rethrown to the caller.
                unitOfWork.CreateTransaction();
                var feriado = repository.Get(w => w.FeriadoId == id, false);

                repository.Delete(feriado);
                unitOfWork.Save();
                unitOfWork.Commit();
            }
            catch (Exception)
            {
                unitOfWork.Rollback();
                throw;
            }
        }

        public GetFeriadoDTO Get(Domain.FolhaPagamento.Feriado pesquisaFeriado, int? page, int? pageSize, string typeSort, string sort, bool incluiDemitidos = false)
        {
            Expression<Func<Domain.FolhaPagamento.Feriado, bool>> filter = null;

            // The seed condition on FeriadoId is the starting filter that the optional conditions
            // below are ANDed onto. A search field left at 0, null or empty adds no condition.
            Expression<Func<Domain.FolhaPagamento.Feriado, bool>> expression = model => model.FeriadoId >= -1;
            filter = ExpressionExtension<Domain.FolhaPagamento.Feriado>.AppendExpression(filter, expression, "AND");

            if (filter != null)
            {
                if (pesquisaFeriado.FeriadoId > 0)
                {
                    expression = model => model.FeriadoId == pesquisaFeriado.FeriadoId;
                    filter = ExpressionExtension<Domain.FolhaPagamento.Feriado>.AppendExpression(filter, expression, "AND");
                }

                if (!string.IsNullOrEmpty(pesquisaFeriado.Descricao))
                {
                    // Descricao matches as a case-insensitive substring, while Uf below must match
                    // exactly.
                    expression = model => model.Descricao.ToUpper().Contains(pesquisaFeriado.Descricao.ToUpper());
                    filter = ExpressionExtension<Domain.FolhaPagamento.Feriado>.AppendExpression(filter, expression, "AND");
                }

                if (pesquisaFeriado.Data.HasValue)
                {
                    // Only the date parts are compared, so a search value at any time of day
                    // matches the records on that calendar day.
                    expression = model => model.Data.Value.Date == pesquisaFeriado.Data.Value.Date;
                    filter = ExpressionExtension<Domain.FolhaPagamento.Feriado>.AppendExpression(filter, expression, "AND");
                }

                // Null and 0 both skip the Tipo condition, and MunicipioId below is handled the
                // same way.
                if (pesquisaFeriado.Tipo > 0 && pesquisaFeriado.Tipo.HasValue)
                {
                    expression = model => model.Tipo == pesquisaFeriado.Tipo;
                    filter = ExpressionExtension<Domain.FolhaPagamento.Feriado>.AppendExpression(filter, expression, "AND");
                }

                if (!string.IsNullOrEmpty(pesquisaFeriado.Uf))
                {
                    expression = model => model.Uf == pesquisaFeriado.Uf;
                    filter = ExpressionExtension<Domain.FolhaPagamento.Feriado>.AppendExpression(filter, expression, "AND");
                }

                if (pesquisaFeriado.MunicipioId > 0 && pesquisaFeriado.MunicipioId.HasValue)
                {
                    expression = model => model.MunicipioId == pesquisaFeriado.MunicipioId;
                    filter = ExpressionExtension<Domain.FolhaPagamento.Feriado>.AppendExpression(filter, expression, "AND");
                }
            }   

            // A missing page or size resets both, so page 4 with no size becomes page 0 with size
            // 10.
            if(!page.HasValue || !pageSize.HasValue)
            {
                page = 0;
                pageSize = 10;
            }

            // With no sort given, the page is ordered by FeriadoId with no direction; otherwise
            // sort and typeSort are joined, as in "Descricao desc".
            string _sort = string.IsNullOrEmpty(sort) ? "FeriadoId" : sort + " " + typeSort;
            int _pageSize = pageSize ?? 10;
            int _page = page ?? 0;

            // The skip is page times size, so page 2 with size 10 starts after 20 rows. The
            // projection copies the listed columns into new Feriado objects.
            var queryResult = repository.Get2(
                filter,
                s => new Domain.FolhaPagamento.Feriado
                {
                    FeriadoId = s.FeriadoId,
                    Descricao = s.Descricao,
                    Fixo = s.Fixo,
                    Data = s.Data,
                    Tipo = s.Tipo,
                    Uf = s.Uf,
                    MunicipioId = s.MunicipioId
                }, _sort, _pageSize, _page * _pageSize).ToList();
            // The total comes from the unpaged filter. TotalPages rounds up, so 25 rows at size 10
            // gives 3.
            int totalCount = repository.Count(filter);

            // A page size of 0 gives TotalPages 0 instead of a division by zero.
            return new GetFeriadoDTO
            {
                PageIndex = page.Value,
                PageSize = pageSize.Value,
                TotalCount = totalCount,
                TotalPages = pageSize.Value > 0 ? (totalCount + pageSize.Value - 1) / pageSize.Value : 0,
                Items = queryResult.ToList()
            };
            
        }

        public Domain.FolhaPagamento.Feriado GetById(int id)
        {
            return repository.Get(w => w.FeriadoId == id, true);
        }

        public IValidationDictionary GetErrors()
        {
            return validationDictionary;
        }

        public int NewId()
        {
            // With ids 3, 5 and 9 this returns 10.
            return repository.Max(m => m.FeriadoId) + 1;
        }

        public Tuple<bool, Domain.FolhaPagamento.Feriado> Update(Domain.FolhaPagamento.Feriado objeto)
        {
            // Passing true makes the id checks run before anything is written.
            if (!Validate(objeto, true))
            {
                return new Tuple<bool, Domain.FolhaPagamento.Feriado>(false, objeto);
            }

            try
            {
                unitOfWork.CreateTransaction();
                repository.Update(objeto);
                unitOfWork.Save();
                unitOfWork.Commit();
                return new Tuple<bool, Domain.FolhaPagamento.Feriado>(true, objeto);
            }
            catch (Exception)
            {
                unitOfWork.Rollback();
                return new Tuple<bool, Domain.FolhaPagamento.Feriado>(false, objeto);
            }
        }

        /// <summary>
        /// No report template exists for this listing and no controller asks for one.
        /// </summary>
        public MemoryStream Report(GetFeriadoDTO data)
        {
            throw new NotSupportedException();
        }
    }
}

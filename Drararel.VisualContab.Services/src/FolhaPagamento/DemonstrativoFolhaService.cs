/*
 * Manages DemonstrativoFolha records through a generic repository and a unit of work. Create and
 * Update validate first, then add or update the entity inside a transaction that is saved and
 * committed, or rolled back on any exception. Get builds its filter by AND-joining expressions,
 * fetches one page of projections holding only the id and description, and counts all matches to
 * fill the paging fields. Create and Update report failure as a false flag paired with the
 * unchanged input, while Delete rolls back and rethrows. Callers read validation messages through
 * GetErrors.
 */
using Drararel.Framework.Core.Extensions;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.FolhaPagamento;

namespace Drararel.VisualContab.Services.FolhaPagamento;

using Base;
using System.Linq.Expressions;
using Drararel.Framework.Core.ExceptionHandling.Exceptions;
using Drararel.VisualContab.Service.Validate;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;

public class DemonstrativoFolhaService : IBaseService<Drararel.VisualContab.DomainModel.FolhaPagamento.DemonstrativoFolha, GetDemonstrativoFolhaDTO>
{
    private readonly IBaseRepository<Drararel.VisualContab.DomainModel.FolhaPagamento.DemonstrativoFolha> repository;
    private readonly IUnitOfWork unitOfWork;
    /// <summary>
    /// Same instance is returned by GetErrors, so callers can read from it why Create or Update
    /// returned false.
    /// </summary>
    private readonly IValidationDictionary validationDictionary;

    public DemonstrativoFolhaService(IUnitOfWork unitOfWork, IBaseRepository<Drararel.VisualContab.DomainModel.FolhaPagamento.DemonstrativoFolha> repository, IValidationDictionary validationDictionary)
    {
        this.unitOfWork = unitOfWork;
        this.repository = repository;
        this.validationDictionary = validationDictionary;
    }

    public Tuple<bool, Drararel.VisualContab.DomainModel.FolhaPagamento.DemonstrativoFolha> Create(Drararel.VisualContab.DomainModel.FolhaPagamento.DemonstrativoFolha objeto)
    {
        // Validation runs before any transaction is opened, so a rejected object returns without
        // touching the unit of work.
        var isValid = Validate(objeto, false);

        if (!(isValid))
        {
            return new Tuple<bool, Drararel.VisualContab.DomainModel.FolhaPagamento.DemonstrativoFolha>(false, objeto);
        }

        unitOfWork.CreateTransaction();

        // Any exception from Add, Save or Commit is caught and turned into a false flag with the
        // input object, and the cause is not added to the validation dictionary.
        try
        {
            repository.Add(objeto);
            unitOfWork.Save();
            unitOfWork.Commit();

            return new Tuple<bool, Drararel.VisualContab.DomainModel.FolhaPagamento.DemonstrativoFolha>(true, objeto);
        }
        catch (Exception)
        {
            unitOfWork.Rollback();
            return new Tuple<bool, Drararel.VisualContab.DomainModel.FolhaPagamento.DemonstrativoFolha>(false, objeto);
        }
    }

    public void Delete(int id)
    {
        try
        {
            unitOfWork.CreateTransaction();

            // The entity is loaded inside the transaction, and the catch below rethrows after
            // Rollback, so callers still see the original exception.
            var d = repository.Get(w => w.DemonstrativoFolhaId == id, false);

            repository.Delete(d);

            unitOfWork.Save();
            unitOfWork.Commit();
        }
        catch (Exception)
        {
            unitOfWork.Rollback();
            throw;
        }
    }

    public GetDemonstrativoFolhaDTO Get(Drararel.VisualContab.DomainModel.FolhaPagamento.DemonstrativoFolha pesquisaObj, int? page, int? pageSize, string typeSort = "asc",
        string sort = "", bool incluiDemitidos = false)
    {
        Expression<Func<DemonstrativoFolha, bool>> expression = null;

        // The base condition DemonstrativoFolhaId > 0 seeds the filter so that the optional
        // conditions below are ANDed onto it.
        Expression<Func<DemonstrativoFolha, bool>> exp = model => model.DemonstrativoFolhaId > 0;

        expression = ExpressionExtension<DemonstrativoFolha>.AppendExpression(expression, exp, "AND");

        if (expression != null)
        {
            if(pesquisaObj.DemonstrativoFolhaId > 0)
            {
                exp = model => model.DemonstrativoFolhaId == pesquisaObj.DemonstrativoFolhaId;

                expression = ExpressionExtension<DemonstrativoFolha>.AppendExpression(expression, exp, "AND");
            }
            if (!string.IsNullOrEmpty(pesquisaObj.Descricao))
            {
                // Both sides are upper-cased, so the match ignores case: a search for "fol"
                // matches a description "Folha Mensal".
                exp = model => model.Descricao.ToUpper().Contains(pesquisaObj.Descricao.ToUpper());

                expression = ExpressionExtension<DemonstrativoFolha>.AppendExpression(expression, exp, "AND");
            }
        }

        // If either the page or the size is missing, both fall back to the first page of 10. Pages
        // are zero-based, so page 2 with size 10 skips 20 rows.
        if (!page.HasValue || !pageSize.HasValue)
        {
            page = 0;
            pageSize = 10;
        }



        // Only the id and the description are copied into the projected objects. An empty sort
        // passes an empty orderBy string, otherwise column and direction are joined, e.g.
        // "Descricao desc".
        var data = repository.Get2(
            filter: expression,
            selectExpression: s => new DemonstrativoFolha
            {
                DemonstrativoFolhaId = s.DemonstrativoFolhaId,
                Descricao = s.Descricao,

            },
            orderBy: string.IsNullOrEmpty(sort) ? "" : sort + " " + typeSort,
            pageSize: pageSize.Value,
            skipResults: page.Value * pageSize.Value
        ).ToList();

        // The count uses the same filter without paging, so it gives the total across all pages.
        var totalCount = repository.Count(expression);

        // TotalPages rounds up: 23 matches at 10 per page gives (23 + 9) / 10 = 3, and a page size
        // of 0 yields 0 instead of dividing by zero.
        var result = new GetDemonstrativoFolhaDTO()
        {
            PageIndex = page.Value,
            PageSize = pageSize.Value,
            TotalCount = totalCount,
            TotalPages = pageSize.Value > 0 ? (totalCount + pageSize.Value - 1) / pageSize.Value : 0,
            Items = data.ToList()
        };

        return result;
    }

    public DemonstrativoFolha GetById(int id)
    {
        return repository.Get(w => w.DemonstrativoFolhaId == id, false);
    }

    public IValidationDictionary GetErrors()
    {
        return validationDictionary;
    }

    public int NewId()
    {
        // The next id is the current highest id plus one, e.g. a highest id of 7 gives 8.
        return repository.Max(m => m.DemonstrativoFolhaId) + 1;
    }

    public Tuple<bool, Drararel.VisualContab.DomainModel.FolhaPagamento.DemonstrativoFolha> Update(Drararel.VisualContab.DomainModel.FolhaPagamento.DemonstrativoFolha objeto)
    {
        var isValid = Validate(objeto, true);
        if (!isValid)
        {
            return new Tuple<bool, Drararel.VisualContab.DomainModel.FolhaPagamento.DemonstrativoFolha>(false, objeto);
        }

        // Unlike Create, the transaction is opened inside the try, so an exception from
        // CreateTransaction also reaches Rollback and yields false.
        try
        {
            unitOfWork.CreateTransaction();

            repository.Update(objeto);

            unitOfWork.Save();
            unitOfWork.Commit();

            return new Tuple<bool, Drararel.VisualContab.DomainModel.FolhaPagamento.DemonstrativoFolha>(true, objeto);
        }
        catch (Exception)
        {
            unitOfWork.Rollback();
            return new Tuple<bool, Drararel.VisualContab.DomainModel.FolhaPagamento.DemonstrativoFolha>(false, objeto);
        }
    }

    public bool Validate(DemonstrativoFolha objeto, bool update)
    {
        return true;
    }

    /// <summary>
    /// No report template exists for this listing and no controller asks for one.
    /// </summary>
    public MemoryStream Report(GetDemonstrativoFolhaDTO data)
    {
        throw new NotSupportedException();
    }
}

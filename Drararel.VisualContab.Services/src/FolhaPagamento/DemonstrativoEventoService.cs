/*
 * Handles payslip lines (DemonstrativoEvento). Validate checks the keys against the repositories
 * and records errors in the injected validation dictionary; Create and Update call it before
 * opening a transaction through the unit of work. Get builds a filter from the search object,
 * loads the matching lines with the navigations DemonstrativoEventoRelatorio needs, turns them
 * into display DTOs, and sorts and pages them in memory. Report hands such a result to the same
 * helper for the PDF.
 */
using System.Linq.Expressions;
using Drararel.Framework.Core.Extensions;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.Service.Validate;
using Drararel.VisualContab.Services.Base;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;
using Drararel.VisualContab.Services.FolhaPagamento.Relatorio;
using Microsoft.EntityFrameworkCore;

namespace Drararel.VisualContab.Services.FolhaPagamento;

/// <summary>
/// Service for payslip lines: validation, paged search with the display text of each line,
/// create/update/delete and the payslip PDF.
/// </summary>
public class DemonstrativoEventoService : IBaseService<DemonstrativoEvento, GetDemonstrativoEventoDTO>
{
    private readonly IUnitOfWork unitOfWork;
    private readonly IBaseRepository<DemonstrativoEvento> demonstrativoEventoRepository;
    /// <summary>
    /// Returned by GetErrors; nothing in this service clears it, so errors stay in it across calls
    /// on the same instance.
    /// </summary>
    private readonly IValidationDictionary validationDictionary;

    public DemonstrativoEventoService(IUnitOfWork unitOfWork, IBaseRepository<DemonstrativoEvento> demonstrativoEventoRepository, IValidationDictionary validationDictionary)
    {
        this.unitOfWork = unitOfWork;
        this.demonstrativoEventoRepository = demonstrativoEventoRepository;
        this.validationDictionary = validationDictionary;
    }

    /// <summary>
    /// A line needs an existing payslip, an existing pay event and a worker (employee or partner).
    /// Errors accumulate in the shared validation dictionary.
    /// </summary>
    public bool Validate(DemonstrativoEvento objeto, bool update)
    {
        // Only an update checks the id, which must be set and must already exist; a create does
        // not look at it.
        if (update)
        {
            if (objeto.DemonstrativoEventoId == 0)
            {
                validationDictionary.AddError("demonstrativoEventoId", "DemonstrativoEventoId é obrigatório.");
            }
            else if (demonstrativoEventoRepository.Get(w => w.DemonstrativoEventoId == objeto.DemonstrativoEventoId, true) == null)
            {
                validationDictionary.AddError("demonstrativoEventoId", "DemonstrativoEventoId não encontrado.");
            }
        }

        // The payslip and event checks run on both create and update, and each missing key adds
        // its own error, so one call can report several.
        if (unitOfWork.DemonstrativoFolhaRepository.Get(w => w.DemonstrativoFolhaId == objeto.DemonstrativoFolhaId, true) == null)
        {
            validationDictionary.AddError("demonstrativoFolhaId", "Demonstrativo de folha não encontrado.");
        }

        if (unitOfWork.EventoRepository.Get(w => w.EventoId == objeto.EventoId, true) == null)
        {
            validationDictionary.AddError("eventoId", "Evento não encontrado.");
        }

        // Either id is enough; a line with both set also passes.
        if (!objeto.FuncionarioId.HasValue && !objeto.SocioId.HasValue)
        {
            validationDictionary.AddError("trabalhadorId", "Trabalhador é obrigatório.");
        }

        // The dictionary's overall validity, so errors added before this call also make it false.
        return validationDictionary.IsValid;
    }

    /// <summary>
    /// If validation fails, this returns false with the object as passed and never opens a
    /// transaction.
    /// </summary>
    public Tuple<bool, DemonstrativoEvento> Create(DemonstrativoEvento demonstrativoEvento)
    {
        if (!Validate(demonstrativoEvento, update: false))
        {
            return new Tuple<bool, DemonstrativoEvento>(false, demonstrativoEvento);
        }
        // This call is outside the try, so a failure here propagates to the caller instead of
        // returning false.
        unitOfWork.CreateTransaction();

        try
        {
            // The id comes from the database, as for the lines that the payroll run adds.
            demonstrativoEventoRepository.Add(demonstrativoEvento);
            // The add is written inside the open transaction, then committed.
            unitOfWork.Save();
            unitOfWork.Commit();

            return new Tuple<bool, DemonstrativoEvento>(true, demonstrativoEvento);
        }
        catch (Exception)
        {
            // Any failure in add, save or commit rolls back and reports false, and the exception
            // is discarded.
            unitOfWork.Rollback();
            return new Tuple<bool, DemonstrativoEvento>(false, demonstrativoEvento);
        }
    }

    public Tuple<bool, DemonstrativoEvento> Update(DemonstrativoEvento demonstrativoEvento)
    {
        if (!Validate(demonstrativoEvento, update: true))
        {
            return new Tuple<bool, DemonstrativoEvento>(false, demonstrativoEvento);
        }

        try
        {
            // Unlike in Create, opening the transaction is inside the try, so a failure here also
            // rolls back and returns false.
            unitOfWork.CreateTransaction();

            demonstrativoEventoRepository.Update(demonstrativoEvento);

            unitOfWork.Save();
            unitOfWork.Commit();

            return new Tuple<bool, DemonstrativoEvento>(true, demonstrativoEvento);
        }
        catch (Exception)
        {
            unitOfWork.Rollback();
            return new Tuple<bool, DemonstrativoEvento>(false, demonstrativoEvento);
        }
    }

    public void Delete(int id)
    {
        try
        {
            // Fetched before the transaction opens; from here on, any failure rolls back and is
            // rethrown rather than turned into a result.
            var demonstrativoEvento = demonstrativoEventoRepository.Get(w => w.DemonstrativoEventoId == id, false);

            unitOfWork.CreateTransaction();

            demonstrativoEventoRepository.Delete(demonstrativoEvento);

            unitOfWork.Save();
            unitOfWork.Commit();
        }
        catch (Exception)
        {
            unitOfWork.Rollback();
            throw;
        }
    }

    /// <summary>
    /// Filters by payslip, worker and event when they are above 0; the worker matches as employee
    /// (FuncionarioId) or as partner (SocioId). Rows carry the company, worker and event text; page
    /// is zero-based and the default order is by worker, payslip and event.
    /// </summary>
    public GetDemonstrativoEventoDTO Get(DemonstrativoEvento pesquisaObj, int? page, int? pageSize, string typeSort = "asc", string sort = "", bool incluiDemitidos = false)
    {
        // Base condition that every row must meet; each optional filter below is appended to it.
        Expression<Func<DemonstrativoEvento, bool>> expression = model => model.DemonstrativoEventoId > 0;

        if (pesquisaObj != null)
        {
            if (pesquisaObj.DemonstrativoFolhaId > 0)
                expression = ExpressionExtension<DemonstrativoEvento>.AppendExpression(expression, model => model.DemonstrativoFolhaId == pesquisaObj.DemonstrativoFolhaId);

            // Ids of 0 or less mean no filter. Example: FuncionarioId 0 and SocioId 7 give a
            // filter that matches only lines whose SocioId is 7.
            var funcionarioId = pesquisaObj.FuncionarioId > 0 ? pesquisaObj.FuncionarioId : null;
            var socioId = pesquisaObj.SocioId > 0 ? pesquisaObj.SocioId : null;
            if (funcionarioId.HasValue || socioId.HasValue)
                expression = ExpressionExtension<DemonstrativoEvento>.AppendExpression(expression,
                    model => (funcionarioId.HasValue && model.FuncionarioId == funcionarioId) || (socioId.HasValue && model.SocioId == socioId));

            if (pesquisaObj.EventoId > 0)
                expression = ExpressionExtension<DemonstrativoEvento>.AppendExpression(expression, model => model.EventoId == pesquisaObj.EventoId);
        }

        // Every matching row is loaded with its company, worker and event; sorting and paging then
        // run over the full converted list in memory.
        var itens = demonstrativoEventoRepository.GetAll(expression, null, DemonstrativoEventoRelatorio.Incluir)
            .Select(DemonstrativoEventoRelatorio.ParaDTO);

        // Example: with 23 matching rows, page 2 and pageSize 10, the result holds rows 21 to 23
        // and TotalPages is 3.
        return DemonstrativoEventoRelatorio.Paginar(DemonstrativoEventoRelatorio.Ordenar(itens, sort, typeSort).ToList(), page, pageSize);
    }

    public DemonstrativoEvento GetById(int id)
    {
        // Includes only the Evento navigation, not the company or worker that Get loads; returns
        // null when the id does not exist.
        return demonstrativoEventoRepository.GetAll(w => w.DemonstrativoEventoId == id, null, i => i.Include(e => e.Evento)).FirstOrDefault();
    }

    public int NewId()
    {
        // The current maximum plus one; Create does not call this, because the database assigns
        // the id.
        return demonstrativoEventoRepository.Max(m => m.DemonstrativoEventoId) + 1;
    }

    public IValidationDictionary GetErrors()
    {
        // The same dictionary that Validate writes to, so the caller reads the errors of a failed
        // Create or Update here.
        return validationDictionary;
    }

    /// <summary>
    /// Payslip PDF of the given rows (Reports/DemonstrativoEvento.frx), one page per worker.
    /// </summary>
    public MemoryStream Report(GetDemonstrativoEventoDTO data)
    {
        // Renders only the rows the DTO holds, so a paged result gives a PDF of that page alone.
        return DemonstrativoEventoRelatorio.Pdf(data);
    }
}

/*
 * Provides create, read, update, delete, paging and PDF reporting for Departamento records.
 * Validate writes its findings into a validation dictionary that GetErrors also returns, and it
 * gates Create and Update, which run the repository change inside a unit-of-work transaction and
 * roll back on exceptions. Get composes an AND-joined filter from the search object, pages a
 * projection holding only the id and description, and adds totals. Report takes one such paged
 * result, turns it into a DataSet, binds it to a FastReport template and exports it as PDF into a
 * memory stream.
 */
using Drararel.Framework.Core.Convert;
using Drararel.Framework.Core.Extensions;
using Drararel.Framework.Core.Helpers.Sort;
using Drararel.VisualContab.Api.Reports;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Domain.FolhaPagamento;
using AutoMapper;
using FastReport.Export.PdfSimple;
using FastReport.Web;
using System.Data;
using System.Linq.Expressions;
using Drararel.VisualContab.Services.Base;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;
using Drararel.VisualContab.Service.Validate;
using Drararel.Framework.Core.ExceptionHandling.Exceptions;
using Drararel.VisualContab.Services.FolhaPagamento.Relatorio;

namespace Drararel.VisualContab.Services.FolhaPagamento;

public class DepartamentoService : IBaseService<Domain.FolhaPagamento.Departamento,GetDepartamentoResponseDTO>
{
    private readonly IUnitOfWork unitOfWork;
    private readonly IBaseRepository<Departamento> departamentoRepository;
    /// <summary>
    /// Validate adds errors to this dictionary and GetErrors returns the same instance. Validate
    /// never clears it, so IsValid reflects every error recorded here so far.
    /// </summary>
    private readonly IValidationDictionary validationDictionary;
    private readonly IMapper mapper;
    private readonly ISortHelper<Departamento> departamentoSortHelper;

    public DepartamentoService(IUnitOfWork unitOfWork, IBaseRepository<Departamento> departamentoRepository, ISortHelper<Departamento> departamentoSortHelper, IMapper mapper, IValidationDictionary validationDictionary)
    {
        this.unitOfWork = unitOfWork;
        this.departamentoRepository = departamentoRepository;
        this.mapper = mapper;
        this.departamentoSortHelper = departamentoSortHelper;
        this.validationDictionary = validationDictionary;
    }

    public bool Validate(Departamento objeto, bool update)
    {
        
        // On update the id must be non-zero and must match a stored row. The lookup runs only for
        // a non-zero id, so a zero id gets just the "obrigatório" error.
        if (update)
        {
            if (objeto.DepartamentoId == 0)
            {
                validationDictionary.AddError("departamentoId", "DepartamentoId é obrigatório.");
            }
            else if (departamentoRepository.GetAll(w => w.DepartamentoId == objeto.DepartamentoId).FirstOrDefault() == null)
            {
                validationDictionary.AddError("departamentoId", "DepartamentoId não encontrado.");
            }
        }
        
        // A description is required on both create and update, and a null or empty value adds an
        // error under the key "descricao".
        if (string.IsNullOrEmpty(objeto.Descricao))
        {
            validationDictionary.AddError("descricao", "Descrição deve estar preenchida");
        }
        // The result is read from the dictionary rather than from the checks above, so errors
        // already present also make this call fail.
        return validationDictionary.IsValid;
    
    }
    
    public Tuple<bool, Departamento> Create(Departamento departamento)
    {

        var isValid = Validate(departamento, update:false);

        if (!(isValid))
        {
            return new Tuple<bool, Departamento>(false, departamento);
        }
        unitOfWork.CreateTransaction();

        try
        {
            // The current highest DepartamentoId is read inside the open transaction and passed to
            // AddIncrement together with the new entity.
            departamentoRepository.AddIncrement(departamento, departamentoRepository.Max(s => s.DepartamentoId));
            unitOfWork.Save();
            unitOfWork.Commit();

            return new Tuple<bool, Departamento>(true, departamento);
        }
        catch (Exception)
        {
            // The exception is swallowed here: the caller only sees false, and the validation
            // dictionary holds no entry for this failure.
            unitOfWork.Rollback();
            return new Tuple<bool, Departamento>(false, departamento);
        }
    }
    
    public void Delete(int id)
    {
        try
        {
            // The entity is loaded before the transaction is opened. Whatever exception the catch
            // receives is rethrown to the caller after Rollback.
            var departamento = departamentoRepository.Get(w => w.DepartamentoId == id, false);

            unitOfWork.CreateTransaction();

            departamentoRepository.Delete(departamento);

            unitOfWork.Save();
            unitOfWork.Commit();
        }
        catch (Exception)
        {
            unitOfWork.Rollback();
            throw;
        }
    }
    
    public GetDepartamentoResponseDTO Get(Departamento pesquisaDepartamento, int? page, int? pageSize, string typeSort = "asc", string sort = "",bool incluiDemitidos = false)
    {
        Expression<Func<Departamento, bool>> expression = null;

        Expression<Func<Departamento, bool>> exp = model => model.DepartamentoId > 0;

        expression = ExpressionExtension<Departamento>.AppendExpression(expression, exp, "AND");

        // A null search object skips all optional filters and leaves only DepartamentoId > 0.
        if (pesquisaDepartamento != null)
        {
            if (pesquisaDepartamento.DepartamentoId > 0)
            {
          
                exp = model => model.DepartamentoId == pesquisaDepartamento.DepartamentoId;

                expression = ExpressionExtension<Departamento>.AppendExpression(expression, exp, "AND");
            }

            if (!string.IsNullOrEmpty(pesquisaDepartamento.Descricao))
            {
                // Both sides are upper-cased, so a search for "fin" matches a description
                // "Financeiro".
                exp = model => model.Descricao.ToUpper().Contains(pesquisaDepartamento.Descricao.ToUpper());

                expression = ExpressionExtension<Departamento>.AppendExpression(expression, exp, "AND");
            }
        }

        // If either value is missing, paging falls back to page 0 with 10 rows. Page 3 with size
        // 10 skips 30 rows.
        if (!page.HasValue || !pageSize.HasValue)
        {
            page = 0;
            pageSize = 10;
        }

        // Ordering defaults to DepartamentoId. Otherwise sort "Descricao" with typeSort "desc"
        // gives "Descricao desc".
        var column = string.IsNullOrEmpty(sort) ? "DepartamentoId" : sort + " " + typeSort;

        var data = departamentoRepository.Get2(
            filter: expression,
            selectExpression: s => new Departamento
            {
                DepartamentoId = s.DepartamentoId,
                Descricao = s.Descricao,
               
            },
            orderBy:column,
            pageSize: pageSize.Value,
            skipResults: page.Value * pageSize.Value
        ).ToList();

        // Counts every row matching the same filter, ignoring paging, to serve as the total for
        // the page calculation.
        var totalCount = departamentoRepository.Count(expression);

        // TotalPages rounds up: 41 matches at 20 per page gives (41 + 19) / 20 = 3, and a page
        // size of 0 gives 0.
        var result = new GetDepartamentoResponseDTO()
        {
            PageIndex = page.Value,
            PageSize = pageSize.Value,
            TotalCount = totalCount,
            TotalPages = pageSize.Value > 0 ? (totalCount + pageSize.Value - 1) / pageSize.Value : 0,
            Items = data.ToList()
        };

        return result;
    }
    
    public Departamento GetById(int id)
    {
        return departamentoRepository.Get(w => w.DepartamentoId == id, true);
    }

    public int NewId()
    {
        // The next id is the highest stored DepartamentoId plus one, e.g. 12 gives 13.
        return departamentoRepository.Max(m => m.DepartamentoId) + 1;
    }
    
    public Tuple<bool, Departamento> Update(Departamento departamento)
    {
        var isValid = Validate(departamento, update:true);

        if (!(isValid))
        {
            return new Tuple<bool, Departamento>(false, departamento);
        }

        try
        {
            // The transaction is opened inside the try, so a failure while opening it also leads
            // to Rollback and a false result.
            unitOfWork.CreateTransaction();

            departamentoRepository.Update(departamento);

            unitOfWork.Save();
            unitOfWork.Commit();

            return new Tuple<bool, Departamento>(true, departamento);
        }
        catch (Exception)
        {
            unitOfWork.Rollback();
            return new Tuple<bool, Departamento>(false, departamento);
        }
    }

    public IValidationDictionary GetErrors()
    {
        return validationDictionary;
    }
    
    public MemoryStream Report(GetDepartamentoResponseDTO data)
    {
        // This one name picks the template file Departamento.frx and is also the name of the
        // DataTable, which RegisterData exposes to the template.
        var nomeReport = "Departamento";

        // Only the items of the given result are converted, so the PDF shows that page rather than
        // every matching department.
        var dt = ConvertUtils.ToDataTable(data.Items.ToList(), "Departamento");

        var ds = new DataSet();
        ds.Tables.AddRange(new[] { dt });
   
        VisualizarRelatorioViewModel parameters = new VisualizarRelatorioViewModel()
        {
            WebReport = new WebReport()
        };

        // FindReportsFolder locates the folder that holds the template. The template must be
        // loaded before the DataSet is registered, and Prepare must run after RegisterData so the
        // report is built from these rows.
        parameters.WebReport.Report.Load(Path.Combine(RelatorioUtils.FindReportsFolder(nomeReport + ".frx"), nomeReport + ".frx"));
        parameters.WebReport.Report.RegisterData(ds);

        parameters.WebReport.Report.Prepare();

        var stream = new MemoryStream();
        var pdfExport = new PDFSimpleExport();

        // PDFSimpleExport writes the prepared report into the new memory stream, which is returned
        // to the caller.
        pdfExport.Export(parameters.WebReport.Report, stream);
        stream.Flush();

        return stream;
    }
}

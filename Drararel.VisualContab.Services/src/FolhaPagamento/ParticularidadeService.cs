/*
 * Stores and queries Particularidade payroll records through a generic repository and a unit of
 * work. Create and Update first call Validate, which adds field errors to the shared validation
 * dictionary, and then write inside a transaction that is committed on success and rolled back on
 * any exception. Get builds an AND-joined filter expression from the positive fields of a search
 * object. It then fetches one sorted page, projected into new Particularidade instances, and
 * counts every match to fill the paging totals. After a false result, callers read the recorded
 * errors through GetErrors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using Drararel.Framework.Core.Extensions;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.Service.Validate;
using Drararel.VisualContab.Services.Base;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;

namespace Drararel.VisualContab.Services.FolhaPagamento;

public class ParticularidadeService : IBaseService<Particularidade, GetParticularidadeDTO>
{
    private readonly IBaseRepository<Particularidade> repository;
    private readonly IUnitOfWork unitOfWork;
    /// <summary>
    /// The same dictionary receives errors from every Validate call and is handed out by GetErrors,
    /// so its state is what callers see.
    /// </summary>
    private readonly IValidationDictionary validationDictionary;

    public ParticularidadeService(IBaseRepository<Particularidade> particularidadeRepository,
        IUnitOfWork unitOfWork,
        IValidationDictionary validationDictionary)
    {
        repository = particularidadeRepository;
        this.unitOfWork = unitOfWork;
        this.validationDictionary = validationDictionary;
    }

    public List<Particularidade> GetList()
    {
        return repository.GetAll().ToList();
    }

    /// <summary>
    /// Checks do not stop at the first failure, so an object with TrabalhadorId 0 and EventoId 0
    /// gets two errors. Only update mode also checks the id.
    /// </summary>
    public bool Validate(Particularidade objeto, bool update)
    {
        if (update)
        {
            // A zero id is reported as missing and the lookup is skipped, so at most one
            // particularidadeId error is added per call.
            if (objeto.ParticularidadeId == 0)
            {
                validationDictionary.AddError("particularidadeId", "ParticularidadeId é obrigatório.");
            }
            else if (repository.GetAll(w => w.ParticularidadeId == objeto.ParticularidadeId)
                         .FirstOrDefault() ==
                     null)
            {
                validationDictionary.AddError("particularidadeId", "Particularidade não encontrada.");
            }
        }

        if (objeto.TrabalhadorId == 0)
        {
            validationDictionary.AddError("trabalhadorId", "Trabalhador é obrigatório.");
        }

        if (objeto.EventoId == 0)
        {
            validationDictionary.AddError("eventoId", "Evento é obrigatório.");
        }

        if (objeto.AnoInicial == 0)
        {
            validationDictionary.AddError("anoInicial", "Ano inicial é obrigatório.");
        }

        // The result comes from the dictionary's IsValid rather than a local flag.
        return validationDictionary.IsValid;
    }

    public Tuple<bool, Particularidade> Create(Particularidade objeto)
    {
        // Validation runs before the transaction opens, so invalid input never starts one.
        if (!Validate(objeto, false))
        {
            return new Tuple<bool, Particularidade>(false, objeto);
        }

        unitOfWork.CreateTransaction();

        try
        {
            // The current highest ParticularidadeId is handed to AddIncrement together with the
            // entity. NewId reads the same maximum.
            var key = repository.Max(s => s.ParticularidadeId);

            repository.AddIncrement(objeto, key);

            unitOfWork.Save();

            unitOfWork.Commit();

            return new Tuple<bool, Particularidade>(true, objeto);
        }
        catch (Exception)
        {
            // Any exception from adding, saving or committing is rolled back and reported only as
            // false; the exception is not rethrown.
            unitOfWork.Rollback();

            return new Tuple<bool, Particularidade>(false, objeto);
        }
    }

    /// <summary>
    /// Unlike Create and Update, Delete rethrows after rolling back, so callers must handle
    /// failures themselves.
    /// </summary>
    public void Delete(int id)
    {
        try
        {
            unitOfWork.CreateTransaction();

            var model = repository.Get(w => w.ParticularidadeId == id);

            repository.Delete(model);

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
    /// Each search field is applied only when it holds a positive value (and, for nullable fields,
    /// is not null). Fields at zero impose no filter.
    /// </summary>
    public GetParticularidadeDTO Get(Particularidade pesquisaParticularidade, int? page, int? pageSize, string typeSort = "asc", string sort = "", bool incluiDemitidos = false)
    {
        // Montar Predicate do Expression - Essa parte vai jogar para o cliente SQLServer que fará a consulta.
        Expression<Func<Particularidade, bool>> predicate = null;

        // Seeding the predicate with a condition makes it non-null, so the block below always runs
        // and every later filter has something to be ANDed onto.
        predicate = ExpressionExtension<Particularidade>.AppendExpression(predicate, model => model.ParticularidadeId >= -1, "AND");

        if (predicate != null)
        {
            if (pesquisaParticularidade.ParticularidadeId > 0)
            {
                predicate = ExpressionExtension<Particularidade>.AppendExpression(predicate, model => model.ParticularidadeId == pesquisaParticularidade.ParticularidadeId, "AND");
            }
            if (pesquisaParticularidade.EmpresaId > 0)
            {
                predicate = ExpressionExtension<Particularidade>.AppendExpression(predicate, model => model.EmpresaId == pesquisaParticularidade.EmpresaId, "AND");
            }
            if (pesquisaParticularidade.TrabalhadorId > 0)
            {
                predicate = ExpressionExtension<Particularidade>.AppendExpression(predicate, model => model.TrabalhadorId == pesquisaParticularidade.TrabalhadorId, "AND");
            }
            if (pesquisaParticularidade.FuncionarioId is not null && pesquisaParticularidade.FuncionarioId > 0)
            {
                predicate = ExpressionExtension<Particularidade>.AppendExpression(predicate, model => model.FuncionarioId == pesquisaParticularidade.FuncionarioId, "AND");
            }
            if (pesquisaParticularidade.SocioId is not null && pesquisaParticularidade.SocioId > 0)
            {
                predicate = ExpressionExtension<Particularidade>.AppendExpression(predicate, model => model.SocioId == pesquisaParticularidade.SocioId, "AND");
            }
            if (pesquisaParticularidade.EventoId > 0)
            {
                predicate = ExpressionExtension<Particularidade>.AppendExpression(predicate, model => model.EventoId == pesquisaParticularidade.EventoId, "AND");
            }
            if (pesquisaParticularidade.AnoInicial is not null && pesquisaParticularidade.AnoInicial > 0)
            {
                predicate = ExpressionExtension<Particularidade>.AppendExpression(predicate, model => model.AnoInicial == pesquisaParticularidade.AnoInicial, "AND");
            }
        }

        // If either paging argument is missing, both are reset, so page 3 with no size becomes
        // page 0 with size 10.
        if (page == null || pageSize == null)
        {
            page = 0;
            pageSize = 10;
        }

        // The skip count is page times pageSize, so page 2 with size 10 skips 20 rows and takes
        // 10. An empty sort orders by ParticularidadeId; otherwise the order string is, for
        // example, "Valor desc".
        var query = repository.Get2(predicate, s => new Particularidade
        {
            ParticularidadeId = s.ParticularidadeId,
            EmpresaId = s.EmpresaId,
            TrabalhadorId = s.TrabalhadorId,
            FuncionarioId = s.FuncionarioId,
            SocioId = s.SocioId,
            EventoId = s.EventoId,
            Valor = s.Valor,
            AnoInicial = s.AnoInicial,
            AnoFinal = s.AnoFinal,
            Mes01 = s.Mes01,
            Mes02 = s.Mes02,
            Mes03 = s.Mes03,
            Mes04 = s.Mes04,
            Mes05 = s.Mes05,
            Mes06 = s.Mes06,
            Mes07 = s.Mes07,
            Mes08 = s.Mes08,
            Mes09 = s.Mes09,
            Mes10 = s.Mes10,
            Mes11 = s.Mes11,
            Mes12 = s.Mes12,
            Teto = s.Teto,
            DecimoPrimeiraParcela = s.DecimoPrimeiraParcela,
            DecimoSegundaParcela = s.DecimoSegundaParcela,
            EventoSubstitutoId = s.EventoSubstitutoId,
            Referencia = s.Referencia
        }, string.IsNullOrEmpty(sort) ? "ParticularidadeId" : sort + " " + typeSort, pageSize.Value, page.Value * pageSize.Value);

        var comandos = query.ToList();

        // The count uses the same predicate without paging, so TotalCount covers all matches; 25
        // matches with size 10 gives TotalPages = ceil(2.5) = 3.
        int results = repository.Count(predicate);

        return new GetParticularidadeDTO
        {
            PageIndex = page.Value,
            PageSize = pageSize.Value,
            TotalCount = results,
            TotalPages = (int)Math.Ceiling((double)results / pageSize.Value),
            Items = comandos.ToList()
        };
    }

    public Particularidade GetById(int id)
    {
        // Returns null when no row has this id.
        return repository.GetAll(w => w.ParticularidadeId == id).FirstOrDefault();
    }

    public IValidationDictionary GetErrors()
    {
        return validationDictionary;
    }

    public int NewId()
    {
        // The next id is the current maximum plus one, so a maximum of 41 gives 42.
        return repository.Max(m => m.ParticularidadeId) + 1;
    }

    public Tuple<bool, Particularidade> Update(Particularidade objeto)
    {
        // Update mode makes Validate also confirm that the id exists.
        if (!Validate(objeto, true))
        {
            return new Tuple<bool, Particularidade>(false, objeto);
        }

        try
        {
            unitOfWork.CreateTransaction();

            repository.Update(objeto);

            unitOfWork.Save();

            unitOfWork.Commit();

            return new Tuple<bool, Particularidade>(true, objeto);
        }
        catch (Exception)
        {
            unitOfWork.Rollback();

            return new Tuple<bool, Particularidade>(false, objeto);
        }
    }

    public MemoryStream Report(GetParticularidadeDTO data)
    {
        // Always throws NotSupportedException.
        throw new NotSupportedException();
    }

    public GetParticularidadeDTO Get(Particularidade pesquisaObj, bool incluiDemitidos, int? page, int? pageSize, string typeSort = "asc", string sort = "")
    {
        // This overload always throws NotSupportedException; the paged search is served by the
        // other Get.
        throw new NotSupportedException();
    }
}

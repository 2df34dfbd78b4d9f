/*
 * Manages Empresa records: a filtered, sorted and paged search, field validation, create, update,
 * delete and a name list for dropdowns. Create and Update both run Validate first, which writes
 * each error into the shared validation dictionary; callers read those messages through GetErrors
 * after a false result. Create and Update run inside a unit-of-work transaction that is rolled
 * back on any exception, while Remove saves directly without one. New rows take their key from the
 * current maximum EmpresaId through AddIncrement.
 */
using AutoMapper;

using Drararel.Framework.Core.Extensions;
using Drararel.Framework.Core.Helpers.Paginate;
using Drararel.Framework.Core.Helpers.Sort;
using Drararel.Framework.Core.Utils;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.Service.Geral;
using Drararel.VisualContab.Service.Validate;
using Drararel.VisualContab.Services.Geral.DTO;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Drararel.VisualContab.Services.Geral;

public class EmpresaService : IEmpresaService
{
    private readonly IUnitOfWork unitOfWork;
    private readonly IMapper mapper;
    private readonly IBaseRepository<Empresa> repository;
    private readonly IValidationDictionary validationDictionary;
    private ISortHelper<Empresa> empresaSortHelper;

    public EmpresaService(IUnitOfWork unitOfWork, IBaseRepository<Empresa> repository, IValidationDictionary validationDictionary, ISortHelper<Empresa> empresaSortHelper, IMapper mapper)
    {
        this.unitOfWork = unitOfWork;
        this.mapper = mapper;
        this.repository = repository;
        this.validationDictionary = validationDictionary;
        this.empresaSortHelper = empresaSortHelper;
    }

    /// <summary>
    /// Loads the row matching the id and maps it through AutoMapper to a new Empresa instance; if
    /// no row matches, the result depends on the mapper's null handling.
    /// </summary>
    public Empresa GetById(int id)
    {
        var empresa = unitOfWork.EmpresaRepository.Get(w => w.EmpresaId == id, false);
        return mapper.Map<Empresa>(empresa);
    }

    /// <summary>
    /// Builds a filter from the non-empty fields of the search model, applies the named sort, then
    /// returns one page mapped to DTOs. The page index is zero-based for the caller.
    /// </summary>
    public GetEmpresaResponseDTO Get(Empresa pesquisaEmpresa, int? page, int? pageSize, string typeSort = "asc", string sort = "")
    {
        var expression = default(Expression<Func<Empresa, bool>>);
        Expression<Func<Empresa, bool>> e;

        // This always-true base condition gives the expression a starting value, so every later
        // AppendExpression call has something to join with AND.
        e = model => model.EmpresaId >= 0;
        expression = ExpressionExtension<Empresa>.AppendExpression(expression, e, "AND");

        if (pesquisaEmpresa != null)
        {
            // Each filter is added only when its search field is set, so an EmpresaId of 0 or an
            // empty Nome or Cnpj leaves that field unfiltered; Nome and Cnpj match by substring.
            if (pesquisaEmpresa.EmpresaId != 0)
            {
                e = model => model.EmpresaId == pesquisaEmpresa.EmpresaId;
                expression = ExpressionExtension<Empresa>.AppendExpression(expression, e, "AND");
            }

            if (!string.IsNullOrEmpty(pesquisaEmpresa.Nome))
            {
                e = model => model.Nome.Contains(pesquisaEmpresa.Nome);
                expression = ExpressionExtension<Empresa>.AppendExpression(expression, e, "AND");
            }
        if (!string.IsNullOrEmpty(pesquisaEmpresa.Cnpj))
        {
            e = model => model.Cnpj.Contains(pesquisaEmpresa.Cnpj);
            expression = ExpressionExtension<Empresa>.AppendExpression(expression, e, "AND");
        }
    }

        var empresaQueryable = unitOfWork.EmpresaRepository.GetAll(expression).AsQueryable();

        var empresas = this.empresaSortHelper.ApplySort(empresaQueryable, sort);
        var cont = empresas.Count();

        // If either value is missing, both are reset, so page 2 with no page size becomes page 0
        // with 50 items.
        if (!page.HasValue || !pageSize.HasValue)
        {
            page = 0;
            pageSize = 50;
        }

        // Paginate takes a one-based page number, so the zero-based page is shifted: page 0 with
        // size 50 returns items 1 to 50.
        var empresasPaginado = empresas.AsQueryable().Paginate(page.Value + 1, pageSize.Value);

        var EmpresasDTO = mapper.Map<IEnumerable<EmpresaDTO>>(empresasPaginado.Items);

        return new GetEmpresaResponseDTO
        {
            PageIndex = page.Value,
            PageSize = pageSize.Value,
            TotalCount = empresasPaginado.TotalItems,
            TotalPages = empresasPaginado.TotalPages,
            Items = EmpresasDTO.ToList()
        };
    }

    /// <summary>
    /// Adds one error per failed rule to the validation dictionary instead of stopping at the first
    /// failure, so a caller sees every problem at once. The update flag only adds the rule that
    /// EmpresaId must be set.
    /// </summary>
    public bool Validate(Empresa empresa, bool update)
    {
        var dataMinima = new DateTime(1900, 1, 1);
        var dataAtual = DateTime.Now;
        var valid = validationDictionary.ModelState.IsValid;

        if (update && empresa.EmpresaId == 0)
        {
            validationDictionary.AddError("EmpresaId", "EmpresaId é obrigatório.");
        }

        if (string.IsNullOrEmpty(empresa.Nome))
        {
            validationDictionary.AddError("nome", "Nome deve conter um valor");
        }

        if (string.IsNullOrEmpty(empresa.Cnpj))
        {
            validationDictionary.AddError("cnpj", "Inscrição deve conter um valor");
        }

        if (empresa.ContadorId == null)
        {
            validationDictionary.AddError("contadorId", "Informe um Contador");
        }

        // The certificate type is required only when no certificate number is given.
        if (string.IsNullOrEmpty(empresa.NumeroCertificado))
        {
            if (empresa.TipoCertificado is null)
            {
                validationDictionary.AddError("tipoCertificado", "Informe o tipo de certificado");
            }
        }

        // A missing start date or a year before 1900 adds the date error, and the registration
        // number is then not checked against its type.
        if (empresa.InicioAtivdade is null || empresa.InicioAtivdade.Value.Year < 1900)
        {
            validationDictionary.AddError("inicioAtividade", "Data de inicio é obrigatória.Deve ser entre 1900 e a data atual.");
        }
        else
        {
            // TipoInscricaoId picks the check for the number held in Cnpj: 1 checks it as a CNPJ,
            // 2 as a CEI, 3 as a CPF, and 4 only checks that it is not empty. Any other value
            // skips the check.
            if (empresa.TipoInscricaoId == 1) // 1-CNPJ
            {
                if (!Validacao.ValidarCnpj(empresa.Cnpj))
                {
                    validationDictionary.AddError("cnpj", "CNPJ inválido");
                }
            }
            else if (empresa.TipoInscricaoId == 3)
            {
                if (!Validacao.ValidarCpf(empresa.Cnpj))
                {
                    validationDictionary.AddError("cnpj", "CPF inválido");
                }
            }
            else if (empresa.TipoInscricaoId == 2)
            {
                if (!Validacao.ValidarCEI(empresa.Cnpj))
                {
                    validationDictionary.AddError("cnpj", "CEI inválido");
                }
            }
            else if (empresa.TipoInscricaoId == 4)
            {
                if (string.IsNullOrEmpty(empresa.Cnpj))
                {
                    validationDictionary.AddError("cnpj", "Não pode estar vazio");
                }
            }
        }

        return validationDictionary.IsValid;
    }

    /// <summary>
    /// Returns the flag and the same entity; on false the caller reads the errors from GetErrors,
    /// though an exception during saving adds no error message.
    /// </summary>
    public Tuple<bool, Empresa> Create(Empresa empresa)
    {
        if (!Validate(empresa, false))
        {
            return new Tuple<bool, Empresa>(false, empresa);
        }

        unitOfWork.CreateTransaction();
        try
        {
            // The current highest key is read inside the transaction and passed to AddIncrement,
            // which sets the new key from it.
            var maxId = repository.Max(s => (int?)s.EmpresaId);
            repository.AddIncrement(empresa, maxId);

            unitOfWork.Save();
            unitOfWork.Commit();
            return new Tuple<bool, Empresa>(true, empresa);
        }
        catch (Exception e)
        {
            unitOfWork.Rollback();
            return new Tuple<bool, Empresa>(false, empresa);
        }
    }

    public Tuple<bool, Empresa> Update(Empresa empresa)
    {
        if (!Validate(empresa, true))
        {
            return new Tuple<bool, Empresa>(false, empresa);
        }

        // Unlike Create, the transaction is opened inside the try, so a failure while opening it
        // also leads to Rollback and a false result.
        try
        {
            unitOfWork.CreateTransaction();
            repository.Update(empresa);
            unitOfWork.Save();
            unitOfWork.Commit();
            return new Tuple<bool, Empresa>(true, empresa);
        }
        catch (Exception e)
        {
            unitOfWork.Rollback();
            return new Tuple<bool, Empresa>(false, empresa);
        }
    }

    /// <summary>
    /// An unknown id is ignored without error, and the delete is saved directly with no explicit
    /// transaction.
    /// </summary>
    public void Remove(int id)
    {
        var empresa = unitOfWork.EmpresaRepository.Get(w => w.EmpresaId == id);
        if (empresa != null)
        {
            unitOfWork.EmpresaRepository.Delete(empresa);
            unitOfWork.Save();
        }
    }

    public SelectList RetornarViewDataEmpresa()
    {
        // Only EmpresaId and Nome are selected, ordered by Nome; the SelectList reads them by
        // these property names, so renaming either anonymous member would leave the list without
        // values or text.
        var empresas = unitOfWork.EmpresaRepository.Get(g => g.EmpresaId > 0, n => new { n.EmpresaId, n.Nome },
            orderBy => orderBy.OrderBy(o => o.Nome)).ToList();

        return new SelectList(empresas, "EmpresaId", "Nome");
    }

    public int NewId()
    {
        // On an empty table Max gives 0, so the result is 1.
        var max = repository.Max(m => (int?)m.EmpresaId);
        return max + 1;
    }

    /// <summary>
    /// Exposes the same dictionary that Validate fills, so its content reflects the most recent
    /// Validate call on this instance.
    /// </summary>
    public IValidationDictionary GetErrors() => validationDictionary;
}

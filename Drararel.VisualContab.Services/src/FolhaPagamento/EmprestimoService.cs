/*
 * Handles Emprestimo records and their EmprestimoItem rows through two generic repositories that
 * share one unit of work. Create and Update first run Validate, which writes field errors into the
 * injected validation dictionary; GetErrors hands that same dictionary back to callers. Each write
 * opens a transaction, then calls Save and Commit, and calls Rollback on an exception. Create and
 * Update then return false, while Delete rethrows. Get builds a filter from the search object's
 * non-zero or non-empty fields, fetches one sorted page, and reuses the same filter to count the
 * matching rows.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.Service.Validate;
using Drararel.Framework.Core.Extensions;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;

namespace Drararel.VisualContab.Services.FolhaPagamento;

public class EmprestimoService : Base.IBaseService<Emprestimo, GetEmprestimoDTO>
{
    private readonly IBaseRepository<Emprestimo> repository;
    private readonly IBaseRepository<EmprestimoItem> itemRepository;
    private readonly IUnitOfWork unitOfWork;
    /// <summary>
    /// Validate only adds errors here and never clears them, so what GetErrors returns after a
    /// failed Create or Update is whatever this instance has gathered.
    /// </summary>
    private readonly IValidationDictionary validationDictionary;

    public EmprestimoService(IBaseRepository<Emprestimo> emprestimoRepository, IBaseRepository<EmprestimoItem> itemRepository, IUnitOfWork unitOfWork,
        IValidationDictionary validationDictionary)
    {
        this.repository = emprestimoRepository;
        this.itemRepository = itemRepository;
        this.unitOfWork = unitOfWork;
        this.validationDictionary = validationDictionary;
    }
    public List<Emprestimo> GetList()
    {
        return repository.GetAll().ToList();
    }
    /// <summary>
    /// When update is true, two id checks come first: a zero id is an error, and any other id must
    /// match a stored row. The field checks after that apply to both modes. The result is the
    /// dictionary's IsValid, so errors already held in it also make this return false.
    /// </summary>
    public bool Validate(Emprestimo objeto, bool update)
    {
        if (update)
        {
            if (objeto.EmprestimoId == 0)
                validationDictionary.AddError("emprestimoId", "EmprestimoId é obrigatório.");
            else if (repository.GetAll(w => w.EmprestimoId == objeto.EmprestimoId).FirstOrDefault() == null)
                validationDictionary.AddError("emprestimoId", "Emprestimo não encontrado.");
        }
        if (objeto.TrabalhadorId == 0)
            validationDictionary.AddError("trabalhadorId", "Trabalhador é obrigatório.");
        if (objeto.BancoId == 0)
            validationDictionary.AddError("bancoId", "Banco é obrigatório.");
        // DateTime.MinValue is the default of an unassigned DateTime, so this catches a start date
        // that was never set.
        if (objeto.ContratoInicio == DateTime.MinValue)
            validationDictionary.AddError("contratoInicio", "Data de início do contrato é obrigatória.");
        if (objeto.ContratoValor <= 0)
            validationDictionary.AddError("contratoValor", "Valor do contrato deve ser maior que zero.");
        if (objeto.ParcelaQtd <= 0)
            validationDictionary.AddError("parcelaQtd", "Quantidade de parcelas deve ser maior que zero.");
        return validationDictionary.IsValid;
    }
    /// <summary>
    /// If validation fails, it returns (false, objeto) without opening a transaction.
    /// </summary>
    public Tuple<bool, Emprestimo> Create(Emprestimo objeto)
    {
        if (!Validate(objeto, false))
            return new Tuple<bool, Emprestimo>(false, objeto);
        unitOfWork.CreateTransaction();
        try
        {
            // The current highest EmprestimoId is read inside the transaction and passed to
            // AddIncrement together with the new row.
            repository.AddIncrement(objeto, repository.Max(s => s.EmprestimoId));
            unitOfWork.Save();
            unitOfWork.Commit();
            return new Tuple<bool, Emprestimo>(true, objeto);
        }
        catch (Exception)
        {
            // The exception is swallowed, so callers only see false in the tuple.
            unitOfWork.Rollback();
            return new Tuple<bool, Emprestimo>(false, objeto);
        }
    }
    /// <summary>
    /// Item rows are deleted before the parent, in the same transaction, so a single Save removes
    /// both. On failure it rolls back and rethrows to the caller.
    /// </summary>
    public void Delete(int id)
    {
        try
        {
            unitOfWork.CreateTransaction();
            var objeto = repository.Get(w => w.EmprestimoId == id, false)!;
            // ToList loads the items before any deletes, so the query is not still being
            // enumerated while rows are removed.
            var itens = itemRepository.GetAll(w => w.EmprestimoId == id).ToList();
            foreach (var item in itens)
                itemRepository.Delete(item);
            repository.Delete(objeto);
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
    /// Paging is zero-based: the skip count is page times pageSize. For example, page 2 with
    /// pageSize 10 skips 20 rows and takes 10.
    /// </summary>
    public GetEmprestimoDTO Get(Emprestimo pesquisaEmprestimo, int? page, int? pageSize, string typeSort = "asc", string sort = "", bool incluiDemitidos = false)
    {
        Expression<Func<Emprestimo, bool>>? where = null;
        // This predicate holds for every id of -1 or more, so it is a base that the optional
        // filters below are ANDed onto.
        Expression<Func<Emprestimo, bool>> w1 = model => (model.EmprestimoId >= -1);
        where = ExpressionExtension<Emprestimo>.AppendExpression(where, w1, "AND");
        if (where != null)
        {
            // A zero or negative id, or an empty ContratoNumero, means no filter is applied for
            // that field.
            if (pesquisaEmprestimo.EmprestimoId > 0)
            {
                Expression<Func<Emprestimo, bool>> w2 = model => (model.EmprestimoId == pesquisaEmprestimo.EmprestimoId);
                where = ExpressionExtension<Emprestimo>.AppendExpression(where, w2, "AND");
            }
            if (pesquisaEmprestimo.TrabalhadorId > 0)
            {
                Expression<Func<Emprestimo, bool>> w2 = model => (model.TrabalhadorId == pesquisaEmprestimo.TrabalhadorId);
                where = ExpressionExtension<Emprestimo>.AppendExpression(where, w2, "AND");
            }
            if (pesquisaEmprestimo.BancoId > 0)
            {
                Expression<Func<Emprestimo, bool>> w2 = model => (model.BancoId == pesquisaEmprestimo.BancoId);
                where = ExpressionExtension<Emprestimo>.AppendExpression(where, w2, "AND");
            }
            if (!string.IsNullOrEmpty(pesquisaEmprestimo.ContratoNumero))
            {
                // Both sides are upper-cased, so the match ignores case and finds the text
                // anywhere inside the contract number.
                Expression<Func<Emprestimo, bool>> w2 = model => (model.ContratoNumero.ToUpper().Contains(pesquisaEmprestimo.ContratoNumero.ToUpper()));
                where = ExpressionExtension<Emprestimo>.AppendExpression(where, w2, "AND");
            }
        }
        // If either value is null, both are reset, even when the other one was supplied.
        if (page == null || pageSize == null)
        {
            page = 0;
            pageSize = 10;
        }
        // With no sort, the order is "EmprestimoId". Otherwise it is the field plus typeSort, such
        // as "ContratoValor desc"; typeSort is ignored when sort is empty. Items are projected
        // into new EmprestimoItem objects.
        var resultado = repository.Get2(where, s => new Emprestimo
            {
                EmprestimoId = s.EmprestimoId,
                TrabalhadorId = s.TrabalhadorId,
                BancoId = s.BancoId,
                ContratoNumero = s.ContratoNumero,
                ContratoInicio = s.ContratoInicio,
                ContratoValor = s.ContratoValor,
                DescontoInicio = s.DescontoInicio,
                DescontoFim = s.DescontoFim,
                ParcelaQtd = s.ParcelaQtd,
                DescontaAdiantamento = s.DescontaAdiantamento,
                Trabalhador = s.Trabalhador,
                Banco = s.Banco,
                Itens = s.Itens.Select(i => new EmprestimoItem
                {
                    EmprestimoItemId = i.EmprestimoItemId,
                    EmprestimoId = i.EmprestimoId,
                    Parcela = i.Parcela,
                    Periodo = i.Periodo,
                    Valor = i.Valor,
                    Pago = i.Pago
                }).ToList()
            }, string.IsNullOrEmpty(sort) ? "EmprestimoId" : sort + " " + typeSort, pageSize.Value, page.Value * pageSize.Value, q => q
                .Include(e => e.Itens)
                .Include(e => e.Trabalhador)
                .Include(e => e.Banco)
            ).ToList();
        // The count uses the same filter without paging, so TotalCount covers every matching row,
        // not just this page.
        int totalItems = repository.Count(where);
        // TotalPages is a ceiling division. For example, 25 rows with pageSize 10 gives (25 + 9) /
        // 10 = 3. A pageSize of zero or less gives 0.
        var getEmprestimoDto = new GetEmprestimoDTO
        {
            PageIndex = page.Value,
            PageSize = pageSize.Value,
            TotalCount = totalItems,
            TotalPages = pageSize.Value > 0 ? (totalItems + pageSize.Value - 1) / pageSize.Value : 0,
            Items = resultado.ToList()
        };
        return getEmprestimoDto;
    }
    /// <summary>
    /// Loads the items, Trabalhador and Banco together with the row; returns null when no id
    /// matches.
    /// </summary>
    public Emprestimo? GetById(int id)
    {
        return repository.GetAll(w => w.EmprestimoId == id, null, q => q
            .Include(e => e.Itens)
            .Include(e => e.Trabalhador)
            .Include(e => e.Banco)).FirstOrDefault();
    }
    public IValidationDictionary GetErrors()
    {
        return validationDictionary;
    }
    /// <summary>
    /// The next id is the current maximum plus one; for example, 41 gives 42. Nothing is stored by
    /// this call.
    /// </summary>
    public int NewId()
    {
        return repository.Max(m => m.EmprestimoId) + 1;
    }
    /// <summary>
    /// Items are synced only when the incoming list has entries. A null or empty list leaves the
    /// stored items untouched.
    /// </summary>
    public Tuple<bool, Emprestimo> Update(Emprestimo objeto)
    {
        if (!Validate(objeto, true))
            return new Tuple<bool, Emprestimo>(false, objeto);
        try
        {
            unitOfWork.CreateTransaction();
            
            // Gerenciar itens da lista - verificar se há itens para deletar
            if (objeto.Itens != null && objeto.Itens.Count > 0)
            {
                // Buscar itens existentes no banco
                var emprestimoExistente = repository.GetAll(w => w.EmprestimoId == objeto.EmprestimoId, null, i => i.Include(s => s.Itens)).FirstOrDefault();
                
                // Each stored item whose EmprestimoItemId is missing from the incoming list is
                // deleted.
                if (emprestimoExistente?.Itens != null)
                {
                    // Verificar itens que foram removidos da lista
                    foreach (var itemExistente in emprestimoExistente.Itens.ToList())
                    {
                        // Se o item não está na lista de itens atualizados, deletar
                        bool itemExisteNaLista = objeto.Itens.Any(i => i.EmprestimoItemId == itemExistente.EmprestimoItemId);
                        if (!itemExisteNaLista)
                        {
                            itemRepository.Delete(itemExistente);
                        }
                    }
                }
                
                // Atualizar ou adicionar itens
                foreach (var item in objeto.Itens)
                {
                    // Every incoming item is tied to this parent. An id above zero is updated;
                    // zero or below is added as a new row.
                    item.EmprestimoId = objeto.EmprestimoId;
                    if (item.EmprestimoItemId > 0)
                        itemRepository.Update(item);
                    else
                        itemRepository.Add(item);
                }
            }
            
            // The item list is cleared after the items are handled, so the parent update goes
            // without it; the returned object therefore has null Itens.
            if (objeto.Itens != null) objeto.Itens = null;
            
            repository.Update(objeto);
            unitOfWork.Save();
            unitOfWork.Commit();
            return new Tuple<bool, Emprestimo>(true, objeto);
        }
        catch (Exception)
        {
            // As in Create, the exception is swallowed and false is returned after the rollback.
            unitOfWork.Rollback();
            return new Tuple<bool, Emprestimo>(false, objeto);
        }
    }

    /// <summary>
    /// No report template exists for this listing and no controller asks for one.
    /// </summary>
    public MemoryStream Report(GetEmprestimoDTO data)
    {
        throw new NotSupportedException();
    }
}

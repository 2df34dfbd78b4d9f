/*
 * Contract for dependents: list them by an example object either synchronously or asynchronously,
 * fetch one by id, create, update by id, delete, and get the next id.
 */
using Drararel.VisualContab.DomainModel.FolhaPagamento;

namespace Drararel.VisualContab.Services.FolhaPagamento;
public interface IDependenteService
{
    List<Dependente> GetListDependente(Dependente dependente);
    Task<List<Dependente>> GetListDependenteAsync(Dependente dependente);
    Dependente GetDependenteById(int id);
    void Create(Dependente dependente);
    void Update(int id, Dependente dependente);
    void Delete(int id);
    int NewId();
}

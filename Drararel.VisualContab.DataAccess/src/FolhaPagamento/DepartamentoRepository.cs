/*
 * Gives Departamento entities the repository operations inherited from BaseRepository by passing
 * the supplied EntitiesContext to the base constructor, and adds no members of its own.
 */
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Domain.FolhaPagamento;


namespace Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento
{
    public class DepartamentoRepository : BaseRepository<Departamento>, IBaseRepository<Departamento>
    {
        public DepartamentoRepository(EntitiesContext contexto) : base(contexto)
        {

        }
    }
}

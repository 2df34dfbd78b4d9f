/*
 * Gives Salario entities the repository operations inherited from BaseRepository by passing the
 * supplied EntitiesContext to the base constructor, and adds nothing of its own.
 */
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.FolhaPagamento;

namespace Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento
{
    public class SalarioRepository : BaseRepository<Salario>, IBaseRepository<Salario>
    {
        public SalarioRepository(EntitiesContext contexto) : base(contexto)
        {

        }
    }
}

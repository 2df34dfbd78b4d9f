/*
 * Gives Retirada entities the repository operations inherited from BaseRepository by passing the
 * supplied EntitiesContext to the base constructor, and adds nothing of its own.
 */
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.Geral;

namespace Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento
{
    public class RetiradaRepository : BaseRepository<Retirada>, IBaseRepository<Retirada>
    {
        public RetiradaRepository(EntitiesContext contexto) : base(contexto)
        {

        }
    }
}

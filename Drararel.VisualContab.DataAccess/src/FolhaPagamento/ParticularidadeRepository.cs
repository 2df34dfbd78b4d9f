/*
 * Gives Particularidade entities the repository operations inherited from BaseRepository,
 * forwarding the supplied EntitiesContext to the base constructor and adding no members of its
 * own.
 */
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Domain.FolhaPagamento;

namespace Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento
{
    public class ParticularidadeRepository : BaseRepository<Particularidade>, IBaseRepository<Particularidade>
    {
        public ParticularidadeRepository(EntitiesContext contexto) : base(contexto)
        {

        }
    }
}

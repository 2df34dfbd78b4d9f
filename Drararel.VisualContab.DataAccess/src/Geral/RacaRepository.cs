/*
 * Gives Raca entities the repository operations inherited from BaseRepository by passing the
 * supplied EntitiesContext to the base constructor, adding nothing of its own.
 */
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.Geral;

namespace Drararel.VisualContab.DataAccess.Context.Repositories.Geral
{
    public class RacaRepository : BaseRepository<Raca>, IBaseRepository<Raca>
    {
        public RacaRepository(EntitiesContext contexto) : base(contexto)
        {

        }
    }
}

/*
 * Gives FAPI entities the repository operations inherited from BaseRepository by passing the
 * supplied EntitiesContext to the base constructor, and adds nothing of its own.
 */
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Domain.FolhaPagamento;

namespace Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento
{
    public class FAPIRepository : BaseRepository<FAPI>, IBaseRepository<FAPI>
    {
        public FAPIRepository(EntitiesContext contexto) : base(contexto)
        {

        }
    }
}

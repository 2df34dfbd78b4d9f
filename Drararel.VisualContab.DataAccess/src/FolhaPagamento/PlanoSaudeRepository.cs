/*
 * Gives PlanoSaude entities the repository operations inherited from BaseRepository by passing the
 * supplied EntitiesContext to the base constructor, and adds no members of its own.
 */
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.FolhaPagamento;

namespace Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento
{
    public class PlanoSaudeRepository : BaseRepository<PlanoSaude>, IBaseRepository<PlanoSaude>
    {
        public PlanoSaudeRepository(EntitiesContext contexto) : base(contexto)
        {

        }
    }
}

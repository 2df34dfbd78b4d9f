/*
 * Gives Ocorrencias entities the repository operations inherited from BaseRepository by passing
 * the supplied EntitiesContext to the base constructor, and adds no members of its own.
 */
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Domain.FolhaPagamento;

namespace Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento
{
    public class OcorrenciasRepository : BaseRepository<Ocorrencias>, IBaseRepository<Ocorrencias>
    {
        public OcorrenciasRepository(EntitiesContext contexto) : base(contexto)
        {

        }
    }
}

/*
 * Gives DemonstrativoEvento entities the repository operations inherited from BaseRepository and
 * declared by IBaseRepository, forwarding the supplied EntitiesContext to the base constructor and
 * adding nothing else.
 */
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.FolhaPagamento;

namespace Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento
{
    public class DemonstrativoEventoRepository : BaseRepository<DemonstrativoEvento>, IBaseRepository<DemonstrativoEvento>
    {
        public DemonstrativoEventoRepository(EntitiesContext contexto) : base(contexto)
        {

        }
    }
}

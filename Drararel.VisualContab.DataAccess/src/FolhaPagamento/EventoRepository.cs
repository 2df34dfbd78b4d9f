/*
 * Gives Evento entities the repository operations inherited from BaseRepository by passing the
 * supplied EntitiesContext to the base constructor, and adds nothing of its own.
 */
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.FolhaPagamento;

namespace Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento
{
    public class EventoRepository : BaseRepository<Evento>, IBaseRepository<Evento>
    {
        public EventoRepository(EntitiesContext contexto) : base(contexto)
        {

        }
    }
}

/*
 * Gives Medico entities the repository operations inherited from BaseRepository by passing the
 * supplied EntitiesContext to the base constructor, and adds nothing of its own.
 */
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.FolhaPagamento.SST;

namespace Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento
{
    public class MedicoRepository : BaseRepository<Medico>, IBaseRepository<Medico>
    {
        public MedicoRepository(EntitiesContext contexto) : base(contexto)
        {

        }
    }
}

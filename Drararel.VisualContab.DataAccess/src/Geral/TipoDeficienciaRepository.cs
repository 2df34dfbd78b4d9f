/*
 * Gives TipoDeficiencia entities the repository operations inherited from BaseRepository by
 * passing the supplied EntitiesContext to the base constructor, and adds nothing of its own.
 */
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.Geral;

namespace Drararel.VisualContab.DataAccess.Context.Repositories.Geral
{
    public class TipoDeficienciaRepository : BaseRepository<TipoDeficiencia>, IBaseRepository<TipoDeficiencia>
    {
        public TipoDeficienciaRepository(EntitiesContext contexto) : base(contexto)
        {

        }
    }
}

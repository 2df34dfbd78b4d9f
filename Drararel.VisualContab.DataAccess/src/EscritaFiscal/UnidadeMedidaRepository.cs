/*
 * Gives UnidadeMedida entities the repository operations inherited from BaseRepository by passing
 * the supplied EntitiesContext to the base constructor, and adds no members of its own.
 */
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.EscritaFiscal;

namespace Drararel.VisualContab.DataAccess.Context.Repositories.EscritaFiscal
{
    public class UnidadeMedidaRepository : BaseRepository<UnidadeMedida>, IBaseRepository<UnidadeMedida>
    {
        public UnidadeMedidaRepository(EntitiesContext contexto) : base(contexto)
        {

        }
    }
}

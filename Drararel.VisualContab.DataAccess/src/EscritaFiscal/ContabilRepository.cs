/*
 * Gives Contabil entities the repository operations inherited from BaseRepository by passing the
 * supplied EntitiesContext to its constructor, and adds nothing of its own.
 */
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.EscritaFiscal;

namespace Drararel.VisualContab.DataAccess.Context.Repositories.EscritaFiscal
{
    public class ContabilRepository : BaseRepository<Contabil>, IBaseRepository<Contabil>
    {
        public ContabilRepository(EntitiesContext contexto) : base(contexto)
        {

        }
    }
}

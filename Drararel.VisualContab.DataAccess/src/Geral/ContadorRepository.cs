/*
 * Gives Contador entities the repository operations inherited from BaseRepository by passing the
 * supplied EntitiesContext to the base constructor, and adds nothing of its own.
 */
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.Geral;
namespace Drararel.VisualContab.DataAccess.Context.Repositories.Geral
{
    public class ContadorRepository : BaseRepository<Contador>, IBaseRepository<Contador>
    {
        public ContadorRepository(EntitiesContext contexto) : base(contexto)
        {

        }
    }
}

/*
 * Gives Parentesco entities the repository operations inherited from BaseRepository by passing the
 * supplied EntitiesContext to the base constructor, and adds no members of its own.
 */
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.Geral;

namespace Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento
{
    public class ParentescoRepository : BaseRepository<Parentesco>, IBaseRepository<Parentesco>
    {
        public ParentescoRepository(EntitiesContext contexto) : base(contexto)
        {

        }
    }
}

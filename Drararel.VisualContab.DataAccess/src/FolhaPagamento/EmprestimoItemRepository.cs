/*
 * Gives EmprestimoItem entities the repository operations inherited from BaseRepository,
 * forwarding the supplied EntitiesContext to the base constructor and adding no members of its
 * own.
 */
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.FolhaPagamento;

namespace Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento
{
    public class EmprestimoItemRepository : BaseRepository<EmprestimoItem>, IBaseRepository<EmprestimoItem>
    {
        public EmprestimoItemRepository(EntitiesContext contexto) : base(contexto)
        {
        }

       
    }
}

/*
 * Gives Emprestimo entities the repository operations inherited from BaseRepository by passing the
 * supplied EntitiesContext to the base constructor, and adds no members of its own.
 */
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.FolhaPagamento;

namespace Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento
{
    public class EmprestimoRepository : BaseRepository<Emprestimo>, IBaseRepository<Emprestimo>
    {
        public EmprestimoRepository(EntitiesContext contexto) : base(contexto)
        {

        }


    }
}

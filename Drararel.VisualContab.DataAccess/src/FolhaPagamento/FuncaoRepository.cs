/*
 * Gives Funcao entities the repository operations inherited from BaseRepository, forwarding the
 * supplied EntitiesContext to the base constructor and adding no members of its own.
 */
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using System.Linq.Expressions;

namespace Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento
{
    public class FuncaoRepository : BaseRepository<Funcao>, IBaseRepository<Funcao>
    {
        public FuncaoRepository(EntitiesContext contexto) : base(contexto)
        {

        }
    }
}

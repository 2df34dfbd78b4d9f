/*
 * Gives TabelaINSS entities the repository operations inherited from BaseRepository by passing the
 * supplied EntitiesContext to the base constructor, and adds no members of its own.
 */
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.FolhaPagamento.Tabelas;

namespace Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento
{
    public class TabelaInssRepository : BaseRepository<TabelaINSS>, IBaseRepository<TabelaINSS>
    {
        public TabelaInssRepository(EntitiesContext contexto) : base(contexto)
        {

        }
    }
}

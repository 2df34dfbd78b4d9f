/*
 * Gives ClienteFornecedor entities the repository operations inherited from BaseRepository,
 * forwarding the supplied EntitiesContext to the base constructor and adding no members of its
 * own.
 */
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.EscritaFiscal;

namespace Drararel.VisualContab.DataAccess.Context.Repositories.Geral
{
    public class ClienteFornecedorRepository : BaseRepository<ClienteFornecedor>, IBaseRepository<ClienteFornecedor>
    {
        public ClienteFornecedorRepository(EntitiesContext contexto) : base(contexto)
        {

        }
    }
}

/*
 * Gives Dependente entities the repository operations inherited from BaseRepository and declared
 * by IBaseRepository, forwarding the given EntitiesContext to the base constructor and adding no
 * members of its own.
 */
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento
{
    public class DependenteRepository : BaseRepository<Dependente>, IBaseRepository<Dependente>
    {
        public DependenteRepository(EntitiesContext contexto) : base(contexto)
        {

        }
    }
}

/*
 * Gives Especie entities the repository operations inherited from BaseRepository and declared by
 * IBaseRepository, forwarding the supplied EntitiesContext to the base constructor and adding
 * nothing else.
 */
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Domain.Geral;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace Drararel.VisualContab.DataAccess.Context.Repositories.Geral
{
    public class EspecieRepository : BaseRepository<Especie>, IBaseRepository<Especie>
    {
        public EspecieRepository(EntitiesContext contexto) : base(contexto)
        {

        }
    }
}

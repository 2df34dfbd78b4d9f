/*
 * Gives ContaBancaria entities the repository operations inherited from BaseRepository and
 * declared by IBaseRepository, forwarding the given EntitiesContext to the base constructor and
 * adding no members of its own.
 */
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Domain.Geral;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace Drararel.VisualContab.DataAccess.Context.Repositories.Geral
{
    public class ContaBancariaRepository : BaseRepository<ContaBancaria>, IBaseRepository<ContaBancaria>
    {
        public ContaBancariaRepository(EntitiesContext contexto) : base(contexto)
        {

        }
    }
}

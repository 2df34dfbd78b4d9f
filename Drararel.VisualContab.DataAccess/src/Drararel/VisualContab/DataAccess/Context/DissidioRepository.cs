/*
 * Provides data access for Dissidio entities through the inherited generic BaseRepository, adding
 * no members of its own.
 */
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DataAccess.Context.Repositories;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;

namespace Drararel.VisualContab.DataAccess.Context
{
    public class DissidioRepository : BaseRepository<Dissidio>, IBaseRepository<Dissidio>
    {
        /// <summary>
        /// The given EntitiesContext goes unchanged to the base constructor; no other setup happens
        /// here.
        /// </summary>
        public DissidioRepository(EntitiesContext contexto) : base(contexto)
        {
        }
    }
}

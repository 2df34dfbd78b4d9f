/*
 * Gives Tomador entities the operations inherited from BaseRepository and also declares
 * ITomadorRepository<Tomador>, keeping its own reference to the same EntitiesContext it forwards
 * to the base constructor.
 */
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.FolhaPagamento;

namespace Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento.Tomadores
{
    public class TomadorRepository : BaseRepository<Tomador>, ITomadorRepository<Tomador>, IBaseRepository<Tomador>
    {
        private EntitiesContext _contexto;
        public TomadorRepository(EntitiesContext contexto) : base(contexto)
        {
            _contexto = contexto;
        }
    }
}

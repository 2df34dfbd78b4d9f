/*
 * Gives ExameToxicologico entities the repository operations inherited from BaseRepository,
 * forwarding the supplied EntitiesContext to the base constructor and adding no members of its
 * own.
 */
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Domain.FolhaPagamento;

namespace Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento
{
    public class ExameToxicologicoRepository : BaseRepository<ExameToxicologico>, IBaseRepository<ExameToxicologico>
    {
        public ExameToxicologicoRepository(EntitiesContext contexto) : base(contexto)
        {

        }
    }
}

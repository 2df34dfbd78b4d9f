using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento
{
    /// <summary>
    /// Allocation row kept for the eSocial events. EntitiesContext maps it (DbSet AlocacaoESocial)
    /// without a key of its own, so it carries the conventional Id.
    /// </summary>
    [Table("ALOCACAOESOCIAL")]
    public class AlocacaoESocial
    {
        [Key]
        [Column("ALOCACAOESOCIALID")]
        public int AlocacaoESocialId { get; set; }
    }
}

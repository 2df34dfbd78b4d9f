using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento
{
    /// <summary>
    /// Dismissal reason lookup. ESocial holds the eSocial reason code (mtvDeslig), null when the
    /// reason has none.
    /// </summary>
    [Table("DEMISSAO")]
    public class Demissao
    {
        [Key]
        [Column("DEMISSAOID")]
        public int DemissaoId { get; set; }

        [Column("MOTIVO")]
        public string Motivo { get; set; }

        [Column("ESOCIAL")]
        public int? ESocial { get; set; }
    }
}

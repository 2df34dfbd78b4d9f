using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento
{
    /// <summary>
    /// Leave type lookup, referenced by Movimentacao.AfastamentoId. ESocial holds the eSocial leave
    /// reason code; a leave type without one is not sent.
    /// </summary>
    [Table("AFASTAMENTO")]
    public class Afastamento
    {
        [Key]
        [Column("AFASTAMENTOID")]
        public int AfastamentoId { get; set; }

        [Column("ESOCIAL")]
        public int? ESocial { get; set; }
    }
}

/*
 * Maps each row of the VINCULOS table to an entity holding an integer key and its description
 * text.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.Domain.FolhaPagamento
{
    [Table("VINCULOS")]
    public class Vinculos
    {
        [Key]
        [Column("VINCULOID")]
        public int VinculoId { get; set; }

        [Column("DESCRICAO")]
        public string Descricao { get; set; }
    }

}

/*
 * Maps UNIDADEMEDIDA rows, keyed by a string code of at most 6 characters, each with a
 * description.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Drararel.VisualContab.DomainModel.EscritaFiscal {
    [Table("UNIDADEMEDIDA")]
    public class UnidadeMedida {
        [Key]
        [Column("UNIDADEMEDIDAID")]
        [StringLength(6)]
        public string UnidadeMedidaId { get; set; }

        [Column("DESCRICAO")]
        public string? Descricao { get; set; }
    }
}

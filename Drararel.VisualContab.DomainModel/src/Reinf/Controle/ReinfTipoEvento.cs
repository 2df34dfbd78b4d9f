/*
 * A lookup row of REINFTIPOEVENTO with a key and two description columns.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.Reinf.Controle
{
    [Table("REINFTIPOEVENTO")]
    public class ReinfTipoEvento
    {
        [Key]
        [Column("REINFTIPOEVENTOID")]
        public int TipoEventoId { get; set; }

        [Column("DESCRICAO")]
        public string Descricao { get; set; }

        [Column("DESCRICAO2")]
        public string Descricao2 { get; set; }

        /// <summary>
        /// Joins both descriptions with " - "; for example, "A" and "B" give "A - B", and a null
        /// part becomes empty text. The empty setter accepts assignments and discards them.
        /// </summary>
        [NotMapped]
        public string DescricaoCompleta { get { return Descricao + " - " + Descricao2; } set { } }
    }
}

/*
 * Entity row of ESOCIALEXCLUSAO that attaches a CPF, stored as a string, to one control record.
 * ESocialControleId maps to the same ESOCIALEVENTOID column as the parent's key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.eSocial.Controle
{
    [Table("ESOCIALEXCLUSAO")]
    public class ESocialExclusao
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Column("ESOCIALEXCLUSAOID")]
        public int ESocialExclusaoId { get; set; }
        [Column("ESOCIALEVENTOID")]
        public int ESocialControleId { get; set; }
        [Column("CPF")]
        public string CPF { get; set; }

        public virtual ESocialControle ESocialControle { get; set; }
    }

}

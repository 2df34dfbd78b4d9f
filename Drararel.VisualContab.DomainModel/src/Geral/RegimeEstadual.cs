 /*
  * Maps the REGIMEESTADUAL lookup table as an int key and a description, referenced by
  * Enquadramento.RegimeEstadualId.
  */
 using System.ComponentModel.DataAnnotations;
 using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.Geral
{
    [Table("REGIMEESTADUAL")]
    public class RegimeEstadual
    {
        [Key]
        [Column("REGIMEESTADUALID")]
        public int RegimeEstadualId { get; set; }

        [Column("DESCRICAO")]
        public string Descricao { get; set; }
    }
}

 /*
  * Maps the ESTADOCIVIL lookup table as an int key plus a description. Because no
  * DatabaseGenerated attribute is set, EF treats the int key as store-generated by convention.
  */
 using System.ComponentModel.DataAnnotations;
 using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.Geral
{
    [Table("ESTADOCIVIL")]
    public class EstadoCivil
    {
        [Key]
        [Column("ESTADOCIVILID")]
        public int EstadoCivilId { get; set; }

        [Column("DESCRICAO")]
        public string Descricao { get; set; }
    }
}

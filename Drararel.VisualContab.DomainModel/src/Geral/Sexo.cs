 /*
  * Maps the SEXO lookup table as an int key and a description. By EF convention, the key is
  * store-generated.
  */
 using System.ComponentModel.DataAnnotations;
 using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.Geral
{
    [Table("SEXO")]
    public class Sexo
    {
        [Key]
        [Column("SEXOID")]
        public int SexoId { get; set; }

        [Column("DESCRICAO")]
        public string Descricao { get; set; }
    }
}

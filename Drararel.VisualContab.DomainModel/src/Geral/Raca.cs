 /*
  * Maps the RACA lookup table as an int key and a description. By EF convention, the key is
  * store-generated.
  */
 using System.ComponentModel.DataAnnotations;
 using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.Geral
{
    [Table("RACA")]
    public class Raca
    {
        [Key]
        [Column("RACAID")]
        public int RacaId { get; set; }

        [Column("DESCRICAO")]
        public string Descricao { get; set; }
    }
}

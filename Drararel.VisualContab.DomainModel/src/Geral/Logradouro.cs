 /*
  * Maps the LOGRADOURO lookup table as an int key, a text code and a description.
  */
 using System.ComponentModel.DataAnnotations;
 using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.Geral
{
    [Table("LOGRADOURO")]
     public class Logradouro
     {
        [Key]
        [Column("LOGRADOUROID")]
        public int LogradouroId { get; set; }

        /// <summary>
        /// This text code is stored separately from the numeric key and is not part of it.
        /// </summary>
        [Column("CODIGO")]
        public string  CodigoLogradouro { get; set; }

        [Column("DESCRICAO")]
        public string Descricao { get; set; }
     }
}

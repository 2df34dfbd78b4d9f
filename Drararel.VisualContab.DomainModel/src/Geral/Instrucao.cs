 /*
  * Maps the INSTRUCAO lookup table, pairing an int key and a description with an optional eSocial
  * code.
  */
 using System.ComponentModel.DataAnnotations;
 using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.Geral
{
    [Table("INSTRUCAO")]
    public class Instrucao
    {
        [Key]
        [Column("INSTRUCAOID")]
        public int InstrucaoId { get; set; }

        [Column("DESCRICAO")]
        public string Descricao { get; set; }

        /// <summary>
        /// The property maps the ESOCIAL column and is null when a row has no code.
        /// </summary>
        [Column("ESOCIAL")]
        public int? CodigoESocial { get; set; }
    }
}

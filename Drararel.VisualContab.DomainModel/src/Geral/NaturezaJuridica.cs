 /*
  * Maps NATUREZAJURIDICA, a lookup keyed by a caller-supplied string id. Its Enquadramentos
  * collection is the inverse of Enquadramento.NaturezaJuridica.
  */
 using System.ComponentModel.DataAnnotations;
 using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.Geral
{
    [Table("NATUREZAJURIDICA")]
    public class NaturezaJuridica
    {
        /// <summary>
        /// The key is a string and is not store-generated, so it must be set before insert.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column("NATUREZAJURIDICAID")]
        public string NaturezaJuridicaId { get; set; }

        [Column("DESCRICAO")]
        public string Descricao { get; set; }
        
    public virtual ICollection<Enquadramento> Enquadramentos { get; set; }
    }
}

 /*
  * Maps PARENTESCO, a kinship lookup with a description and an eSocial type code, and links it to
  * the Dependente records that use it.
  */
 using System.ComponentModel.DataAnnotations;
 using System.ComponentModel.DataAnnotations.Schema;
using Drararel.VisualContab.DomainModel.FolhaPagamento;

namespace Drararel.VisualContab.DomainModel.Geral
{
    [Table("PARENTESCO")]
    public class Parentesco
    {
        [Key]
        [Column("PARENTESCOID")]
        public int ParentescoId { get; set; }

        [Column("DESCRICAO")]
        public string Descricao { get; set; }

        /// <summary>
        /// This is non-nullable, so every row carries an eSocial type and a new instance starts at
        /// 0.
        /// </summary>
        [Column("ESOCIAL")]
        public int TipoESocial { get; set; }


        public virtual ICollection<Dependente> Dependentes { get; set; }
    }
}

/*
 * Maps one row of the CONTROLE table to an entity holding a name, trade name, CNPJ and version
 * text, keyed by the CLIENTEID column.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.Geral
{
    [Table("CONTROLE")]
    public class Controle
    {
        /// <summary>
        /// The database does not generate this key, so ControleId must be assigned before an
        /// insert.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column("CLIENTEID")]
        public int ControleId { get; set; }

        [Column("NOME")]
        public string Nome { get; set; }

        [Column("FANTASIA")]
        public string Fantasia { get; set; }

        [Column("CNPJ")]
        public string Cnpj { get; set; }

        [Column("VERSAO")]
        public string Versao { get; set; }
    }
}

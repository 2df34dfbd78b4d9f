/*
 * Maps a DEMONSTRATIVOTIPO lookup row with a description, an abbreviation and an int payment-type
 * code. DemonstrativoFolha points to it through its TIPO column.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento
{
    [Table("DEMONSTRATIVOTIPO")]
    public class DemonstrativoTipo
    {
        [Key]
        [Column("DEMONSTRATIVOTIPOID")]
        public int DemonstrativoTipoId { get; set; }

        [Column("DESCRICAO")]
        public string Descricao { get; set; }
        
        [Column("SIGLA")]
        public string Sigla { get; set; }

        [Column("TIPOPAGAMENTO")]
        public int TipoPagamento { get; set; }
    }
}

/*
 * Maps the LOTACAO table to an integer key and a free-text description, both declared through data
 * annotations.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Drararel.VisualContab.Domain.FolhaPagamento
{
    [Table("LOTACAO")]
    public class Lotacao
    {
        [Key]
        [Column("LOTACAOID")]
        public int LotacaoId { get; set; }


        [Column("DESCRICAO")]
        public string Descricao { get; set; }
    }
}

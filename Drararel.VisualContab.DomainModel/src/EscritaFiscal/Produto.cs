/*
 * Maps PRODUTOS rows, which item lines reference by ProdutoId through the PRODUTOCHAVEID column.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Drararel.VisualContab.DomainModel.EscritaFiscal {
    [Table("PRODUTOS")]
    public class Produto {
        [Key]
        [Column("PRODUTOCHAVEID")]
        public int ProdutoId { get; set; }
        [Column("EMPRESAID")]
        public int EmpresaId { get; set; }
        /// <summary>
        /// ProdutoIdEmp holds the PRODUTOID column, a string, while the key ProdutoId maps
        /// PRODUTOCHAVEID.
        /// </summary>
        [Column("PRODUTOID")]
        public string? ProdutoIdEmp { get; set; }
        [Column("DESCRICAO")]
        public string? Descricao { get; set; }

        [Column("CODBARRA")]
        public string? CodBarra { get; set; }
        [Column("CAEID")]
        public string? CaeId { get; set; }
    }
}

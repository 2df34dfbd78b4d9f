/*
 * Maps the singular CATEGORIA table, distinct from the CATEGORIAS table used by Categoria, to an
 * integer key and a description.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Drararel.VisualContab.Domain.FolhaPagamento
{
    [Table("CATEGORIA")]
    public class CategoriaEsocial
    {
        [Key]
        [Column("CATEGORIAID")]
        public int CategoriaId { get; set; }

        [Column("DESCRICAO")]
        public string Descricao { get; set; }
    }
}

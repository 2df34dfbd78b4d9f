/*
 * Maps the CATEGORIAS table to an integer key and a description, declaring table and column names
 * through DataAnnotations attributes.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Drararel.VisualContab.Domain.FolhaPagamento
{
    [Table("CATEGORIAS")]
    public class Categoria
    {
        [Key]
        [Column("CATEGORIAID")]
        public int CategoriaId { get; set; }

        [Column("DESCRICAO")]
        public string Descricao { get; set; }
    }
}

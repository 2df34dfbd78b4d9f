/*
 * Maps rows of ESOCIALAFASTAMENTOCATEGORIA, each linking one Afastamento to an eSocial category
 * id.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento
{
    [Table("ESOCIALAFASTAMENTOCATEGORIA")]
    public class ObrigatoriedadeAfastamentoCategoria
    {
        [Key()]
        [Column("OBRIGATORIEDADEID")]
        public int Id { get; set; }
        [Column("AFASTAMENTOID")]
        public int AfastamentoId { get; set; }
        /// <summary>
        /// Nullable and without a navigation reference, so a row can omit the category.
        /// </summary>
        [Column("CATEGORIAID")]
        public int? CategoriaESocialId { get; set; }
        public virtual Afastamento Afastamento { get; set; }
    }
}

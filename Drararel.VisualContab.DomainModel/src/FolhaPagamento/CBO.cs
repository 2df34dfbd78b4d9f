using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento
{
    /// <summary>
    /// Brazilian occupation code (CBO). CBOId is assigned by the service as max plus one;
    /// CodigoCBO is the code as typed, possibly with punctuation.
    /// </summary>
    [Table("CBO")]
    public class CBO
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column("CBOID")]
        public int CBOId { get; set; }

        [Column("CODIGOCBO")]
        public string CodigoCBO { get; set; }

        [Column("DESCRICAO")]
        public string Descricao { get; set; }

        [Column("SINONIMO")]
        public string Sinonimo { get; set; }

        /// <summary>
        /// Null when not informed; otherwise a flag marking a discontinued code.
        /// </summary>
        [Column("DESCONTINUADA")]
        public int? Descontinuada { get; set; }
    }
}

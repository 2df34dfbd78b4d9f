/*
 * Maps the FAPI table: a name of at most 150 characters, a CNPJ of at most 18, and an optional
 * numeric Natureza.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Drararel.VisualContab.Domain.FolhaPagamento
{
    [Table("FAPI")]
    public class FAPI
    {
        [Column("FAPIID")]
        public int FapiId { get; set; }

        [MaxLength( 150, ErrorMessage = "O campo Tipo deve ter no máximo 150 caracteres.")]
        [Column("NOME")]
        public string Nome { get; set; }

        [MaxLength( 18, ErrorMessage = "O campo Tipo deve ter no máximo 18 caracteres.")]
        [Column("CNPJ")]
        public string CNPJ { get; set; }

        [Column("NATUREZA")]
        public int? Natureza { get; set; }

        /// <summary>
        /// NotMapped keeps this value out of the table, so it stays null unless other code fills
        /// it.
        /// </summary>
        [NotMapped]
        public string NaturezaDescricao { get; set; }
    }
}

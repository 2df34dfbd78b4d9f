/*
 * Maps a DISSIDIO row with an optional one-character type, an optional date and a description.
 * DemonstrativoFolha links to it through DissidioId.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento
{
    [Table("DISSIDIO")]
    public class Dissidio
    {
        [Key]
        [Column("DISSIDIOID")]
        public int DissidioId { get; set; }

        /// <summary>
        /// During validation, a Tipo longer than one character is rejected; null passes.
        /// </summary>
        [MaxLength(1, ErrorMessage = "O campo Tipo deve ter no máximo 1 caractere.")]
        [Column("TIPO")]
        public string? Tipo { get; set; }

        [Column("DATADISSIDIO")]
        public DateTime? DataDissidio { get; set; }

        /// <summary>
        /// During validation, Descricao is limited to 255 characters.
        /// </summary>
        [MaxLength(255, ErrorMessage = "O campo Tipo deve ter no máximo 255 caracteres.")]
        [Column("DESCRICAO")]
        public string? Descricao { get; set; }
    }
}

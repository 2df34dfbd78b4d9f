/*
 * Maps the QUALIFICACAOSOCIOS table to an integer QualificacaoSocioId key and a description,
 * declared through data annotations.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Drararel.VisualContab.Domain.FolhaPagamento
{
    [Table("QUALIFICACAOSOCIOS")]
    public class QualificacaoSocios
    {
        [Key]
        [Column("QUALIFICACAOSOCIOID")]
        [MaxLength(3)]
        public int QualificacaoSocioId { get; set; }


        [Column("DESCRICAO")]
        public string Descricao { get; set; }
    }
}

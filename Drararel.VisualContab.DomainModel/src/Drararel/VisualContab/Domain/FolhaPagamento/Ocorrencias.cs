/*
 * Maps the OCORRENCIAS table, one row per OcorrenciaId with its description; the class name is
 * plural, but each instance is one row.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Drararel.VisualContab.Domain.FolhaPagamento
{
    [Table("OCORRENCIAS")]
    public class Ocorrencias
    {
        [Key]
        [Column("OCORRENCIAID")]
        public int OcorrenciaId { get; set; }


        [Column("DESCRICAO")]
        public string Descricao { get; set; }
    }
}

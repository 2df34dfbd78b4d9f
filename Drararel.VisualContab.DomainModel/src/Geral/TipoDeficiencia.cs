using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.Geral
{
    /// <summary>
    /// Disability type lookup, referenced by the worker's TipoDeficienciaId.
    /// </summary>
    [Table("TIPODEFICIENCIA")]
    public class TipoDeficiencia
    {
        [Key]
        [Column("TIPODEFICIENCIAID")]
        public int TipoDeficienciaId { get; set; }

        [Column("DESCRICAO")]
        public string Descricao { get; set; }
    }
}

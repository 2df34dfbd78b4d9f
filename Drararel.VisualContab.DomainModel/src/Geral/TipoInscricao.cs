using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.Geral
{
    /// <summary>
    /// Registration type lookup (CNPJ, CPF, CAEPF, CNO...), referenced by TipoInscricaoId on
    /// Empresa, CAT and AgenteNocivo. Id 0 is a placeholder the lists leave out.
    /// </summary>
    [Table("TIPOINSCRICAO")]
    public class TipoInscricao
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column("TIPOINSCRICAOID")]
        public int TipoInscricaoId { get; set; }

        [Column("DESCRICAO")]
        public string Descricao { get; set; }
    }
}

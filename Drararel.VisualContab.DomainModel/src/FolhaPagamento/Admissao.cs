using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento
{
    /// <summary>
    /// Admission type lookup, referenced by Funcionario.AdmissaoId and Trabalhador.AdmissaoId.
    /// </summary>
    [Table("ADMISSAO")]
    public class Admissao
    {
        [Key]
        [Column("ADMISSAOID")]
        public int AdmissaoId { get; set; }

        [Column("DESCRICAO")]
        public string Descricao { get; set; }
    }
}

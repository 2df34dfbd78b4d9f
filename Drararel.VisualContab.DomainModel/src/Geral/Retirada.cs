 /*
  * Maps RETIRADAS rows, each recording a value for a company, partner and period and linked to a
  * Trabalhador record through TrabalhadorId.
  */
 using System.ComponentModel.DataAnnotations;
 using System.ComponentModel.DataAnnotations.Schema;
using Drararel.VisualContab.Domain.FolhaPagamento;

namespace Drararel.VisualContab.DomainModel.Geral
{
    [Table("RETIRADAS")]
    public class Retirada
    {
        /// <summary>
        /// The Order values give EmpresaId, SocioId and Periodo a fixed column sequence.
        /// </summary>
        [Column("EMPRESAID", Order = 0)]
        public int EmpresaId { get; set; }

        [Column("SOCIOID", Order = 1)]
        public int SocioId { get; set; }

        [Column("PERIODO", Order = 2)]
        public DateTime Periodo { get; set; }

        [Column("TRABALHADORID")]
        public int TrabalhadorId { get; set; }

        [Column("VALOR")]
        public float Valor { get; set; }

        /// <summary>
        /// This navigation resolves through TrabalhadorId by naming convention.
        /// </summary>
        public virtual Trabalhador Trabalhador { get; set; }
    }
}

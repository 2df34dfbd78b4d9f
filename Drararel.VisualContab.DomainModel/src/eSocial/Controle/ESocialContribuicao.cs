/*
 * Entity row of ESOCIALCONTRIBUICOES holding a typed numeric contribution for one control record.
 * ESocialControleId maps to ESOCIALEVENTOID, the same column as the parent's key, and the
 * ESocialControle navigation reaches that record.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.eSocial.Controle
{
    [Table("ESOCIALCONTRIBUICOES")]
    public class ESocialContribuicao
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Column("ESOCIALCONTRIBUICAOID")]
        public int ContribuicaoId { get; set; }
        [Column("ESOCIALEVENTOID")]
        public int ESocialControleId { get; set; }
        [Column("TIPO")]
        public int Tipo { get; set; }
        [Column("VALOR")]
        public double Valor { get; set; }

        public virtual ESocialControle ESocialControle { get; set; }
    }

}

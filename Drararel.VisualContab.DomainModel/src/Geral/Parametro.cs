 /*
  * Maps the PARAMETROS settings row, keyed by the SEMPRE30 column with a value set by the caller.
  * It holds the eSocial environment type and two event lists for complementary and
  * thirteenth-salary payroll.
  */
 using System.ComponentModel.DataAnnotations;
 using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.Geral
{
    [Table("PARAMETROS")]
    public class Parametro
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column("SEMPRE30")]
        public int Sempre30 { get; set; }

        [Column("ANIVERSARIO")]
        public int? Aniversario { get; set; }

        /// <summary>
        /// This non-nullable int reads 0 when the column is not filled in.
        /// </summary>
        [Column("TIPOAMBIENTEESOCIAL")]
        public int TipoAmbiente { get; set; }

        [Column("EVENTOSFOLCOMPL")]
        public string EventosFolhaComplementar { get; set; }

        [Column("EVENTOSADIC13")]
        public string EventosDecimoTerceiro { get; set; }
    }
}

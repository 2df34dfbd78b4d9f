 /*
  * Maps MUNICIPIOS rows, with a caller-assigned id, a name, a state abbreviation and a RAIS code,
  * plus an unstored name-state label for display.
  */
 using System.ComponentModel.DataAnnotations;
 using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.Geral
{
    [Table("MUNICIPIOS")]
    public class Municipio
    {
        /// <summary>
        /// Display(AutoGenerateField = false) keeps these fields out of automatically generated UI
        /// columns; UF is the one left to appear.
        /// </summary>
        [Key]
        [Display(AutoGenerateField = false)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column("MUNICIPIOID")]
        public int MunicipioId { get; set; }

        [Display(AutoGenerateField = false)]
        [Column("NOME")]
        public string Nome { get; set; }

        /// <summary>
        /// The label is read at call time; for example, Nome "X" with UF "Y" gives "X-Y".
        /// </summary>
        [NotMapped]
        public string NomeUf => this.Nome + "-" + this.UF;


        [Column("UF")]
        public string UF { get; set; }

        [Display(AutoGenerateField = false)]
        [Column("RAIS")]
        public string Rais { get; set; }
    }
}

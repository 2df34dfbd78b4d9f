 using System.ComponentModel.DataAnnotations;
 using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.Geral
{
    /// <summary>
    /// Country lookup.
    /// </summary>
    [Table("PAISES")]
    public class Pais
    {
        [Key]
        [Column("PAISID")]
        public int PaisId { get; set; }

        [Column("NOME")]
        public string Nome { get; set; }

        [Column("NACIONALIDADE")]
        public int Nacionalidade { get; set; }

        [Column("DESCRICAONACIONALIDADE")]
        public string DescricaoNacionalidade { get; set; }

        /// <summary>
        /// Takes the first 3 digits when the id has more than 3, otherwise the first 2. Example:
        /// 1058 gives 105 and 45 gives 45. A single-digit positive id is returned as is. Zero and
        /// negatives pass through unchanged.
        /// </summary>
        [NotMapped]
        public int CodigoPaisEsocialInt => PaisId > 0 ? PaisId.ToString().Length > 3 ? Convert.ToInt32(PaisId.ToString().Substring(0, 3)) : Convert.ToInt32(PaisId.ToString().Substring(0, Math.Min(2, PaisId.ToString().Length))) : PaisId;

        /// <summary>
        /// Zero-padded to three digits. Example: 45 becomes "045".
        /// </summary>
        public string CodigoPaisEsocial => this.CodigoPaisEsocialInt.ToString("000");
    }
}

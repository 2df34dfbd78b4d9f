 /*
  * Maps the accounting office's single-table record in ESCRITORIO, holding its identification,
  * certificate data and the responsible accountant. The key is caller-assigned. The non-nullable
  * ContadorId backs the Contador navigation by convention, making that link required.
  */
 using System.ComponentModel.DataAnnotations;
 using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.Geral
{
    [Table("ESCRITORIO")]
    public class Escritorio
    {
        /// <summary>
        /// The key is not generated by the database, so the id must be set before insert.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column("ESCRITORIOID")]
        public int EscritorioId { get; set; }

        [Column("NOME")]
        public string Nome { get; set; }

        [Column("TIPOINSCRICAOID")]
        public int TipoInscricaoId { get; set; }

        [Column("CNPJ")]
        public string Cnpj { get; set; }

        [Column("EMAIL")]
        public string Email { get; set; }

        [Column("NUMEROCERTIFICADO")]
        public string NumeroCertificado { get; set; }

        [Column("SENHACERTIFICADO")]
        public string SenhaCertificado { get; set; }

        [Column("TIPOCERTIFICADO")]
        public int? TipoCertificado { get; set; }

        [Column("CONTADORID")]
        public int ContadorId { get; set; }

        /// <summary>
        /// These non-nullable ints read 0 when a new instance is not filled in.
        /// </summary>
        [Column("TIPOCERTIFICADORESPONSAVEL")]
        public int TipoCertificadoResponsavel { get; set; }

        [Column("MODOCERTIFICADO")]
        public int ModoCertificado { get; set; }


        public virtual Contador Contador { get; set; }
    }
}

 /*
  * Maps FECHAMENTO rows, which carry per-company, per-period status values for payroll, eSocial,
  * company situation and DCTFWeb transmission.
  */
 using System.ComponentModel.DataAnnotations;
 using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.Geral
{
    [Table("FECHAMENTO")]
    public class Fechamento
    {
        [Column("EMPRESAID")]
        public int EmpresaId { get; set; }

        [Column("PERIODO")]
        public DateTime Periodo { get; set; }

        /// <summary>
        /// All status columns are nullable ints, so an unset value reads as null rather than 0.
        /// </summary>
        [Column("FOLHA")]
        public int? Folha { get; set; }

        [Column("ESOCIAL")]
        public int? ESocial { get; set; }

        [Column("SITUACAOEMPRESA")]
        public int? SituacaoEmpresa { get; set; }

        [Column("TRANSMITIRDCTFWEB")]
        public int? TransmitirDCTFWeb { get; set; }
    }
}

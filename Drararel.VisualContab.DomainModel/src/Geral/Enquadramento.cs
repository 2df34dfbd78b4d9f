 /*
  * Maps a company's tax and labour classification to ENQUADRAMENTOS, tying each row to a company
  * by EmpresaId and to a Periodo date. It also exposes a derived, unstored RAT/SAT rate adjusted
  * by FAP, plus navigations to legal nature, state regime and union.
  */
 using System.ComponentModel.DataAnnotations;
 using System.ComponentModel.DataAnnotations.Schema;
using Drararel.VisualContab.Domain.FolhaPagamento;

namespace Drararel.VisualContab.DomainModel.Geral
{
    [Table("ENQUADRAMENTOS")]
    public class Enquadramento
    {
        [Column("EMPRESAID")]
        public int EmpresaId { get; set; }

        [Column("PERIODO")]
        public DateTime Periodo { get; set; }

        [Column("NATUREZAJURIDICAID")]
        public string NaturezaJuridicaId { get; set; }

        [Column("REGIMEESTADUALID")]
        public int RegimeEstadualId { get; set; }

        [Column("REGIMEFEDERALID")]
        public int RegimeFederalId { get; set; }

        /// <summary>
        /// The property is named ClassificacaoTributariaId but stores the REGIMEPREVIDENCIAID
        /// column, and queries must use the property name.
        /// </summary>
        [Column("REGIMEPREVIDENCIAID")]
        public int? ClassificacaoTributariaId { get; set; }

        [Column("DESONERACAOFOLHA")]
        public int DesoneracaoFolha { get; set; }

        [Column("FAP")]

        public float FAP { get; set; }

        [Column("CNAEID")]
        public string CnaeId { get; set; }

        [Column("PORCENTAGEMSAT")]
        public int AliquotaRatSat { get; set; }

        [Column("FPASID")]
        public int FpasId { get; set; }

        [Column("TERCEIROS")]
        public string Terceiros { get; set; }

        [Column("REGIMEPGTO")]
        public int? RegimePagamento { get; set; }

        [Column("CONTRIBPREVPRODUTORRURAL")]
        public int? ContribuicaoPrevidenciariaProdutorRural { get; set; }

        [Column("OBRIGADAECD")]
        public int? IndicativoEscrituracao { get; set; }

        [Column("SINDICATOID")]
        public int? SindicatoId { get; set; }

        [Column("SUBSTITUICAOPATRONALCONSTRUTORA")]
        public int? IndicativoSubstituicaoPatronalConstrutora { get; set; }

        [Column("INFORMARFAP")]
        public int? InformarFAP { get; set; }

        /// <summary>
        /// The value is computed as FAP times AliquotaRatSat; for example, FAP 1.5 with rate 2
        /// gives 3.0. NotMapped keeps it out of the table, and the empty setter discards any
        /// assigned value, such as one coming from deserialization.
        /// </summary>
        [NotMapped]
        public float AliquotaRatSatAjustada { get { return FAP * AliquotaRatSat; } set { } }


        /// <summary>
        /// These navigations resolve through NaturezaJuridicaId, RegimeEstadualId and the nullable
        /// SindicatoId by naming convention.
        /// </summary>
        public virtual NaturezaJuridica NaturezaJuridica { get; set; }

        public virtual RegimeEstadual RegimeEstadual { get; set; }

        public virtual Sindicato Sindicato { get; set; }
    }
}

/*
 * Maps CONTABIL rows, the accounting classification that item lines reference through ContabilId.
 * Each row carries integer settings per tax and the CPRB rate that the item CPRB getters use.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Drararel.VisualContab.DomainModel.EscritaFiscal {
    [Table("CONTABIL")]
    public class Contabil {
        [Key]
        [Column("CONTABILID")]
        public int ContabilId { get; set; }

        [Column("DESCRICAO")]
        [StringLength(50)]
        public string? Descricao { get; set; }

        [Column("TIPOESCRITA")]
        public int TipoEscrita { get; set; }

        [Column("TIPOCAIXA")]
        public int TipoCaixa { get; set; }

        [Column("NATUREZA")]
        public int Natureza { get; set; }

        [Column("FATURAMENTO")]
        public int Faturamento { get; set; }

        [Column("COFINS")]
        public int Cofins { get; set; }

        [Column("PIS")]
        public int Pis { get; set; }

        [Column("FUNRURAL")]
        public int Funrural { get; set; }

        [Column("BASEIRPJ")]
        public int BaseIrpj { get; set; }

        [Column("BASECSLL")]
        public int BaseCsll { get; set; }

        [Column("CPRB")]
        public int Cprb { get; set; }

        /// <summary>
        /// The item CPRB getters read this as a percentage through GetValueOrDefault. A null rate
        /// therefore acts as 0 and makes every CPRB amount 0.
        /// </summary>
        [Column("ALIQUOTACPRB")]
        public double? AliquotaCPRB { get; set; }
    }
}

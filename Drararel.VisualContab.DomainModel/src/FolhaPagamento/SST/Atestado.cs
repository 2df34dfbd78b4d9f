using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento.SST
{
    /// <summary>
    /// Medical certificate attached to an accident report (CAT); the S-2210 event sends the first
    /// one, with the doctor who signed it.
    /// </summary>
    [Table("ATESTADO")]
    public class Atestado
    {
        [Key, Column("ATESTADOID")]
        public int AtestadoId { get; set; }

        [Column("CATID")]
        public int CatId { get; set; }

        [Column("DATAATENDIMENTO")]
        public DateTime DataAtendimento { get; set; }

        [Column("HORAATENDIMENTO")]
        public TimeSpan HoraAtendimento { get; set; }

        [Column("INTERNACAO")]
        public bool? Internacao { get; set; }

        [Column("DURACAOTRATAMENTO")]
        public int DuracaoTratamentoDias { get; set; }

        /// <summary>
        /// Zero when the worker was not put on leave.
        /// </summary>
        [Column("INDICATIVOAFASTAMENTO")]
        public int IndicativoAfastamento { get; set; }

        [Column("NATUREZALESAOID")]
        public int? NaturezaLesaoId { get; set; }

        [Column("DESCRICAOCOMPLEMENTARLESAO")]
        public string DescricaoComplementarLesao { get; set; }

        [Column("DIAGNOSTICO")]
        public string Diagnostico { get; set; }

        [Column("CID")]
        public string CID { get; set; }

        [Column("OBSERVACAO")]
        public string Observacao { get; set; }

        [Column("MEDICOID")]
        public int? MedicoId { get; set; }

        public virtual Medico Medico { get; set; }
    }
}

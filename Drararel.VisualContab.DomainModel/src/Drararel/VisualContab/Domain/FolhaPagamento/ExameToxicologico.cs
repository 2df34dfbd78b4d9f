/*
 * Maps the EXAMETOXICOLOGICO table, one row per exam tied to a worker through TrabalhadorId and
 * optionally to a doctor through MedicoId. The virtual Trabalhador and Medico navigation
 * properties match those key names. They carry System.Text.Json's JsonIgnore, so serializing an
 * exam writes only its scalar columns and does not follow the related objects.
 */
using System;
using Drararel.VisualContab.DomainModel.FolhaPagamento.SST;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Drararel.VisualContab.DomainModel.Geral;

namespace Drararel.VisualContab.Domain.FolhaPagamento
{
    [Table("EXAMETOXICOLOGICO")]
    public class ExameToxicologico
    {
        [Key]
        [Column("EXAMETOXICOLOGICOID")]
        public int ExameToxicologicoId { get; set; }

        [Column("TRABALHADORID")]
        public int TrabalhadorId { get; set; }

        [Column("DATAEXAME")]
        public DateTime DataExame { get; set; }

        [Column("CNPJLABORATORIO")]
        public string CnpjLaboratorio { get; set; }

        [Column("CODIGOSEQUENCIALEXAME")]
        public string CodigoSequencialExame { get; set; }

        [Column("MEDICOID")]
        public int? MedicoId { get; set; }

        [Column("DATAALTERACAO")]
        public DateTime? DataAlteracao { get; set; }

        /// <summary>
        /// The property name contains a non-ASCII letter, but the attribute keeps the column name
        /// as plain DATAEXCLUSAO.
        /// </summary>
        [Column("DATAEXCLUSAO")]
        public DateTime? DataExclusão { get; set; }

        [JsonIgnore]
        public virtual Trabalhador Trabalhador { get; set; }
        [JsonIgnore]
        public virtual Medico Medico { get; set; }
    }
}

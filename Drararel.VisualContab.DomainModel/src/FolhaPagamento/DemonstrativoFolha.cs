/*
 * Maps a DEMONSTRATIVOFOLHA header row: company, apuracao, period range, payment date, description
 * and a type held in the TIPO column. DemonstrativoEvento rows refer to it by
 * DemonstrativoFolhaId. Optional ids tie it to ferias, period, demitido and dissidio records, or
 * to another row of this same table.
 */
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.Domain.FolhaPagamento;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento
{
    [Table("DEMONSTRATIVOFOLHA")]
    public class DemonstrativoFolha
    {
        [Key]
        [Column("DEMONSTRATIVOFOLHAID")]
        public int DemonstrativoFolhaId { get; set; }

        [Column("EMPRESAID")]
        public int EmpresaId { get; set; }

        [Column("APURACAO")]
        public int Apuracao { get; set; }

        [Column("PERIODOINICIAL")]
        public DateTime PeriodoInicial { get; set; }

        [Column("PERIODOFINAL")]
        public DateTime PeriodoFinal { get; set; }

        /// <summary>
        /// Stored in column TIPO, but the property name DemonstrativoTipoId is what pairs it with
        /// the DemonstrativoTipo navigation.
        /// </summary>
        [Column("TIPO")]
        public int DemonstrativoTipoId { get; set; }

        [Column("DATAPAGAMENTO")]
        public DateTime DataPagamento { get; set; }

        [Column("DESCRICAO")]
        public string Descricao { get; set; }

        [Column("FERIASID")]
        public int? FeriasId { get; set; }

        [Column("PERIODOFOLHAID")]
        public int? PeriodoFolhaId { get; set; }

        [Column("DEMITIDOID")]
        public int? DemitidoId { get; set; }

        [Column("INDICATIVOSIMPLES")]
        public int? IndicativoSimples { get; set; }

        /// <summary>
        /// Refers to another DEMONSTRATIVOFOLHA row, but no navigation is declared for it, so it
        /// stays a plain id.
        /// </summary>
        [Column("DEMONSTRATIVOFOLHAREFID")]
        public int? DemonstrativoReferenciaId { get; set; }

        /// <summary>
        /// Because this id is nullable, the Dissidio navigation is optional.
        /// </summary>
        [Column("DISSIDIOID")]
        public int? DissidioId { get; set; }

        public virtual Dissidio Dissidio { get; set; }
        public virtual Empresa Empresa { get; set; }

        public virtual DemonstrativoTipo DemonstrativoTipo { get; set; }
    }
}

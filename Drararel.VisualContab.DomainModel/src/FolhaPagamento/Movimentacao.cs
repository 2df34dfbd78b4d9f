/*
 * Maps a worker's leave-of-absence movement in a company to the MOVIMENTACAO table, linked to its
 * Afastamento type through AfastamentoId.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento
{
    [Table("MOVIMENTACAO")]
    public class Movimentacao
    {
        [Key]
        [Column("MOVIMENTACAOID")]
        public int MovimentacaoId { get; set; }
        [Column("TRABALHADORID")]
        public int TrabalhadorId { get; set; }
        [Column("EMPRESAID")]
        public int EmpresaId { get; set; }
        /// <summary>
        /// FuncionarioId and SocioId are both nullable, so a row may refer to an employee, a
        /// partner, or neither.
        /// </summary>
        [Column("FUNCIONARIOID")]
        public int? FuncionarioId { get; set; }
        [Column("SOCIOID")]
        public int? SocioId { get; set; }
        [Column("DATAAFASTAMENTO")]
        public DateTime DataAfastamento { get; set; }
        /// <summary>
        /// Null when no return date is stored.
        /// </summary>
        [Column("DATARETORNO")]
        public DateTime? DataRetorno { get; set; }
        [Column("AFASTAMENTOID")]
        public int AfastamentoId { get; set; }
        [Column("REMUNERACAO")]
        public double Remuneracao { get; set; }
        /// <summary>
        /// The three cedente keys are nullable and have no navigation reference, so they are kept
        /// as plain values.
        /// </summary>
        [Column("CEDENTEID")]
        public int? CedenteId { get; set; }
        [Column("EMPRESACEDENTEID")]
        public int? EmpresaCedenteId { get; set; }
        [Column("FUNCIONARIOCEDENTEID")]
        public int? FuncionarioCedenteId { get; set; }
        [Column("DIASCARGOEMPRESA")]
        public int? DiasCargoEmpresa { get; set; }
        /// <summary>
        /// The property name differs from its TIPOACIDENTE column.
        /// </summary>
        [Column("TIPOACIDENTE")]
        public int? TipoAcidenteId { get; set; }
        [Column("OBSERVACAO")]
        public string Observacao { get; set; }

        /// <summary>
        /// Required link, since AfastamentoId is not nullable.
        /// </summary>
        public virtual Afastamento Afastamento { get; set; }
    }
}

/*
 * Maps a FERIAS row: a worker's vacation record per company, with reference period, gozo dates,
 * optional abono dates, remuneration, notice and receipt dates, days of gozo and the acquisition
 * period id. DemonstrativoFolha refers to it through its nullable FeriasId.
 */
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.Geral;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento
{
    [Table("FERIAS")]
    public class Ferias
    {
        [Key]
        [Column("FERIASID")]
        public int FeriasId { get; set; }

        [Column("TRABALHADORID")]
        public int TrabalhadorId { get; set; }

        [Column("EMPRESAID")]
        public int EmpresaId { get; set; }

        /// <summary>
        /// Non-nullable here, unlike FuncionarioId in DemonstrativoEvento and Dependente.
        /// </summary>
        [Column("FUNCIONARIOID")]
        public int FuncionarioId { get; set; }

        [Column("PERIODO")]
        public DateTime Periodo { get; set; }

        [Column("GOZOINICIAL")]
        public DateTime GozoInicial { get; set; }

        [Column("GOZOFINAL")]
        public DateTime GozoFinal { get; set; }

        /// <summary>
        /// The abono dates are nullable, and no rule in this class keeps them both set or both
        /// null.
        /// </summary>
        [Column("ABONOINICIAL")]
        public DateTime? AbonoInicial { get; set; }

        [Column("ABONOFINAL")]
        public DateTime? AbonoFinal { get; set; }

        [Column("REMUNERACAO")]
        public double Remuneracao { get; set; }

        [Column("DATAAVISO")]
        public DateTime DataAviso { get; set; }

        [Column("DATARECIBO")]
        public DateTime DataRecibo { get; set; }

        /// <summary>
        /// Stored on its own; nothing here derives it from GozoInicial and GozoFinal.
        /// </summary>
        [Column("DIASGOZO")]
        public int DiasGozo { get; set; }

        [Column("PERIODOAQUISITIVOID")]
        public int PeriodoAquisitivoId { get; set; }

        /// <summary>
        /// There is no ForeignKey attribute, so this navigation pairs with TrabalhadorId by name.
        /// </summary>
        public virtual Trabalhador Trabalhador { get; set; }
    }
}

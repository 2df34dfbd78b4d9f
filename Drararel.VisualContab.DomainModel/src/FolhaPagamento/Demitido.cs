using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.DomainModel.Geral;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento
{
    /// <summary>
    /// Dismissal record of an employee (EmpresaId, FuncionarioId), read by the S-2299 event and by
    /// the worker lists to tell dismissed workers apart.
    /// </summary>
    [Table("DEMITIDOS")]
    public class Demitido
    {
        [Key]
        [Column("DEMITIDOID")]
        public int DemitidoId { get; set; }

        [Column("EMPRESAID")]
        public int EmpresaId { get; set; }

        [Column("FUNCIONARIOID")]
        public int FuncionarioId { get; set; }

        /// <summary>
        /// Stored worker id, the key of Trabalhador.Demitidos.
        /// </summary>
        [Column("TRABALHADORID")]
        public int? TrabalhadorId { get; set; }

        [Column("DATADEMISSAO")]
        public DateTime DataDemissao { get; set; }

        [Column("DEMISSAOID")]
        public int? DemissaoId { get; set; }

        /// <summary>
        /// Zero when the notice was not paid; any other value means paid notice.
        /// </summary>
        [Column("AVISOINDENIZADO")]
        public int AvisoIndenizado { get; set; }

        /// <summary>
        /// Required when the notice is paid: it gives the projected end of the notice.
        /// </summary>
        [Column("DATABAIXACTPS")]
        public DateTime? DataBaixaCTPS { get; set; }

        /// <summary>
        /// eSocial alimony type: 1 percentage, 2 amount, 3 both; ValorPensao holds the value.
        /// </summary>
        [Column("PENSAOALIMENTICIA")]
        public int? PensaoAlimenticia { get; set; }

        [Column("VALORPENSAO")]
        public double? ValorPensao { get; set; }

        [Column("NOVOCPF")]
        public string NovoCpf { get; set; }

        [Column("NUMEROPROCESSO")]
        public string NumeroProcesso { get; set; }

        [Column("OBSERVACAO")]
        public string Observacao { get; set; }

        public virtual Demissao Demissao { get; set; }

        public virtual Empresa Empresa { get; set; }

        [ForeignKey("TrabalhadorId")]
        public virtual Trabalhador Trabalhador { get; set; }
    }
}

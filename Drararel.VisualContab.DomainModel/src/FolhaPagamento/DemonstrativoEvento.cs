/*
 * Maps one row of DEMONSTRATIVOEVENTO, a single event line holding value, reference, provento and
 * desconto amounts for either a funcionario or a socio. It points to its header DemonstrativoFolha
 * through DemonstrativoFolhaId and to its Evento. It also owns collections of DemonstrativoTomador
 * and DemonstrativoDetalhamento rows, and the tomador rows point back through
 * DemonstrativoEventoId.
 */
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.DomainModel.FolhaPagamento.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento
{
    [Table("DEMONSTRATIVOEVENTO")]
    public class DemonstrativoEvento : FolhaBase<DemonstrativoEvento>, IFolha
    {
        [Key]
        [Column("DEMONSTRATIVOEVENTOID")]
        public int DemonstrativoEventoId { get; set; }

        [Column("DEMONSTRATIVOFOLHAID")]
        public int DemonstrativoFolhaId { get; set; }

        /// <summary>
        /// FuncionarioId and SocioId are both nullable; the Trabalhador property below picks
        /// whichever navigation is present.
        /// </summary>
        [Column("FUNCIONARIOID")]
        public int? FuncionarioId { get; set; }

        [Column("SOCIOID")]
        public int? SocioId { get; set; }

        [Column("EVENTOID")]
        public int EventoId { get; set; }

        [Column("DIA")]
        public DateTime Dia { get; set; }

        [Column("VALOR")]
        public double Valor { get; set; }

        [Column("REFERENCIA")]
        public double? Referencia { get; set; }

        [Column("PROVENTO")]
        public double Provento { get; set; }

        [Column("DESCONTO")]
        public double Desconto { get; set; }

        [Column("DATA")]
        public DateTime? Data { get; set; }

        [Column("USUARIOID")]
        public int? UsuarioId { get; set; }

        /// <summary>
        /// FeriasId and IndicativoSimples are NotMapped, so they are never read from or written to
        /// this table, even though DemonstrativoFolha has mapped columns with the same names.
        /// </summary>
        [NotMapped]
        public int? FeriasId { get; set; }

        [NotMapped]
        public int? IndicativoSimples { get; set; }

        [ForeignKey("FuncionarioId")]
        public virtual Trabalhador Funcionario { get; set; }

        [ForeignKey("SocioId")]
        public virtual Trabalhador Socio { get; set; }

        /// <summary>
        /// Returns Funcionario when it is not null, otherwise Socio. For example, with Funcionario
        /// null and Socio loaded it gives Socio; with neither set it gives null.
        /// </summary>
        [NotMapped]
        public Trabalhador Trabalhador { get { return Funcionario == null ? Socio : Funcionario; } }

        public virtual Evento Evento { get; set; }
        public virtual DemonstrativoFolha DemonstrativoFolha { get; set; }
        public virtual ICollection<DemonstrativoTomador> DemonstrativosTomadores { get; set; }
        public virtual ICollection<DemonstrativoDetalhamento> DemonstrativosDetalhamentos { get; set; }

        /// <summary>
        /// New instances start at 0.00 instead of null, but null can still be assigned.
        /// </summary>
        [Column("VALORINFORMATIVO")]
        public double? ValorInformativo { get; set; } = 0.00;
    }
}

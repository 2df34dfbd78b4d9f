using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento
{
    /// <summary>
    /// Allocation of an employee to a service taker in a period; the key (EmpresaId,
    /// FuncionarioId, Periodo, TomadorId) is set in EntitiesContext.
    /// </summary>
    [Table("ALOCACAO")]
    public class Alocacao
    {
        [Column("EMPRESAID")]
        public int EmpresaId { get; set; }

        [Column("FUNCIONARIOID")]
        public int FuncionarioId { get; set; }

        [Column("PERIODO")]
        public DateTime Periodo { get; set; }

        [Column("TOMADORID")]
        public int TomadorId { get; set; }
    }
}

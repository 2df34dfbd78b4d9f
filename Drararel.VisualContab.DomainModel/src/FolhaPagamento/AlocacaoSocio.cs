using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento
{
    /// <summary>
    /// Allocation of a partner to a service taker in a period; the key (EmpresaId, SocioId,
    /// Periodo, TomadorId) is set in EntitiesContext.
    /// </summary>
    [Table("ALOCACAOSOCIO")]
    public class AlocacaoSocio
    {
        [Column("EMPRESAID")]
        public int EmpresaId { get; set; }

        [Column("SOCIOID")]
        public int SocioId { get; set; }

        [Column("PERIODO")]
        public DateTime Periodo { get; set; }

        [Column("TOMADORID")]
        public int TomadorId { get; set; }
    }
}

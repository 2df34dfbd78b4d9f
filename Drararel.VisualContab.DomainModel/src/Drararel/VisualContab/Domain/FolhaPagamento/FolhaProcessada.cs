/*
 * Maps FOLHAPROCESSADA rows pairing an EmpresaId with a Periodo; neither property carries a Key
 * attribute.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.Domain.FolhaPagamento
{
    [Table("FOLHAPROCESSADA")]
    public class FolhaProcessada
    {
        [Column("EMPRESAID")]
        public int EmpresaId { get; set; }

        [Column("PERIODO")]
        public DateTime Periodo { get; set; }
    }
}

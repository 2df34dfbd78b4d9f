using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento
{
    /// <summary>
    /// Union contribution a company paid in a period, one row per contribution type (the key
    /// EmpresaId, Periodo, Tipo is set in EntitiesContext); read by the S-1300 event.
    /// </summary>
    [Table("CONTRIBUICAOSINDICAL")]
    public class ContribuicaoSindical
    {
        [Column("EMPRESAID")]
        public int EmpresaId { get; set; }

        [Column("PERIODO")]
        public DateTime Periodo { get; set; }

        /// <summary>
        /// eSocial contribution type (tpContribSind).
        /// </summary>
        [Column("TIPO")]
        public int Tipo { get; set; }

        [Column("VALOR")]
        public double Valor { get; set; }
    }
}

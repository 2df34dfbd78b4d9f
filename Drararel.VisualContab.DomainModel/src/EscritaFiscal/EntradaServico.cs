/*
 * Maps ENTRADASSERVICOS service-entry headers, identified by company, period and entry number.
 * They have the document fields of Entrada plus a work indicator, a CNO and a repasse type.
 * ItemEntradaServico lines attach to them by the same three values.
 */
using Drararel.Framework.Core.Utils;
using Drararel.Framework.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Drararel.VisualContab.DomainModel.EscritaFiscal {
    [Table("ENTRADASSERVICOS")]
    public class EntradaServico {
        [Column("EMPRESAID", Order = 0)]
        public int EmpresaId { get; set; }

        [Column("PERIODO", Order = 1)]
        public DateTime Periodo { get; set; }

        [Column("LANCAMENTO", Order = 2)]
        public int Lancamento { get; set; }

        [Column("DOCUMENTOFISCALID")]
        public int DocumentoFiscalId { get; set; }

        [Column("SERIE")]
        public string? Serie { get; set; }

        [Column("NUMERO")]
        public string? Numero { get; set; }

        [Column("DATAEMISSAO")]
        public DateTime DataEmissao { get; set; }

        [Column("CLIENTEFORNECEDORID")]
        public int ClienteFornecedorId { get; set; }

        [Column("VALORTOTAL")]
        public double ValorTotal { get; set; }

        /// <summary>
        /// IndicativoObra, CNO and TipoRepasse are nullable, so headers without them store NULL.
        /// </summary>
        [Column("INDOBRA")]
        public int? IndicativoObra { get; set; }

        [Column("CNOOBRA")]
        public string? CNO { get; set; }

        [Column("TIPOREPASSE")]
        public int? TipoRepasse { get; set; }

        public virtual ClienteFornecedor ClienteFornecedor { get; set; }

        /// <summary>
        /// Collects the lines whose EmpresaId, Periodo and Lancamento equal this header's values.
        /// </summary>
        [ForeignKey("EmpresaId, Periodo, Lancamento")]
        public virtual ICollection<ItemEntradaServico> ItensEntradaServico { get; set; }
    }
}

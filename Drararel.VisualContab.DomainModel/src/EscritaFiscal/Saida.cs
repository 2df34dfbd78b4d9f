/*
 * Maps SAIDAS header rows, identified by company, period and entry number, each with a document, a
 * counterparty and a total. ItemSaida lines attach to them by those three values. Unlike Entrada,
 * there is no entry date.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.EscritaFiscal {
    [Table("SAIDAS")]
    public class Saida {
        [Column("EMPRESAID")]
        public int EmpresaId { get; set; }

        [Column("PERIODO")]
        public DateTime Periodo { get; set; }

        [Column("LANCAMENTO")]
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

        public virtual ClienteFornecedor ClienteFornecedor { get; set; }

        /// <summary>
        /// The names refer to ItemSaida properties, so lines with equal EmpresaId, Periodo and
        /// Lancamento belong to this header.
        /// </summary>
        [ForeignKey("EmpresaId, Periodo, Lancamento")]
        public virtual ICollection<ItemSaida> ItensSaida { get; set; }
    }
}

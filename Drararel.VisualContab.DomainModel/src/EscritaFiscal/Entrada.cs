/*
 * Maps ENTRADAS header rows, identified by company, period and entry number, each with a fiscal
 * document, a counterparty and a total. Its ItemEntrada lines attach to it through those same
 * three values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Drararel.VisualContab.DomainModel.EscritaFiscal {
    [Table("ENTRADAS")]
    public class Entrada {
        [Column("EMPRESAID", Order = 0)]
        public int EmpresaId { get; set; }

        [Column("PERIODO", Order = 1)]
        public DateTime Periodo { get; set; }

        [Column("LANCAMENTO", Order = 2)]
        public int Lancamento { get; set; }

        [Column("DATAENTRADA")]
        public DateTime DataEntrada { get; set; }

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

        /// <summary>
        /// ValorTotal is stored as given and is not summed from ItensEntrada here.
        /// </summary>
        [Column("VALORTOTAL")]
        public double ValorTotal { get; set; }

        public virtual ClienteFornecedor ClienteFornecedor { get; set; }

        /// <summary>
        /// The three names refer to ItemEntrada properties. A line belongs to this header when its
        /// EmpresaId, Periodo and Lancamento all match.
        /// </summary>
        [ForeignKey("EmpresaId, Periodo, Lancamento")]
        public virtual ICollection<ItemEntrada> ItensEntrada { get; set; }
    }
}

/*
 * Maps SERVICOS service document headers with a cancellation flag, a work indicator, a CNO and a
 * repasse type. It exposes the CNO as text and as a number, both derived from
 * StringUtils.SomenteNumeros on each read. ItemServico lines attach to a header by company, period
 * and entry number.
 */
using Drararel.Framework.Core.Utils;
using Drararel.Framework.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.EscritaFiscal {
    [Table("SERVICOS")]
    public class Servico {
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

        [Column("NUMERO2")]
        public string? Numero2 { get; set; }

        [Column("DATAEMISSAO")]
        public DateTime DataEmissao { get; set; }

        [Column("CLIENTEFORNECEDORID")]
        public int ClienteFornecedorId { get; set; }

        [Column("VALORTOTAL")]
        public double ValorTotal { get; set; }

        [Column("CANCELADA")]
        public int Cancelada { get; set; }

        [Column("INDOBRA")]
        public int? IndicativoObra { get; set; }

        [Column("CNOOBRA")]
        public string? CNO { get; set; }
        
        [NotMapped]  
        public long? CNONumber =>  ConvertUtils.ToInt64(StringUtils.SomenteNumeros(CNO), 0L);

        [NotMapped]  
        public string CNONumberStr {
            get { return StringUtils.SomenteNumeros(CNO).ToString(); }
            set { }
        }

        [Column("TIPOREPASSE")]
        public int? TipoRepasse { get; set; }
        public virtual ClienteFornecedor ClienteFornecedor { get; set; }

        /// <summary>
        /// Collects the lines whose EmpresaId, Periodo and Lancamento equal this header's values.
        /// </summary>
        [ForeignKey("EmpresaId, Periodo, Lancamento")]
        public virtual ICollection<ItemServico> ItensServico { get; set; }
    }
}

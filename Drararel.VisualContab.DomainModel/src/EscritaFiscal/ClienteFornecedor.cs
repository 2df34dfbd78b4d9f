/*
 * Maps CLIENTESFORNECEDORES rows. These are the counterparties that Entrada, EntradaServico, Saida
 * and Servico reach through ClienteFornecedorId. The class also picks which registration number to
 * present for a party.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Drararel.Framework.Core.Utils;

namespace Drararel.VisualContab.DomainModel.EscritaFiscal {
    [Table("CLIENTESFORNECEDORES")]
    public class ClienteFornecedor {
        [Key]
        [Column("CLIENTEFORNECEDORID")]
        public int ClienteFornecedorId { get; set; }

        [Column("NOME")]
        public string? Nome { get; set; }
        [Column("TIPOINSCRICAOID")]
        public int TipoInscricaoId { get; set; }
        [Column("CNPJ")]
        public string? Cnpj { get; set; }
        [Column("INDCONTRIBCPRB")]
        public int? IndicativoContribuicaoCPRB { get; set; }
        [Column("CPFPRODUTORRURAL")]
        public string? CpfProdutorRural { get; set; }
        [NotMapped]
        public string? CNPJCPFPRODUTORRURAL { 
            get { 
                return (CpfProdutorRural != null && !string.IsNullOrEmpty(StringUtils.SomenteNumeros(CpfProdutorRural))) ? CpfProdutorRural : Cnpj; 
            }
            set {
            }
        }
    }
}

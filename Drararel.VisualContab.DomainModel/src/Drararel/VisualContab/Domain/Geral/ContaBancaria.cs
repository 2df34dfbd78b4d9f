/*
 * Maps CONTASBANCARIAS rows that tie an EmpresaId to a BancoId with agency and account data. Both
 * ids are plain integers with no navigation properties, so related rows must be loaded separately.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Drararel.VisualContab.Domain.Geral
{
    [Table("CONTASBANCARIAS")]
    public class ContaBancaria
    {
        [Key]
        [Column("CONTABANCARIAID")]
        public int ContaBancariaId { get; set; }

        [Column("EMPRESAID")]
        public int EmpresaId { get; set; }

        [Column("BANCOID")]
        public int BancoId { get; set; }

        /// <summary>
        /// Agency, account and their check digits are strings, so leading zeros and letters in
        /// check digits are kept as entered.
        /// </summary>
        [Column("AGENCIA")]
        public string Agencia { get; set; }

        [Column("DIGITOAGENCIA")]
        public string DigitoAgencia { get; set; }

        [Column("CONTA")]
        public string Conta { get; set; }

        [Column("DIGITOCONTA")]
        public string DigitoConta { get; set; }

        [Column("TIPOCONTA")]
        public int TipoConta { get; set; }
    }
}

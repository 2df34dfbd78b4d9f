/*
 * Maps the BANCOS table, pairing an integer BancoId with a name; ContaBancaria stores a matching
 * BancoId value.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Drararel.VisualContab.Domain.Geral
{
    [Table("BANCOS")]
    public class Banco
    {
        [Key]
        [Column("BANCOID")]
        public int BancoId { get; set; }

        [Column("NOME")]
        public string Nome { get; set; }
    }
}

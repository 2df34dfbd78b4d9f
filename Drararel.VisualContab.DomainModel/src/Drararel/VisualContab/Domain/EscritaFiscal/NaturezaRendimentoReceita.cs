/*
 * Maps one row of table NATUREZARENDIMENTORECEITA, pairing a CodigoNaturezaRendimento with a
 * CodigoReceita under the key NaturezaRendimentoReceitaId; only Descricao may be null.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.Domain.EscritaFiscal
{
    [Table("NATUREZARENDIMENTORECEITA")]
    public class NaturezaRendimentoReceita
    {
        [Key]
        [Column("NATUREZARENDIMENTORECEITAID")]
        public int NaturezaRendimentoReceitaId { get; set; }
        [Column("CODIGONATUREZARENDIMENTO")]
        public int CodigoNaturezaRendimento { get; set; }
        [Column("CODIGORECEITA")]
        public int CodigoReceita { get; set; }
        [Column("DESCRICAO")]
        public string? Descricao { get; set; }
    }
}

/*
 * Maps PARTILHASIMPLES rows keyed by PARTILHASIMPLESID, each with an annex number and a
 * description. ItemEntrada and ItemSaida reference them through PartilhaId.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Drararel.VisualContab.DomainModel.EscritaFiscal {
    [Table("PARTILHASIMPLES")]
    public class PartilhaSimples {
        [Key]
        [Column("PARTILHASIMPLESID")]
        public int PartilhaId { get; set; }

        [Column("ANEXO")]
        public int Anexo { get; set; }

        [Column("DESCRICAO")]
        public string? Descricao { get; set; }

    }
}

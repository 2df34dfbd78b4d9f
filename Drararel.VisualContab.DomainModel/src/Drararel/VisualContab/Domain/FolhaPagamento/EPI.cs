/*
 * Maps the EPI table: an integer key, a description, optional Periodo, Valor and Consumivel
 * columns, and a Certificado of at most 10 characters.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.Domain.FolhaPagamento
{
    [Table("EPI")]
    public class EPI
    {
        [Key]
        [Column("EPIID")]
        public int EpiId { get; set; }


        [Column("DESCRICAO")]
        public string Descricao { get; set; }


        [Column("PERIODO")]
        public DateTime? Periodo { get; set; }

        [Column("VALOR")]
        public double? Valor { get; set; }

        [Column("CONSUMIVEL")]
        public int? Consumivel { get; set; }

        [Column("CERTIFICADO")]
        [MaxLength(10)]
        public string Certificado { get; set; }
    }
}

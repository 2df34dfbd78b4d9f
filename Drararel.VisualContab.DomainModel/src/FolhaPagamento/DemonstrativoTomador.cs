/*
 * Maps a DEMONSTRATIVOTOMADOR row that carries, for one tomador, its own reference, provento,
 * desconto and informative value for one DemonstrativoEvento. The parent event lists these rows in
 * DemonstrativosTomadores.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento
{
    [Table("DEMONSTRATIVOTOMADOR")]
    public class DemonstrativoTomador
    {
        [Key]
        [Column("DEMONSTRATIVOTOMADORID")]
        public int DemonstrativoTomadorId { get; set; }

        [Column("DEMONSTRATIVOEVENTOID")]
        public int DemonstrativoEventoId { get; set; }

        [Column("TOMADORID")]
        public int TomadorId { get; set; }

        [Column("REFERENCIA")]
        public double? Referencia { get; set; }

        [Column("PROVENTO")]        
        public double Provento { get; set; }

        [Column("DESCONTO")]        
        public double Desconto { get; set; }

        public virtual DemonstrativoEvento DemonstrativoEvento { get; set; }

        public virtual Tomador Tomador { get; set; }

        /// <summary>
        /// New instances start at 0.00 rather than null, the same default as the matching
        /// DemonstrativoEvento field.
        /// </summary>
        [Column("VALORINFORMATIVO")]
        public double? ValorInformativo { get; set; } = 0.00;
    }
}

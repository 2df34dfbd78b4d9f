/*
 * Maps the GPS table to class Gps, with an integer key and a description column.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Drararel.VisualContab.Domain.FolhaPagamento
{
    [Table("GPS")]
    public class Gps
    {
        [Key]
        [Column("GPSID")]
        public int GpsId { get; set; }


        [Column("DESCRICAO")]
        public string Descricao { get; set; }
    }
}

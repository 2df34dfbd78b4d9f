/*
 * Maps the FERIADOS table with an optional date, Fixo and Tipo columns, a state code and a
 * municipality id, and derives a display string from Data and Fixo that is never stored.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Drararel.VisualContab.Domain.FolhaPagamento
{
    [Table("FERIADOS")]
    public class Feriado
    {
        [Key]
        [Column("FERIADOID")]
        public int FeriadoId { get; set; }

        [Column("DATA")]
        public DateTime? Data { get; set; }

        [Column("DESCRICAO")]
        public string Descricao { get; set; }

        [Column("FIXO")]
        public int? Fixo { get; set; }

        [Column("TIPO")]
        public int? Tipo { get; set; }

        [Column("UF")]
        public string Uf { get; set; }

        [Column("MUNICIPIOID")]
        public int? MunicipioId { get; set; }

        [NotMapped]
        public string DataFormatada
        {
            get
            {
                // Fixo equal to 1 drops the year and prints day/month only; any other Fixo, null
                // included, prints day/month/year. A null Data gives an empty string either way,
                // and the slash follows the current culture's date separator.
                if (Fixo == 1)
                    return Data.HasValue ? Data.Value.ToString("dd/MM") : "";

                return Data.HasValue ? Data.Value.ToString("dd/MM/yyyy") : "";
            }
        }
    }
}

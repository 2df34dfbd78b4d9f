/*
 * Maps PARTICULARIDADE rows, each tying an EventoId and a Valor to a TrabalhadorId and an
 * EmpresaId, with optional SocioId and FuncionarioId. The remaining nullable columns hold a year
 * range, twelve month columns, two parcel columns, a Teto, a substitute event and a Referencia.
 * Nothing here reads these values; their interpretation is left to the calling code.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Drararel.VisualContab.Domain.FolhaPagamento
{
    [Table("PARTICULARIDADE")]
    public class Particularidade
    {
        [Key]
        [Column("PARTICULARIDADEID")]
        public int ParticularidadeId { get; set; }

        [Column("TRABALHADORID")]
        public int TrabalhadorId { get; set; }

        [Column("EMPRESAID")]
        public int EmpresaId { get; set; }

        [Column("EVENTOID")]
        public int EventoId { get; set; }

        [Column("VALOR")]
        public double Valor { get; set; }

        [Column("SOCIOID")]
        public int? SocioId { get; set; }

        [Column("FUNCIONARIOID")]
        public int? FuncionarioId { get; set; }


        [Column("ANOINICIAL")]
        public short? AnoInicial { get; set; }

        [Column("ANOFINAL")]
        public short? AnoFinal { get; set; }

        /// <summary>
        /// Column names 01 to 12 start with digits and cannot be C# identifiers, so the properties
        /// are named Mes01 to Mes12 and the attribute supplies the real name; renaming a property
        /// keeps the mapping, changing the attribute string breaks it.
        /// </summary>
        [Column("01")]
        public short? Mes01 { get; set; }

        [Column("02")]
        public short? Mes02 { get; set; }

        [Column("03")]
        public short? Mes03 { get; set; }

        [Column("04")]
        public short? Mes04 { get; set; }

        [Column("05")]
        public short? Mes05 { get; set; }

        [Column("06")]
        public short? Mes06 { get; set; }

        [Column("07")]
        public short? Mes07 { get; set; }

        [Column("08")]
        public short? Mes08 { get; set; }

        [Column("09")]
        public short? Mes09 { get; set; }

        [Column("10")]
        public short? Mes10 { get; set; }

        [Column("11")]
        public short? Mes11 { get; set; }

        [Column("12")]
        public short? Mes12 { get; set; }

        [Column("TETO")]
        public decimal? Teto { get; set; }

        [Column("DECIMOPRIMEIRAPARCELA")]
        public short? DecimoPrimeiraParcela { get; set; }

        [Column("DECIMOSEGUNDAPARCELA")]
        public short? DecimoSegundaParcela { get; set; }

        /// <summary>
        /// The property EventoSubstitutoId maps to the column EVENTOSUBSTITUIRID; the names differ,
        /// so search by the column name when tracing queries.
        /// </summary>
        [Column("EVENTOSUBSTITUIRID")]
        public int? EventoSubstitutoId { get; set; }

        [Column("REFERENCIA")]
        public decimal? Referencia { get; set; }
    }
}

/*
 * Maps an EVENTOS row: a description, int flags for calculation rules, eSocial incidence codes and
 * a required Rubrica link. CodigoRubrica is computed from ChaveESocial and is not stored.
 * Serializable marks the type for runtime serialization.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento
{
    [Serializable]
    [Table("EVENTOS")]
    public class Evento
    {
        /// <summary>
        /// With DatabaseGeneratedOption.None the database does not generate EventoId, so the caller
        /// must set it before inserting.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column("EVENTOID")]        
        public int EventoId { get; set; }

        [Column("DESCRICAO")]
        public string? Descricao { get; set; }

        /// <summary>
        /// Most flags here are nullable ints, so null and 0 are distinct values.
        /// </summary>
        [Column("PROVENTODESCONTO")]
        public int? ProventoDesconto { get; set; }

        [Column("RAIS")]
        public int? Rais { get; set; }

        [Column("SALARIOFAMILIA")]
        public int? SalarioFamilia { get; set; }

        [Column("MEDIA")]
        public int? Media { get; set; }

        [Column("REFLEXO")]
        public int? Reflexo { get; set; }

        [Column("HORASITINERE")]
        public int? HorasItinere { get; set; }

        /// <summary>
        /// Unlike the nearby flags, FixoSalario is a non-nullable int.
        /// </summary>
        [Column("FIXOSALARIO")]
        public int FixoSalario { get; set; }

        [Column("FIXOSALMINIMO")]
        public int? FixoSalarioMinimo { get; set; }

        [Column("TIPO")]
        public int? Tipo { get; set; }

        [Column("PORCENTAGEM")]
        public double? Porcentagem { get; set; }

        [Column("HORASEXTRAS")]
        public int? HorasExtras { get; set; }

        [Column("FERIAS")]
        public int? Ferias { get; set; }

        [Column("DATAALTERACAO")]
        public DateTime? DataAlteracao { get; set; }

        [Column("HOMOLOGNETID")]
        public int? HomologNetId { get; set; }

        /// <summary>
        /// Required id that backs the Rubrica navigation through the ForeignKey attribute below.
        /// </summary>
        [Column("RUBRICAID")]
        public int RubricaId { get; set; }

        [Column("TIPORUBRICAESOCIAL")]
        public int TipoRubricaESocial { get; set; }

        [Column("INSSESOCIAL")]
        public int InssESocial { get; set; }

        [Column("FGTSESOCIAL")]
        public int FgtsESocial { get; set; }

        [Column("IRRFESOCIAL")]
        public int IrrfESocial { get; set; }

        [Column("SINDICATOESOCIAL")]
        public int SindicatoESocial { get; set; }

        /// <summary>
        /// Source of CodigoRubrica; for example 7 pads to "0007".
        /// </summary>
        [Column("CHAVEESOCIAL")]
        public int ChaveESocial { get; set; }        

        [Column("PISESOCIAL")]
        public int? PisESocial { get; set; }

        [Column("INCORPORASALARIO")]
        public int? IncorporaSalario { get; set; }

        /// <summary>
        /// No navigation is declared for this id.
        /// </summary>
        [Column("EVENTOFERIASID")]
        public int? EventoFeriasId { get; set; }

        /// <summary>
        /// Last four digits of ChaveESocial; e.g. 12345678 gives "5678". Numbers with fewer than
        /// four characters are left-padded with zeros. The setter discards assignments.
        /// </summary>
        [NotMapped]
        public string CodigoRubrica { get { var chave = ChaveESocial.ToString().PadLeft(4, '0'); return chave.Substring(chave.Length - 4, 4); } set { } }

        [ForeignKey("RubricaId")]
        public virtual Rubrica Rubrica { get; set; }
    }
}

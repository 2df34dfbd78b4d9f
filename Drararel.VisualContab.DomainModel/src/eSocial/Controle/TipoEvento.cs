/*
 * Lookup row of ESOCIALTIPOEVENTO describing an event type, its send order, its prerequisite text
 * and its group.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.eSocial.Controle
{
    [Table("ESOCIALTIPOEVENTO")]
    public class TipoEvento
    {
        [Key]
        [Column("ESOCIALTIPOEVENTOID")]
        public int TipoEventoId { get; set; }
        [Column("DESCRICAO")]
        public string Descricao { get; set; }
        [Column("DESCRICAO2")]
        public string Descricao2 { get; set; }
        [Column("ORDEMENVIO")]
        public int OrdemEnvio { get; set; }
        [Column("TIPOEVENTOPREREQUISITO")]
        public string TipoEventoPreRequisito { get; set; }
        [Column("GRUPOEVENTO")]
        public int Grupo { get; set; }

        /// <summary>
        /// Joins both descriptions with " - ", so "A" and "B" give "A - B", and a null Descricao2
        /// gives "A - ". The empty setter discards assignments, and NotMapped keeps the property
        /// out of the table.
        /// </summary>
        [NotMapped]
        public string DescricaoCompleta { 
            get
            {
                return Descricao + " - " + Descricao2;
            }
            set { }
        }
    }
}

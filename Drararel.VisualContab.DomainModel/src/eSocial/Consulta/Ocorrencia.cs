/*
 * Serves both as an occurrence read from eSocial replies and as a row of ESOCIALOCORRENCIAS. The
 * XmlIgnore members carry only the database identity and the link to the owning ESocialControle,
 * so a freshly deserialized occurrence has zero ids until it is attached.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.Consulta
{
    [Table("ESOCIALOCORRENCIAS")]
    public class Ocorrencia
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Column("ESOCIALOCORRENCIAID")]
        [XmlIgnore]
        public int OcorrenciaId { get; set; }
        /// <summary>
        /// Although named after the control entity, this maps to ESOCIALEVENTOID, the same column
        /// that holds ESocialControle's key.
        /// </summary>
        [Column("ESOCIALEVENTOID")]
        [XmlIgnore]
        public int ESocialControleId { get; set; }
        [Column("TIPO")]
        [XmlElement("tipo")]
        public int Tipo { get; set; }
        [Column("CODIGO")]
        [XmlElement("codigo")]
        public int Codigo { get; set; }
        [Column("DESCRICAO")]
        [XmlElement("descricao")]
        public string Descricao { get; set; }
        [Column("LOCALIZACAO")]
        [XmlElement("localizacao")]
        [DefaultValue(null)]
        public string Localizacao { get; set; }

        [XmlIgnore]
        public virtual Controle.ESocialControle ESocialControle { get; set; }
    }
}

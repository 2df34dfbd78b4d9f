/*
 * Serves both as a row of the REINFOCORRENCIAS table and as the XML shape of an event occurrence.
 * tpOcorr, codResp and dscResp are read from the reply and stored. The key, the parent id and the
 * navigation property are XmlIgnore, so they exist only on the database side. Each row links to
 * its ReinfControle through REINFEVENTOID.
 */
using Drararel.VisualContab.DomainModel.Reinf.Controle;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.ConsultaRetorno
{
    [Table("REINFOCORRENCIAS")]
    public class ReinfOcorrencia
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Column("REINFOCORRENCIAID")]
        [XmlIgnore]
        public int OcorrenciaId { get; set; }

        /// <summary>
        /// This foreign key uses the same REINFEVENTOID column name as the key of ReinfControle.
        /// </summary>
        [Column("REINFEVENTOID")]
        [XmlIgnore]
        public int ReinfControleId { get; set; }

        /// <summary>
        /// Tipo is an int, so a tpOcorr element with non-numeric text makes deserialization throw.
        /// </summary>
        [Column("TIPO")]
        [XmlElement("tpOcorr")]
        public int Tipo { get; set; }

        [Column("CODIGO")]
        [XmlElement("codResp")]
        public string Codigo { get; set; }

        [Column("DESCRICAO")]
        [XmlElement("dscResp")]
        public string Descricao { get; set; }

        /// <summary>
        /// Obtém ou define a instância de <see cref="Controle.ReinfControle"/> com a qual
        /// essa Ocorrência está relacionada.
        /// </summary>
        [XmlIgnore]
        public virtual ReinfControle ReinfControle { get; set; }
    }
}

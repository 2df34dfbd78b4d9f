/*
 * Maps the REINFEVENTO table, where each row records one event for a company and a period. A row
 * holds the XML sent, the send protocol, the returned and queried XML, the response code and
 * description, the processing time, and the receipt number and hash. Two references point to
 * ReinfTipoEvento: one for the event's own type and one for the type being excluded.
 * ReinfOcorrencia rows attach to it as children, and ObjetoSecundario exists only in memory.
 */
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DomainModel.Reinf.ConsultaRetorno;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.Reinf.Controle
{
    [Table("REINFEVENTO")]
    public class ReinfControle
    {
        /// <summary>
        /// The database assigns this identity key on insert. ReinfOcorrencia refers to it through
        /// the same REINFEVENTOID column.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Column("REINFEVENTOID")]
        public int ReinfControleId { get; set; }

        [Column("EMPRESAID")]
        public int EmpresaId { get; set; }

        [Column("PERIODO")]
        public DateTime Periodo { get; set; }

        [Column("REINFTIPOEVENTOID")]
        public int ReinfTipoEventoId { get; set; }

        [Column("ACAO")]
        public string Acao { get; set; }

        [Column("CHAVESECUNDARIA")]
        public long? ChaveSecundaria { get; set; }

        [Column("DATAEVENTO")]
        public DateTime DataEvento { get; set; }

        /// <summary>
        /// DataEnvio, DataRetorno and DataHoraProcessamento are nullable, so a row can be stored
        /// before it is sent or answered. Periodo and DataEvento are non-nullable and always hold a
        /// value.
        /// </summary>
        [Column("DATAENVIO")]
        public DateTime? DataEnvio { get; set; }

        [Column("XMLENVIO")]
        public string XmlEnvio { get; set; }

        [Column("MENSAGEM")]
        public string Mensagem { get; set; }

        [Column("PROTOCOLOENVIO")]
        public string ProtocoloEnvio { get; set; }

        [Column("DATARETORNO")]
        public DateTime? DataRetorno { get; set; }

        [Column("XMLRETORNO")]
        public string XmlRetorno { get; set; }

        [Column("XMLCONSULTAENVIO")]
        public string XmlConsultaEnvio { get; set; }

        [Column("XMLCONSULTARETORNO")]
        public string XmlConsultaRetorno { get; set; }

        /// <summary>
        /// The response code is nullable, so rows with no reply yet keep NULL here rather than
        /// zero.
        /// </summary>
        [Column("CODIGORESPOSTA")]
        public int? CodigoResposta { get; set; }

        [Column("DESCRICAORESPOSTA")]
        public string DescricaoResposta { get; set; }

        [Column("VERSAOAPPPROCESSAMENTO")]
        public string VersaoAppProcessamento { get; set; }

        [Column("DATAHORAPROCESSAMENTO")]
        public DateTime? DataHoraProcessamento { get; set; }

        [Column("NUMERORECIBO")]
        public string NumeroRecibo { get; set; }

        [Column("HASHRECIBO")]
        public string HashRecibo { get; set; }

        /// <summary>
        /// Mapped to the NUMERORECIBORETIFICAR column even though the property name also mentions
        /// exclusion.
        /// </summary>
        [Column("NUMERORECIBORETIFICAR")]
        public string NumeroReciboRetificarExcluir { get; set; }

        [Column("TIPOEVENTOEXCLUIRID")]
        public int? TipoEventoExcluirId { get; set; }

        [Column("TIPO")]
        public int? Tipo { get; set; }

        [Column("TIPOAMBIENTE")]
        public int TipoAmbiente { get; set; }

        /// <summary>
        /// Obtém ou define a instância de <see cref="Geral.Empresa"/> com a qual
        /// essa Informação está relacionada.
        /// </summary>
        public virtual Empresa Empresa { get; set; }

        /// <summary>
        /// Retorna a lista de ocorrências onde essa classe é a parent.
        /// </summary>
        public virtual ICollection<ReinfOcorrencia> Ocorrencias { get; set; }

        /// <summary>
        /// Each navigation names its own key: ReinfTipoEventoId for the event type and
        /// TipoEventoExcluirId for the excluded type.
        /// </summary>
        [ForeignKey("ReinfTipoEventoId")]
        public virtual ReinfTipoEvento ReinfTipoEvento { get; set; }

        /// <summary>
        /// Because TipoEventoExcluirId is nullable, this reference is optional and stays null when
        /// no type is being excluded.
        /// </summary>
        [ForeignKey("TipoEventoExcluirId")]
        public virtual ReinfTipoEvento TipoEventoExcluir { get; set; }

        /// <summary>
        /// NotMapped keeps this out of the table, so it is null after loading until some code fills
        /// it.
        /// </summary>
        [NotMapped]
        public ObjetoSecundario ObjetoSecundario { get; set; }
    }
}

/*
 * Entity row of ESOCIALEVENTO that tracks one eSocial event for a company and period: the XML
 * sent, the send protocol, the query XML exchanged, the processing code and description, and the
 * receipt. Child tables for occurrences, exclusions and contributions point back through
 * ESOCIALEVENTOID, the column behind ESocialControleId. ObjetoSecundario is NotMapped, so it lives
 * only in memory and is never loaded or saved.
 */
using Drararel.VisualContab.DomainModel.Geral;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.eSocial.Controle
{
    [Table("ESOCIALEVENTO")]
    [System.Diagnostics.DebuggerDisplay("Controle: {ESocialControleId} - {TipoEventoId} - ChaveSec: {ChaveSecundaria}")]
    public class ESocialControle
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Column("ESOCIALEVENTOID")]
        public int ESocialControleId { get; set; }
        [Column("EMPRESAID")]
        public int EmpresaId { get; set; }
        [Column("PERIODO")]
        public DateTime Periodo { get; set; }
        [Column("TIPOEVENTOID")]
        public int TipoEventoId { get; set; }
        [Column("ACAO")]
        public string Acao { get; set; }
        /// <summary>
        /// Nullable. The DebuggerDisplay above shows it next to the id and event type, e.g.
        /// "Controle: 5 - 3 - ChaveSec: 12".
        /// </summary>
        [Column("CHAVESECUNDARIA")]
        public int? ChaveSecundaria { get; set; }
        [Column("DATAEVENTO")]
        public DateTime DataEvento { get; set; }
        /// <summary>
        /// The send, return and processing dates, and the response code, are nullable and may be
        /// absent in a row. DataEvento and Periodo are non-nullable value types and always hold a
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
        /// The property name mentions exclusion as well, but the column it maps to is
        /// NUMERORECIBORETIFICAR.
        /// </summary>
        [Column("NUMERORECIBORETIFICAR")]
        public string NumeroReciboRetificarExcluir { get; set; }
        [Column("TIPOEVENTOEXCLUIRID")]
        public int? TipoEventoExcluirId { get; set; }
        [Column("TIPO")]
        public int? Tipo { get; set; }
        [Column("TIPOAMBIENTE")]
        public int TipoAmbiente { get; set; }
        [Column("PERIODOFIM")]
        public DateTime? PeriodoFim { get; set; }
        [Column("IDEVENTO")]
        public string IdEvento { get; set; }

        public virtual Empresa Empresa { get; set; }
        /// <summary>
        /// Occurrence rows linked through Ocorrencia.ESocialControleId. Being virtual lets Entity
        /// Framework substitute lazy-loading proxies when that feature is enabled.
        /// </summary>
        public virtual ICollection<Consulta.Ocorrencia> Ocorrencias { get; set; }
        public virtual TipoEvento TipoEvento { get; set; }
        public virtual TipoEvento TipoEventoExcluir { get; set; }
        public virtual ICollection<ESocialExclusao> 
            ESocialExclusao { get; set; }
        public virtual ICollection<ESocialContribuicao> Contribuicoes { get; set; }
        [NotMapped]
        public ObjetoSecundario ObjetoSecundario { get; set; }
    }
}

/*
 * Body of the processing reply: employer and transmitter identification, batch status, reception
 * data, and one RetornoEvento per evento under retornoEventos. The status and reception types are
 * shared with RetornoEnvioLote.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.Consulta
{
    public class RetornoProcessamentoLoteEventos
    {
        [XmlElement("ideEmpregador")]
        public IdentificacaoEmpregador IdeEmpregador { get; set; }
        /// <summary>
        /// The transmitter block is read into the same IdentificacaoEmpregador type as the employer
        /// block.
        /// </summary>
        [XmlElement("ideTransmissor")]
        public IdentificacaoEmpregador IdeTransmissor { get; set; }
        [XmlElement("status")]
        public StatusESocial StatusESocial { get; set; }
        [XmlElement("dadosRecepcaoLote")]
        public DadosRecepcaoLote DadosRecepcaoLote { get; set; }
        [XmlArray("retornoEventos")]
        [XmlArrayItem("evento")]
        public List<RetornoEvento> RetornoEventos { get; set; }

        public RetornoProcessamentoLoteEventos()
        {
            RetornoEventos = new List<RetornoEvento>();
        }
    }
}

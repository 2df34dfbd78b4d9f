using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Informações de envio em lote padronizado para os serviços web relacionados aos eventos de folha,
    /// aos eventos de consolidação das contribuições sociais, aos eventos do Fluxo de Trabalho e Desligamento e aos eventos de medicina e segurança do trabalho.
    /// </summary>
    [Serializable]
    public class EnvioLoteEventos
    {
        /// <summary>
        /// Representa o tipo de grupo a ser analisado (folha, consolidação, medicina e segurança, outros)
        /// </summary>
        [XmlAttribute(AttributeName = "grupo")]
        public string Grupo { get; set; }

        /// <summary>
        /// Identificação do empregador ( 1 ocorrência do grupo )
        /// </summary>
        [XmlElement(ElementName = "ideEmpregador", Order = 1)]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

        /// <summary>
        /// Identificação do transmissor do lote ( 0 ou 1 ocorrência do grupo ) - Se não preenchido, assume dados do empregador.
        /// </summary>
        [XmlElement(ElementName = "ideTransmissor", Order = 2)]
        public IdentificacaoEmpregador IdentificacaoTransmissor { get; set; }

        /// <summary>
        /// This writes &lt;eventos&gt; with one &lt;evento&gt; per item. An empty list still
        /// produces an empty &lt;eventos&gt; element.
        /// </summary>
        [XmlArray("eventos", Order = 3)]
        [XmlArrayItem("evento")]
        public List<Evento> Eventos { get; set; }

        /// <summary>
        /// Group defaults to "1". Both the employer and transmitter blocks start as empty objects,
        /// so ideTransmissor is written, empty, unless it is filled or set to null.
        /// </summary>
        public EnvioLoteEventos()
        {
            Grupo = "1";
            IdentificacaoEmpregador = new IdentificacaoEmpregador();
            IdentificacaoTransmissor = new IdentificacaoEmpregador();
            Eventos = new List<Evento>();
        }
    }
}

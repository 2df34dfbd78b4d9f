using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Basic event header.
    /// </summary>
    [Serializable]
    public class IdentificacaoEvento
    {
        /// <summary>
        /// Tipo de ambiente associado ao evento ( 1 ocorrência do grupo )
        /// </summary>
        [XmlElement(ElementName = "tpAmb", Order = 1)]
        public int TipoAmbiente { get; set; }

        /// <summary>
        /// Tipo de processo de emissão do evento ( 1 ocorrência do grupo )
        /// Valores válidos: 1 - Aplicação do empregador
        /// </summary>
        [XmlElement(ElementName = "procEmi", Order = 2)]
        public int ProcessoEmissao { get; set; }

        /// <summary>
        /// Versão do aplicativo do processo de emissão do evento ( 1 ocorrência do grupo )
        /// </summary>
        [XmlElement(ElementName = "verProc", Order = 3)]
        public string VersaoProcesso { get; set; }

        /// <summary>
        /// Emission process 1 and the fixed version text are preset. The environment still has to
        /// be set.
        /// </summary>
        public IdentificacaoEvento()
        {
            ProcessoEmissao = 1;
            VersaoProcesso = "VISUALCONTAB";
        }

        /// <summary>
        /// Sets the environment after the defaults from the parameterless constructor.
        /// </summary>
        public IdentificacaoEvento(int tipoAmbiente)
            : this()
        {
            TipoAmbiente = tipoAmbiente;
        }
    }
}

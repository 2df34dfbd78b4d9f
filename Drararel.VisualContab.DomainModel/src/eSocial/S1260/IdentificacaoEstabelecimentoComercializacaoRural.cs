using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using System.Xml;
using System.Xml.Serialization;


namespace Drararel.VisualContab.DomainModel.eSocial.S1260
{
    /// <summary>
    /// Establishment block that holds one or more tpComerc entries.
    /// </summary>
    [Serializable]
    public class IdentificacaoEstabelecimentoComercializacaoRural
    {
        /// <summary>
        /// [nrInscEstabRural]Número de matrícula do estabelecimento (CEI ou CNO/CAEPF)
        /// 
        /// Regras de sintaxe: hífens, barras, travessões, espaços e caracteres dos campos. Mínimo: 3
        /// Preenchimento: Informar o número de matrícula do estabelecimento.
        /// </summary>
        [XmlElement(ElementName = "nrInscEstabRural", Order = 0)]
        public string NumeroInscricao { get; set; }

        /// <summary>
        /// [tpComerc] Tipo de comercialização.
        /// </summary>
        [XmlElement(ElementName = "tpComerc", Order = 1)]
        public List<TipoComercializacao> TipoComercializacao { get; set; }

        /// <summary>
        /// The list starts empty, so callers can add entries directly; an empty list writes no
        /// tpComerc elements.
        /// </summary>
        public IdentificacaoEstabelecimentoComercializacaoRural()
        {
            this.TipoComercializacao = new List<TipoComercializacao>();
        }
    }
}

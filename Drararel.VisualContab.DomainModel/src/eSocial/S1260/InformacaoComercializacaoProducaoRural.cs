using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using System;
using System.Text.Json.Serialization;
using System.Xml;
using System.Xml.Serialization;


namespace Drararel.VisualContab.DomainModel.eSocial.S1260
{
    /// <summary>
    /// A single child without Order; it only holds ideEstabel.
    /// </summary>
    [Serializable]
    public class InformacaoComercializacaoProducaoRural
    {
        /// <summary>
        /// [ideEstabel]Identificação do Estabelecimento no qual foi realizada a Comercialização
        /// Regras de sintaxe do campo:
        /// - Existência: destepai = “ideEvento”.
        /// </summary>
        [XmlElement(ElementName = "ideEstabel")]
        public IdentificacaoEstabelecimentoComercializacaoRural IdentificacaoEstabelecimento { get; set; }
    }
}

using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using System;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

using System.ComponentModel;

namespace Drararel.VisualContab.DomainModel.eSocial.S2200
{
    /// <summary>
    /// Temporary-work details for the S-2200 admission; element order follows the Order values, and
    /// there is no element with Order 3.
    /// </summary>
    [Serializable]
    public class TrabalhoTemporario
    {
        /// <summary>
        /// Nullable so the hipLeg element can be left out altogether; the value is written through
        /// HipoteseLegalStr.
        /// </summary>
        [XmlIgnore]
        public int? HipLeg { get; set; }

        /// <summary>
        /// [hipLeg] Hipótese legal.
        /// </summary>        
        [XmlElement(ElementName = "hipLeg", Order = 1), DefaultValue(null)]
        public string HipoteseLegalStr
        {
            // The setter is empty, so deserializing never fills HipLeg back in.
            set { }
            get
            {
                // Returning null makes XmlSerializer skip hipLeg entirely instead of writing an
                // empty element.
                if (this.HipLeg == null)
                    return null;
                else
                    return this.HipLeg.Value.ToString();
            }
        }

        /// <summary>
        /// [justContr] Justificativa da contratação. Texto com justificativa da contratação por tempo determinado. O Código de Base
        /// Legal (codBaseLeg) correspondente à hipótese legal informada no campo hipLeg deve guardar consonância com a justificativa
        /// apresentada. Regras de sintaxe: mínimo: 100.
        /// </summary>
        [XmlElement(ElementName = "justContr", Order = 2), DefaultValue(null)]
        public string JustContr { get; set; }

        /// <summary>
        /// [ideEstabVinc] Identificação do estabelecimento tomador/cedente para o qual ficará prestando serviços em decorrência do
        /// vínculo.
        /// </summary>
        [XmlElement(ElementName = "ideEstabVinc", Order = 4)]
        public IdentificacaoTomadorServico IdentificacaoTomadorServico { get; set; }

        /// <summary>
        /// [ideTrabSubstituido] Identificação do trabalhador substituído.
        /// </summary>
        [XmlElement(ElementName = "ideTrabSubstituido", Order = 5)]
        public IdentificacaoTrabalhoSubstituido IdentificacaoTrabalhoSubstituido { get; set; }
    }
}

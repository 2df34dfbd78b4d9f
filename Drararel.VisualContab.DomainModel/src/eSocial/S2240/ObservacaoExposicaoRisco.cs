using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2240
{
    /// <summary>
    /// Optional free-text note, written as obs/obsCompl.
    /// </summary>
    [Serializable]
    public class ObservacaoExposicaoRisco
    {
        #region Atributos

        /// <Observações referentes a alteração da informação de fatores de riscos a qual o trabalhador esteja exposto>
        [XmlElement(ElementName = "obsCompl", Order = 1)]
        public string ObservacaoComplementar { get; set; }

        #endregion
    }
}

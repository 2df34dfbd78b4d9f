using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Dia is a plain int and is always written, with 0 when unset.
    /// </summary>
    [Serializable]
    public class InformacaoIntermitente
    {
        /// <summary>
        /// Preenchimento Obrigatório se PagtoTerc = N no seção idePagtoTerceiro. Caso contrário, não Preencher.
        /// </summary>
        [XmlElement(ElementName = "dia", Order = 1)]
        public int Dia { get; set; }

        /// <summary>
        /// Preenchimento Obrigatório se PagtoTerc = N no seção idePagtoTerceiro. Caso contrário, não Preencher.<br/>
        /// Expressão Regular: [0-9]{2}:[0-9]{2}
        /// </summary>
        [XmlElement(ElementName = "hrsTrab", Order = 2)]
        public string HorasTrabalhadas { get; set; }

    }
}

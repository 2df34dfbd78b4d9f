using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Payment made abroad. It only wraps the country data, and no element name is set here.
    /// </summary>
    [Serializable]
    public class IdentificacaoPagamentoExterior
    {

        /// <summary>
        /// Informações referentes ao beneficiário no exterior. ( 1 ocorrência )
        /// </summary>
        public IdentificacaoPais IdentificacaoPais { get; set; }
    }
}

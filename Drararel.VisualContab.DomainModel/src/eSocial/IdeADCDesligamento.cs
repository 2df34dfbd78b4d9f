using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Drararel.VisualContab.DomainModel.eSocial.S2299;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Order jumps from 3 to 5 for idePeriodo; only the relative order matters to XmlSerializer.
    /// </summary>
    [Serializable]
    public class IdeADCDesligamento
    {
        [XmlIgnore]
        public DateTime DataAcordoConvencao { get; set; }
        [XmlElement(ElementName = "dtAcConv", Order = 1)]
        public string DataAcordoConvencaoStr
        {
            // Always written in full date form, 0001-01-01 when unset.
            get { return DataAcordoConvencao.ToString("yyyy-MM-dd"); }
            set { }
        }

        /// <summary>
        /// Tipo do acordo, convenção ou sentença normativa que originou o crédito.<br/>
        /// Valores válidos: (Tabela 30) - M - Mediação e medida provisória; O - Outros dispositivos legais.
        /// </summary>
        [XmlElement(ElementName = "tpAcConv", Order = 2)]
        public string Tipo { get; set; }

        /// <summary>
        /// A null description is omitted.
        /// </summary>
        [XmlElement(ElementName = "dsc", Order = 3)]
        public string Descricao { get; set; }

        [XmlElement(ElementName = "idePeriodo", Order = 5)]
        public List<IdentificacaoPeriodoDesligamento> IdentificacaoPeriodo { get; set; }

        public IdeADCDesligamento()
        {
            // Empty list means no idePeriodo elements are written.
            IdentificacaoPeriodo = new List<IdentificacaoPeriodoDesligamento>();
        }
    }
}

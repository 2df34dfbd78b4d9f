using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using System;
using System.Globalization;
using System.Text.Json.Serialization;
using System.Xml;
using System.Xml.Serialization;


namespace Drararel.VisualContab.DomainModel.eSocial.S1280
{
    /// <summary>
    /// Patronal substitution indicator plus the reduction percentage.
    /// </summary>
    [Serializable]
    public class InformacaoSubstituicaoPatronal
    {
        /// <summary>
        /// Indicator value passed through as an int.
        /// </summary>
        [XmlElement(ElementName = "indSubstPatr", Order = 1)]
        public int IndicativoSubstituicaoPatronal { get; set; }

        /// <summary>
        /// Written through PercentualReducaoContribuicaoStr.
        /// </summary>
        [XmlIgnore]
        public decimal PercentualReducaoContribuicao { get; set; }

        /// <summary>
        /// [percRedContrib]Percentual de REDUÇÃO a ser aplicado na base previdenciária a partir das competências de Janeiro a Dezembro
        /// do ano em curso
        /// </summary>
        [XmlElement(ElementName = "percRedContrib", Order = 2)]
        public string PercentualReducaoContribuicaoStr
        {
            // Padded to six characters, e.g. 12.5 becomes "012.50"; 100 becomes "100.00", already
            // six characters.
            get { return this.PercentualReducaoContribuicao.ToString("N2", new CultureInfo("en-us")).Replace(",", "").PadLeft(6, '0'); }
            set { }
        }
    }
}

/*
 * Holds the two base factors of infoAtivConcom as decimals and writes each as fixed two-decimal
 * text.
 */
using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using System;
using System.Globalization;
using System.Text.Json.Serialization;
using System.Xml;
using System.Xml.Serialization;


namespace Drararel.VisualContab.DomainModel.eSocial.S1280
{
    [Serializable]
    public class InformacaoAtividadeConcomitante
    {
        [XmlIgnore]
        public decimal FatorMes { get; set; }

        /// <summary>
        /// [fatorMes] Fator Multiplicador de Base
        /// </summary>
        [XmlElement(ElementName = "fatorMes", Order = 1)]
        public string FatorMesStr
        {
            // Rounds to two places in en-US format, drops the thousands comma and left-pads with
            // zeros to six characters: 1.5 gives 001.50, 1234.5 gives 1234.50.
            get { return this.FatorMes.ToString("N2", new CultureInfo("en-us")).Replace(",", "").PadLeft(6,'0'); }
            // The empty setter lets XmlSerializer write the property; values read from XML are
            // discarded.
            set { }
        }

        /// <summary>
        /// [fator13] Fator de Base do 13o Salário
        /// </summary>
        [XmlIgnore]
        public decimal Fator13 { get; set; }

        [XmlElement(ElementName = "fator13", Order = 2)]
        public string Fator13Str
        {
            get { return this.Fator13.ToString("N2", new CultureInfo("en-us")).Replace(",", "").PadLeft(6, '0'); }
            set { }
        }
    }
}

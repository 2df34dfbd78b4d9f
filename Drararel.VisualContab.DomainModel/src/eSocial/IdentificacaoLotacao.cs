using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    public class IdentificacaoLotacao
    {
        /// <summary>
        /// Corresponde ao código da lotação gerado pelo empregador e cadastrado no evento de tabela S1020.
        /// </summary>
        [XmlElement(ElementName = "codLotacao", Order = 1)]
        public string CodigoLotacao { get; set; }

        /// <summary>
        /// Início da validade da remuneração. O ano e mês (AAAA-MM) em que a categoria de incidência tornou-se válida em relação à lotação, ou, no caso de alteração de evento de remuneração anteriormente enviado, o ano e mês da alteração ([XVII] do § 9º do Art. 225 do Dec. nº 3.048/1999).
        /// </summary>
        [XmlIgnore]
        public DateTime? InicioValidade { get; set; }
        /// <summary>
        /// XmlSerializer writes only properties with both get and set, so the empty setter keeps
        /// this in the output; values read back from XML are dropped. A date of 2023-07-15 goes out
        /// as "2023-07".
        /// </summary>
        [XmlElement(ElementName = "iniValid", Order = 2)]
        public string InicioValidadeStr
        {
            get
            {
                // A null date returns null, and XmlSerializer then omits iniValid entirely.
                return InicioValidade == null ? null : InicioValidade.Value.ToString("yyyy-MM");
            }
            set { }
        }

        /// <summary>
        /// Fim da validade da remuneração (AAAA-MM).
        /// </summary>
        [XmlIgnore]
        public DateTime? FimValidade { get; set; }
        [XmlElement(ElementName = "fimValid", Order = 3)]
        public string FimValidadeStr
        {
            get
            {
                // Same rule as iniValid: null omits fimValid, otherwise only year and month are
                // written.
                return FimValidade == null ? null : FimValidade.Value.ToString("yyyy-MM");
            }
            set { }
        }
    }
}

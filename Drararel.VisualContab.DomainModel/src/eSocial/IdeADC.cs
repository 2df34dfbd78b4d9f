using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// DataAcordoConvencao is a non-nullable DateTime, so dtAcConv is always written; an unset
    /// value goes out as 0001-01-01.
    /// </summary>
    [Serializable]
    public class IdeADC
    {

        [XmlIgnore]
        public DateTime DataAcordoConvencao { get; set; }
        [XmlElement(ElementName = "dtAcConv", Order = 1)]
        public string DataAcordoConvencaoStr
        {
            // Full date format; 2023-03-09 goes out as "2023-03-09".
            get { return DataAcordoConvencao.ToString("yyyy-MM-dd"); }
            set { }
        }

        /// <summary>
        /// Tipo do acordo, convenção ou sentença normativa que originou o crédito: (Tabela 30)
        /// Tipos Admitidos: M - Mediação e medida provisória, O - Outros dispositivos legais.
        /// </summary>
        [XmlElement(ElementName = "tpAcConv", Order = 2)]
        public string Tipo { get; set; }

        /// <summary>
        /// Descrição do acordo, convenção, sentença normativa, mediação ou medida provisória que originou o crédito.
        /// </summary>
        [XmlElement(ElementName = "dsc", Order = 3)]
        public string Descricao { get; set; }

        /// <summary>
        /// Remuneração sucessiva do servidor em decorrência de sentença judicial.
        /// </summary>
        [XmlElement(ElementName = "remunSuc", Order = 4)]
        [DefaultValue(null)]
        public string RemunSuc { get; set; }

        /// <summary>
        /// Identificação da competência referente ao período do crédito ou informação do 13º salário a que se refere o crédito.
        /// </summary>
        [XmlElement(ElementName = "idePeriodo", Order = 5)]
        public List<IdePeriodoADC> IdentificacaoPeriodo { get; set; }

        public IdeADC()
        {
            // Starting with an empty list means callers can add periods without a null check; an
            // empty list writes no idePeriodo elements.
            IdentificacaoPeriodo = new List<IdePeriodoADC>();
        }
    }
}

/*
 * Registration data written as elements classTrib through dadosIsencao, in the Order sequence.
 * Three optional integer indicators are kept as int? and exposed to XmlSerializer through string
 * properties: a value such as 2 becomes "2", while null stays null and the element is left out.
 * Plain int members are always written, so indDesFolha and indOptRegEletron appear even when 0.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1000
{
    [Serializable]
    public class InformacaoCadastro
    {
        [XmlElement(ElementName = "classTrib", Order = 1)]
        public string ClassificacaoTributaria { get; set; }
        [XmlIgnore]
        public int? IndicativoCooperativa { get; set; }
        [XmlElement(ElementName = "indCoop", Order = 2)]
        public string IndicativoCooperativaStr 
        {
            get
            {
                // Returning null rather than an empty string makes the serializer omit indCoop
                // instead of writing an empty element.
                if (IndicativoCooperativa is null)
                    return null;
                else
                    return IndicativoCooperativa.ToString();
            }
            // The property must be writable for XmlSerializer to include it. Values read back are
            // discarded, so IndicativoCooperativa stays unset after deserialization.
            set { }
        }
        
        [XmlIgnore]
        public int? IndicativoConstrutora { get; set; }
        [XmlElement(ElementName = "indConstr", Order = 3)]
        [DefaultValue(null)]
        public string IndicativoConstrutoraStr 
        {
            get 
            {
                if (IndicativoConstrutora is null)
                    return null;
                else
                    return IndicativoConstrutora.ToString();
            }
            set { }
        }
        [XmlElement(ElementName = "indDesFolha", Order = 4)]
        public int IndicativoDesoneracaoFolha { get; set; }
        [XmlIgnore]
        public int? IndicativoOpcaoContribuicaoPrevidenciaria { get; set; }
        [XmlElement(ElementName = "indOpcCP", Order = 5)]
        [DefaultValue(null)]
        public string IndicativoOpcaoContribuicaoPrevidenciariaStr 
        { 
            get 
            {
                if (IndicativoOpcaoContribuicaoPrevidenciaria is null)
                    return null;
                else
                    return IndicativoOpcaoContribuicaoPrevidenciaria.ToString();
            }
            set { }
        }

        [XmlElement(ElementName = "indPorte", Order = 6)]
        public string IndicativoMicroPequenoPorte { get; set; }
        [XmlElement(ElementName = "indOptRegEletron", Order = 7)]
        public int IndicativoOpcaoRegistroEletronico { get; set; }
        [XmlElement(ElementName = "indTribFolhaPisPasep", Order = 8)]
        public string IndicativoTributacaoFolhaPis { get; set; }
        /// <summary>
        /// Starts null, so no dadosIsencao element is written unless a caller assigns one.
        /// </summary>
        [XmlElement(ElementName = "dadosIsencao", Order = 9)]
        public DadosIsencao DadosIsencao { get; set; } = null;
    }
}

using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Datas de início do contrato e do trabalho ( 1 ocorrência do grupo )
    /// </summary>
    [Serializable]
    public class DuracaoContratoTrabalho
    {
        /// <summary>
        /// Tipo do contrato de trabalho - Tabela 5
        /// Prenchimento: 1, 2, 3, 4, 6, 8 e 9 (válidos vigentes e não vigentes na competência atual)
        /// </summary>
        [XmlElement(ElementName = "tpContr", Order = 1)]
        public int TipoContrato { get; set; }
        /// <summary>
        /// Null omits dtTerm. A value is written as a date only, e.g. "2024-03-31", and any time
        /// part is dropped.
        /// </summary>
        [XmlIgnore]
        public DateTime? DataTermino { get; set; }

        [XmlElement(ElementName = "dtTerm", Order = 2)]
        public string DataTerminoStr
        {
            get
            {
                if (DataTermino == null)
                    return null;
                return DataTermino.Value.ToString("yyyy-MM-dd");
            }
            set { }
        }


        /// <summary>
        /// Indicador de clausula assecuratória do direito de resilição unilateral do contrato -
        /// Validação: Deve ser um valor válido da tabela 26.
        /// Valores válidos: S
        /// </summary>
        [XmlElement(ElementName = "clauAssec", Order = 3)]
        public string IndicadorClausulaAssecuratoria { get; set; }

        /// <summary>
        /// Indicador do objeto determinante da contratação por prazo determinado
        /// Validação: Preenchimento obrigatório e exclusivo se o trabalhador tiver contrato por tempo determinado (campo /eSocial/evtAdmissao/vinculo/infoContrato/duracao/tpContr igual a 2, 3 ou 7).
        /// Valores válidos: 1   permanência definitiva no País, 2   contrato de experiência, 3   contrato de serviços contínuos, 4   contrato para atender a demanda complementar de serviços, 5   trabalhador de obras de construção civil, 6   atividades empresariais de caráter transitório desenvolvidas por trabalhador preferencialmente uniformizado, 7   outros 
        /// </summary>
        [XmlElement(ElementName = "objDet", Order = 4)]
        public string IndicadorObjetoDeterminanteContratacao { get; set; }
    }
}

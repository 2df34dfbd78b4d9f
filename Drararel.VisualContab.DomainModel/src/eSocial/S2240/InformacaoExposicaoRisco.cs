using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Collections.Generic;

namespace Drararel.VisualContab.DomainModel.eSocial.S2240
{
    /// <summary>
    /// Exposure information, with its dates turned into ISO strings through proxy properties.
    /// </summary>
    public class InformacaoExposicaoRisco
    {
        #region Atributos

        /// <Data de emissão pelo responsável pelos registros ambientais do PPP em papel e que apresenta as informações de exposição a agentes nocivos> 
        [XmlIgnore]
        public DateTime DataInicioCondicao { get; set; }
        /// <summary>
        /// A DateTime that was never set is written as "0001-01-01", because this element is always
        /// present.
        /// </summary>
        [XmlElement(ElementName = "dtIniCondicao", Order = 0)]
        public string DataInicioCondicaoStr 
        {
            get { return DataInicioCondicao.ToString("yyyy-MM-dd"); }
            set { }
        }

        /// <Data do fim da emissão pelo responsável pelos registros ambientais do PPP em papel e que apresenta as informações de exposição a agentes nocivos.>
        [XmlIgnore]
        public DateTime? DataFimCondicao { get; set; }
        /// <summary>
        /// Null DataFimCondicao leaves dtFimCondicao out; for example, 31 Dec 2023 is written as
        /// "2023-12-31".
        /// </summary>
        [XmlElement(ElementName = "dtFimCondicao", Order = 1)]
        public string DataFimCondicaoStr
        {
            get
            {
                if (DataFimCondicao == null)
                    return null;
                else
                    return DataFimCondicao.Value.ToString("yyyy-MM-dd");
            }
            set
            { }
        }


        /// <Informações do ambiente de trabalho>
        [XmlElement(ElementName = "infoAmb", Order = 2)]
        public InformacaoAmbienteTrabalho InformacaoAmbiente { get; set; }

        /// <Caso o trabalhador exerça atividades diferentes em um mesmo ambiente de trabalho, descrever as atividades exercidas no estabelecimento e que tiveram exposição a agentes nocivos.>
        [XmlElement(ElementName = "infoAtiv", Order = 3)]
        public List<InformacaoAtividadeDesempenhada> InformacaoAtividadeDesempenhada { get; set; }

        /// <Agrupamento de informações de exposição ao agente nocivo.>
        [XmlElement(ElementName = "agNoc", Order = 4)]
        public List<AgenteNocivo> AgenteNocivo { get; set; }

        /// <Identificação do responsável pelos registros ambientais.>
        [XmlElement(ElementName = "respReg", Order = 5)]
        public List<ResponsavelRegistro> ResponsavelRegistro { get; set; }

        /// <Observações.>
        [XmlElement(ElementName = "obs", Order = 6)]
        public ObservacaoExposicaoRisco ObservacaoExposicaoRisco { get; set; }

        #endregion Atributos

        #region Constructores

        /// <Construtor padrão>
        public InformacaoExposicaoRisco()
        {
            // The lists start empty rather than null. An empty list writes no elements, so callers
            // can use Add without a null check.
            InformacaoAtividadeDesempenhada = new List<InformacaoAtividadeDesempenhada>();
            AgenteNocivo = new List<AgenteNocivo>();
            ResponsavelRegistro = new List<ResponsavelRegistro>();
        }

        #endregion Constructores
    }

}

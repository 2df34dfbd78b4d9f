using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2241
{
    /// <summary>
    /// Holds the special-retirement block, where one of start, change or end is expected to be set;
    /// null members are left out of the XML.
    /// </summary>
    [Serializable]
    public class AposentadoriaEspecial
    {        
        #region Atributos

        /// <Informações referentes ao início da informação sobre condições ambientais para concessão de aposentadoria especial.>
        [XmlElement(ElementName = "iniAposentEsp", Order = 1)]
        public DataInicioInformacaoAmbiente InicioAposentadoriaEspecial { get; set; }

        /// <Informações referentes à alteração da informação sobre condições ambientais para concessão de aposentadoria especial.>
        [XmlElement(ElementName = "altAposentEsp", Order = 2)]
        public AlteracaoExposicaoRisco AlteracaoAposentadoriaEspecial { get; set; }

        /// <Informações do evento de não estar mais exposto a agentes nocivos para concessão de aposentaria especial.>
        [XmlElement(ElementName = "fimAposentEsp", Order = 3)]
        public FimInsApo FimAposentadoriaEspecial { get; set; }

        #endregion Atributos

        #region Constructores

        /// <Construtor padrão>
        public AposentadoriaEspecial() { }
        /// <Construtor do evento de aposentadoria especial>
        public AposentadoriaEspecial(int Tipo)
        {
            // Tipo 1 creates the start group, 2 the change group and 3 the end group. Any other
            // value leaves all three null, so no child element is written.
            if (Tipo == 1)
                InicioAposentadoriaEspecial = new DataInicioInformacaoAmbiente();
            else if (Tipo == 2)
                AlteracaoAposentadoriaEspecial = new AlteracaoExposicaoRisco();
            else if (Tipo == 3)
                FimAposentadoriaEspecial = new FimInsApo();
        }

        #endregion Constructores
    }
}

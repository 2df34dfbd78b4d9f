using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections.Generic;

namespace Drararel.VisualContab.DomainModel.eSocial.S2240
{
    /// <summary>
    /// utilizEPC and utilizEPI are value types, so they are always written, as 0 when they are not
    /// set. A null list writes no epi or epiCompl elements.
    /// </summary>
    public class EquipamentoProtecao
    {
        #region Atributos

        /// <Informar se há o uso de EPC>
        [XmlElement(ElementName = "utilizEPC", Order = 1)]
        public int UtilizaEPC { get; set; }
        /// <Descrição de eficácia do uso de EPC caso exista no ambiente de trabalho>
        [XmlElement(ElementName = "eficEpc", Order = 2)]
        [DefaultValue(null)]
        public string EficaciaEPC { get; set; }
        
        /// <Informar se há o uso de EPI>
        [XmlElement(ElementName = "utilizEPI", Order = 3)]
        public int UtilizaEPI { get; set; }
        /// <Descrição de eficácia do uso de EPI caso exista no ambiente de trabalho> 
        [XmlElement(ElementName = "eficEpi", Order = 4)]
        [DefaultValue(null)]
        public string EficaciaEPI { get; set; }
        /// <Informações relativas ao uso de EPI> 
        [XmlElement(ElementName = "epi", Order = 5)]
        public List<Epi> Epi { get; set; }
        
        /// <Informações complementares relativas ao uso de EPI> 
        [XmlElement(ElementName = "epiCompl", Order = 6)]
        public List<EpiComplementar> EpiComplementar { get; set; }

        #endregion Atributos

        #region Constructores
        #endregion Constructores
    }
}

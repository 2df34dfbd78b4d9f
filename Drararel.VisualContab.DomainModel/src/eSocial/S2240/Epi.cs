using System.Xml.Serialization;
using System.ComponentModel;

namespace Drararel.VisualContab.DomainModel.eSocial.S2240
{
    /// <summary>
    /// Identifies one protective equipment item. Neither element sets Order, and XmlSerializer only
    /// allows that when no member of the type uses Order.
    /// </summary>
    public class Epi
    {
        #region Atributos

        /// <Descritor do documento que comprove a adequação do EPI aos termos do art 167 do decreto-lei 5452 de 1943.>
        [XmlElement(ElementName = "docAval")]
        [DefaultValue(null)]
        public string DocumentoAvaliacao { get; set; }

        /// <Descrição do EPI>
        [XmlElement(ElementName = "dscEPI")]
        [DefaultValue(null)]
        public string Descricao { get; set; }
        #endregion Atributos

        #region Constructores
        #endregion Constructores

    }
}

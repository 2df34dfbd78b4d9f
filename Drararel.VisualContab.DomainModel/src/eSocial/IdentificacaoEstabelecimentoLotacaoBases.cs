/*
 * Identifies an establishment and lotação for the bases XML. tpInsc, nrInsc and codLotacao come
 * first, followed by one nested infoCategIncid element.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    public class IdentificacaoEstabelecimentoLotacaoBases
    {
        [XmlElement(ElementName = "tpInsc", Order = 1)]
        public int TipoInscricao { get; set; }
        [XmlElement(ElementName = "nrInsc", Order = 2)]
        public string NumeroInscricao { get; set; }
        [XmlElement(ElementName = "codLotacao", Order = 3)]
        public string CodigoLotacao { get; set; }

        /// <summary>
        /// When this property is null, the nested infoCategIncid element is left out of the output.
        /// </summary>
        [XmlElement(ElementName = "infoCategIncid", Order = 4)]
        public InformacaoCategoriaIncidencia InformacaoCategoriaIncidencia { get; set; }
    }
}

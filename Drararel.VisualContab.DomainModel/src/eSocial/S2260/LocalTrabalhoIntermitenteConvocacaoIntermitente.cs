using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2260
{
    /// <summary>
    /// Maps the work-location address of an intermittent-work call; XmlSerializer writes the
    /// elements in the Order values given, tpLograd first and uf last.
    /// </summary>
    [Serializable]
    public class LocalTrabalhoIntermitenteConvocacaoIntermitente
    {
        #region Atributos

        /// <Tipo de logradouro ( RUA, AVENIDA, PRAÇA, RODOVIA, LADEIRA ).>
        [XmlElement(ElementName = "tpLograd", Order = 1)]
        public string TipoLogradouro { get; set; }
        /// <Descrição do logradouro.>
        [XmlElement(ElementName = "dscLograd", Order = 2)]
        public string DescricaoLograd { get; set; }
        /// <Numero do logradouro.>
        [XmlElement(ElementName = "nrLograd", Order = 3)]
        public string NumeroLogradouro { get; set; }
        /// <Complemento do logradouro.>
        [XmlElement(ElementName = "complem", Order = 4)]
        public string Complemento { get; set; }
        /// <Denominação do bairro em que o estabelecimento está localizado.>
        [XmlElement(ElementName = "bairro", Order = 5)]
        public string Bairro { get; set; }
        /// <Cep em que o estabelecimento está localizado.>
        [XmlElement(ElementName = "cep", Order = 6)]
        public string Cep { get; set; }
        /// <Código de município (IBGE) em que o estabelecimento está localizado.>
        [XmlElement(ElementName = "codMunic", Order = 7)]
        public string CodigoMunicipio { get; set; }
        /// <Sigla de unidade da federação na qual o estabelecimento está localizado.>
        [XmlElement(ElementName = "uf", Order = 8)]
        public string Uf { get; set; }

        #endregion Atributos

        #region Constructores
        #endregion Constructores
    }
}

using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// The optional class-body fields use DefaultValue(null) so they are omitted when null.
    /// </summary>
    [Serializable]
    public class ResponsavelRegistro
    {

        /// <summary>
        /// CPF do Médico Emitente do CAT. <br/>
        /// Validação: Deve ser um CPF válido.
        /// </summary>
        [XmlElement(ElementName = "cpfResp", Order = 1)]
        public string Cpf { get; set; }

        /// <summary>
        /// Órgão de Classe Médica do Médico Responsável pelo Registro do CAT.
        /// </summary>
        [XmlElement(ElementName = "ideOC", Order = 2)]
        [DefaultValue(null)]
        public string IdentificacaoOC { get; set; }

        [XmlElement(ElementName = "dscOC", Order = 3)]
        [DefaultValue(null)]
        public string DescricaoOC { get; set; }

        [XmlElement(ElementName = "nrOC", Order = 4)]
        [DefaultValue(null)]
        public string NumeroOC { get; set; }

        [XmlElement(ElementName = "ufOC", Order = 5)]
        [DefaultValue(null)]
        public string UfOC { get; set; }
    }
}

using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// EPI details. Each optional string is left out when null, so only the fields required by the
    /// usage flag need to be set.
    /// </summary>
    [Serializable]
    public class Epi
    {
        /// <summary>
        /// Número do Certificado de Aprovação do MTE ( 0 ou 1 ocorrência )
        /// Preenchimento obrigatório e exclusivo quando /epcEpi/utilizEPI igual a '1' e a válido na tabela 17 igual a '01'.
        /// </summary>
        [XmlElement(ElementName = "caEPI", Order = 1)]
        public string CertificaoAprovacao { get; set; }

        /// <summary>
        /// Eficácia do EPI ( 1 ocorrência )
        /// </summary>
        [XmlElement(ElementName = "eficEpi", Order = 2)]
        public string Eficaz { get; set; }

        /// <summary>
        /// Medida de proteção coletiva ( 0 ou 1 ocorrência )
        /// Preenchimento obrigatório e exclusivo quando /epcEpi/utilizEPI igual a '1'
        ///  e a válido na tabela 17 igual a '50'.
        /// </summary>
        [XmlElement(ElementName = "medProtecao", Order = 3)]
        public string MedidaProtecao { get; set; }

        /// <summary>
        /// Condições de funcionamento do EPI ( 0 ou 1 ocorrência )
        /// Preenchimento obrigatório e exclusivo quando /epcEpi/utilizEPI igual a '1' e a válido na tabela 17 igual a '33'.
        /// </summary>
        [XmlElement(ElementName = "condFuncto", Order = 4)]
        public string CondicaoFuncionamento { get; set; }

        /// <summary>
        /// Prazo de validade, conforme especificação do fabricante, quando aplicável ( 0 ou 1 ocorrência )
        /// Preenchimento obrigatório e exclusivo quando /epcEpi/utilizEPI igual a '1' e a válido na tabela 17 igual a '48'.
        /// </summary>
        [XmlElement(ElementName = "przValid", Order = 5)]
        public string PrazoValidade { get; set; }

        /// <summary>
        /// Periodicidade de troca definida pelo fabricante, quando aplicável ( 0 ou 1 ocorrência )
        /// Preenchimento obrigatório e exclusivo quando /epcEpi/utilizEPI igual a '1' e a válido na tabela 17 igual a '49'.
        /// </summary>
        [XmlElement(ElementName = "periodicTroca", Order = 6)]
        public string PeriodicidadeTroca { get; set; }

        /// <summary>
        /// Higienização ( 0 ou 1 ocorrência )
        /// Preenchimento obrigatório e exclusivo quando /epcEpi/utilizEPI igual a '1' e a válido na tabela 17 igual a '36'.
        /// </summary>
        [XmlElement(ElementName = "higienizacao", Order = 7)]
        public string Higienizacao { get; set; }
    }
}

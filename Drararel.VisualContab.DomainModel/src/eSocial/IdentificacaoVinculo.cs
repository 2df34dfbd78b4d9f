using System;
using System.Xml.Serialization;
using System.ComponentModel;


namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Worker link identification. Optional elements are left out when null.
    /// </summary>
    [Serializable]
    public class IdentificacaoVinculo
    {
        /// <summary>
        /// Deve ser um CPF válido, igual ao informado no evento S-2190 ou no registro preliminar no evento S-2200, ou em S-2201, ou em S-2205 ( 1 ocorrência do grupo )
        /// Preenchimento obrigatório e exclusivo para a estrutura /eSocial/evtAdmissao/vinculo/trabTemporario/trabCedido/infoTrabCedido.
        /// Validação: Padrão de CPF com 11 dígitos, sendo o primeiro diferente de 0.
        /// </summary>
        [XmlElement(ElementName = "cpfTrab", Order = 1)]
        public string CpfTrab { get; set; }

        /// <summary>
        /// Número de Identificação Social do trabalhador, igual ao informado no evento S-2200, ou em S-2201, ou em S- 2205 ou no S-2300 ( 0 ou 1 ocorrência do grupo )
        /// Validação: Valor válido de NIS, conforme regras de cálculo da PASEP.
        /// </summary>
        [XmlElement(ElementName = "nisTrab", Order = 2)]
        public string NisTrab { get; set; }

        /// <summary>
        /// Matrícula atribuída pelo empregador ao trabalhador, igual ao informado no evento S-2200, ou em S-2201, ou em S-2205, ou S-2230 ( 0 ou 1 ocorrência do grupo )
        /// </summary>
        [XmlElement(ElementName = "matricula", Order = 3)]
        [DefaultValue(null)]
        public string Matricula { get; set; }

        /// <summary>
        /// Null means codCateg is not sent.
        /// </summary>
        [XmlIgnore]
        public int? CodigoCategoria { get; set; }

        /// <summary>
        /// Null leaves codCateg out. A value is written as its integer text.
        /// </summary>
        [XmlElement(ElementName = "codCateg", Order = 4)]
        [DefaultValue(null)]
        public string CodigoCategoriaStr {
            get {
                if (CodigoCategoria == null)
                    return null;
                return CodigoCategoria.ToString();
            }
            set { } 
        }
    }
}

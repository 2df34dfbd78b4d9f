using System;
using System.Xml.Serialization;
using System.ComponentModel;


namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Worker without an employment contract.
    /// </summary>
    [Serializable]
    public class IdentificacaoTrabalhadorSemVinculo
    {
        /// <summary>
        /// CPF do trabalhador sem vínculo.
        /// </summary>
        [XmlElement(ElementName = "cpfTrab", Order = 1)]
        public string CpfTrab { get; set; }

        /// <summary>
        /// Matrícula atribuída pelo empregador ao trabalhador
        /// </summary>
        [XmlElement(ElementName = "matricula", Order = 2)]
        [DefaultValue(null)]
        public string Matricula { get; set; }

        /// <summary>
        /// Preenchimento: código válido na tabela 01, desde que não
        ///  seja de CLT e não seja de trabalhador sem vínculo de emprego.
        /// </summary>
        [XmlIgnore]
        public int CodigoCategoria { get; set; }

        /// <summary>
        /// codCateg is written only when matricula is null or empty. When a matricula is present
        /// this returns null and the element is left out.
        /// </summary>
        [XmlElement(ElementName = "codCateg", Order = 3)]
        [DefaultValue(null)]
        public string CodigoCategoriaStr
        {
            get{
                if (!string.IsNullOrEmpty(Matricula))
                    return null;
                return CodigoCategoria.ToString();
            }
            set { }
        }

    }
}

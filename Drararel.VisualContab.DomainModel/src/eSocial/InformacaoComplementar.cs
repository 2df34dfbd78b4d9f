using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Order 1 to 3 fixes nmTrab, dtNascto, then the succession group.
    /// </summary>
    [Serializable]
    public class InformacaoComplementar
    {
        /// <summary>
        /// Nome do Trabalhador<br/>
        /// Validação: Máximo de 70 caracteres
        /// </summary>
        [XmlElement(ElementName = "nmTrab", Order = 1)]
        public string NmTrab { get; set; }

        /// <summary>
        /// Data de nascimento do trabalhador. (AAAA-MM-DD).
        /// </summary>
        [XmlIgnore]
        public DateTime DtNascto { get; set; }
        /// <summary>
        /// DtNascto is not nullable, so dtNascto is always written; an unset date gives 0001-01-01.
        /// </summary>
        [XmlElement(ElementName = "dtNascto", Order = 2)]
        public string DtNasctoStr
        {
            get { return DtNascto.ToString("yyyy-MM-dd"); }
            set { }
        }

        /// <summary>
        /// Informações de Sucessão de Vínculo Trabalhista<br/>
        /// Preenchimento Obrigatório: Quando houver sucessão trabalhista, devendo ser informada apenas para o empregador sucedido
        /// </summary>
        [XmlElement(ElementName = "sucessaoVinc", Order = 3)]
        public SucessaoVinc SucessaoVinc { get; set; }

    }
}

using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Informações do emitente da CAT ( 1 ocorrência do elemento )
    /// Este elemento não será validado no S-2210.
    /// Preenchimento não obrigatório até 13/08/2019.
    /// Preenchimento obrigatório a partir de 13/08/2019.
    /// </summary>
    [Serializable]
    public class EmitenteCAT
    {
        /// <summary>
        /// Nome do emitente da CAT
        /// </summary>
        [XmlElement(ElementName = "nmEmit", Order = 1)]
        public string NomeEmitente { get; set; }

        /// <summary>
        /// Identificação do Órgão de Classe
        /// Validação: Deve ser um dos valores da tabela 29.
        /// Valores válidos: 1     CRM – Conselho Regional de Medicina, 2     CRO – Conselho Regional de Odontologia, 3     CREMEB – Conselho Regional de Medicina Bahia
        /// </summary>
        [XmlElement(ElementName = "ideOC", Order = 2)]
        public int IdentificadorOrgaoClasse { get; set; }

        /// <summary>
        /// Número do registro do médico ou do dentista
        /// </summary>
        [XmlElement(ElementName = "nrOC", Order = 3)]
        public string NumeroOrgaoClasse { get; set; }

        /// <summary>
        /// Sigla da UF do registro do médico ou do dentista
        /// Preenchimento: UF válida.
        /// </summary>
        [XmlElement(ElementName = "ufOC", Order = 4)]
        [DefaultValue(null)]
        public string UfOrgaoClasse { get; set; }
    }
}

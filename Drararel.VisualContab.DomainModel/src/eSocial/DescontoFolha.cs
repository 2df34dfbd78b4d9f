using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// The element order 1 to 4 fixes the sequence tpDesc, instFinanc, nrDoc, observacao in the
    /// XML.
    /// </summary>
    [Serializable]
    public class DescontoFolha
    {
        /// <summary>
        /// Tipo de desconto (Tabela 19).
        /// 01 - Pensão alimentícia;<br/>
        /// 02 - Contribuição confederativa;<br/>
        /// 03 - Contribuição sindical
        /// </summary>
        [XmlElement(ElementName = "tpDesc", Order = 1)]
        public int TipoDesconto { get; set; }

        /// <summary>
        /// Instituição a que se refere o desconto.
        /// Alguns exemplos de instituições que recebem descontos através da folha de pagamento: Instituto Nacional de Seguridade Social (INSS), sindicatos associações, seguradoras, dentre outras. Para fins deste evento, não informar o nome da instituição e sim o cnpj da instituição presente na tabela 13.
        /// </summary>
        [XmlElement(ElementName = "instFinanc", Order = 2)]
        public string CodigoInstituicaoFinanceira { get; set; }

        /// <summary>
        /// Written whenever set; a null string is omitted by XmlSerializer.
        /// </summary>
        [XmlElement(ElementName = "nrDoc", Order = 3)]
        public string NumeroContrato { get; set; }

        /// <summary>
        /// DefaultValue(null) lets the serializer skip observacao when it has not been filled.
        /// </summary>
        [XmlElement(ElementName = "observacao", Order = 4)]
        [DefaultValue(null)]
        public string Observacao { get; set; }

    }
}

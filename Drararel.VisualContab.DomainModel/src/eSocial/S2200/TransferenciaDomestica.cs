using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using System;
using System.Text.Json.Serialization;
using System.Xml.Serialization;


namespace Drararel.VisualContab.DomainModel.eSocial.S2200
{
    /// <summary>
    /// Domestic-worker transfer data written under transfDom in S-2200.
    /// </summary>
    [Serializable]
    public class TransferenciaDomestica
    {
        /// <summary>
        /// [cpfSubstituido] Trabalhador do mesmo contrato de trabalho doméstico informal informado pelo requerente que está sendo
        /// transferido.
        ///  - Regras de sintaxe do campo:
        ///  - mínimo: 11 e máximo: 11;
        ///  - estrutura: de acordo com a regra específica do campo.
        /// </summary>
        [XmlElement(ElementName = "cpfSubstituido", Order = 1)]
        public string CpfSubstituido { get; set; }

        /// <summary>
        /// [matricAnt] Matrícula atribuída ao trabalhador pelo empregador anterior.
        ///  - Regras de sintaxe do campo:
        ///  - mínimo: 1 e máximo: 30;
        ///  - estrutura: letras maiúsculas, minúsculas, números, ponto, barra, hífen, até espaços em branco, exceto letras com diacrítico
        /// (tremas, crases, acentos e til). O primeiro caractere da matrícula OBRIGATORIAMENTE precisa ser alfanumérico.
        /// </summary>
        [XmlElement(ElementName = "matricAnt", Order = 2)]
        public string MatriculaAnterior { get; set; }

        /// <summary>
        /// Not serialized directly; DataTransferenciaStr writes it in ISO form.
        /// </summary>
        [XmlIgnore]
        public DateTime DataTransferencia { get; set; }

        /// <summary>
        /// [dtTransf] Data da transferência de um empregador público para o outro, com mudança de regime.
        ///  - Estrutura do campo: em formato AAAA-MM-DD (ISO 8601:2004).
        /// </summary>
        [XmlElement(ElementName = "dtTransf", Order = 3)]
        public string DataTransferenciaStr
        {
            // Default(DateTime) still produces 0001-01-01; the element is never omitted.
            get { return this.DataTransferencia.ToString("yyyy-MM-dd"); }
            // The setter is present only so XmlSerializer will emit the property.
            set { }
        }
    }
}

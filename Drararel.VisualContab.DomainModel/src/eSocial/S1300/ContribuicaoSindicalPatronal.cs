using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using System;
using System.Globalization;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1300
{
    /// <summary>
    /// A single union contribution entry; the event may hold several of these.
    /// </summary>
    [Serializable]
    public class ContribuicaoSindicalPatronal
    {
        /// <summary>
        /// [cnpjSindic]Informar o CNPJ do Sindicato 
        /// Caso CNPJ informado não esteja presente na Tabela 09 e o campo tpContribSind seja 3 ou 5 
        /// ; 
        /// - Regras de sintaxe do campo: mínimo: 14; máximo: 14; estrutura: de acordo com a regra específica do campo CNPJ.
        /// </summary>
        [XmlElement(ElementName = "cnpjSindic", Order = 1)]
        public string CnpjSindicato { get; set; }

        /// <summary>
        /// [tpContribSind]Tipo da Contribuição Sindical
        /// - Informar o tipo de contribuição sindical conforme apurado pela empresa, conforme o caso:
        /// 1 – Laboral (Contribuição Sindical Devida pelo Trabalhador), pago pela Empresa;
        /// 2 – Confederativa, pago pela Empresa;
        /// 3 – Assistencial, pago pela Empresa;
        /// 4 – Associativa Patronal, pago pela Empresa; ou
        /// 5 – Laboral (Contribuição Sindical Devida pelo Empregador), pago pela Empresa.
        /// - Tabela 23 – Tipo de Contribuição Sindical Descontada/ Paga pela Empresa
        /// Caso tpContribSind informado tenha código '3' ou '5' e o atributo p1:tpInscricao do elemento ideEmpregador seja igual a 1
        /// (CNPJ), o evento deverá ser rejeitado.
        /// </summary>
        [XmlElement(ElementName = "tpContribSind", Order = 2)]
        public int TipoContribuicao { get; set; }

        /// <summary>
        /// Written through ValorStr with two decimals.
        /// </summary>
        [XmlIgnore]
        public double Valor { get; set; }
        /// <summary>
        /// Valor da contribuição sindical paga pela Empresa no mês.
        /// - Regras de sintaxe do campo: mínimo: 1
        /// </summary>
        [XmlElement(ElementName = "vlrContribSind", Order = 3)]
        public string ValorStr
        {
            // For example 2500 becomes "2,500.00" and then "2500.00"; negative values keep their
            // leading minus sign.
            get { return this.Valor.ToString("N2", new CultureInfo("en-us")).Replace(",", ""); }
            // The setter is empty, so deserialization does not restore Valor.
            set { }
        }
    }
}

using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json.Serialization;
using System.Xml;
using System.Xml.Serialization;


namespace Drararel.VisualContab.DomainModel.eSocial.S1260
{
    /// <summary>
    /// One commercialization type with its buyers and any court-case details.
    /// </summary>
    [Serializable]
    public class TipoComercializacao
    {
        /// <summary>
        /// [indComerc] Indicativo do tipo de comercialização.
        /// Tabela 31 – Tipo de Comercialização da Produção Rural
        /// </summary>
        [XmlElement(ElementName = "indComerc", Order = 1)]
        public int IndicativoComercializacao { get; set; }

        /// <summary>
        /// Written through ValorTotalComercializacaoStr.
        /// </summary>
        [XmlIgnore]
        public double ValorTotalComercializacao { get; set; }

        /// <summary>
        /// [vrTotCom]Valor Total de Comercialização da Produção.
        /// Regras de sintaxe do campo: mínimo: 1
        /// </summary>
        [XmlElement(ElementName = "vrTotCom", Order = 2)]
        public string ValorTotalComercializacaoStr
        {
            // The same dot-decimal, no-separator format as the other amounts, e.g. 12345.6 becomes
            // "12345.60".
            get { return this.ValorTotalComercializacao.ToString("N2", new CultureInfo("en-us")).Replace(",", ""); }
            set { }
        }

        /// <summary>
        /// [ideAdquir] Identificação do Adquirente.
        /// </summary>
        [XmlElement(ElementName = "ideAdquir", Order = 3)]
        public List<IdentificacaoAdquirenteProducao> IdentificacaoAdquirenteProducao { get; set; }

        /// <summary>
        /// [infoProcJud]  Informações do Processo Judicial Relacionado à Comercialização de Produção Rural.
        ///  Existência: destepai = "ideAdquir".
        /// </summary>
        [XmlElement(ElementName = "infoProcJud", Order = 4)]
        public InformacaoProcessoJudicialComercializacaoProducao InformacaoProcessoJudicial { get; set; }

        /// <summary>
        /// The buyer list is not initialized here and stays null until assigned.
        /// </summary>
        public TipoComercializacao()
        {
        }
    }
}

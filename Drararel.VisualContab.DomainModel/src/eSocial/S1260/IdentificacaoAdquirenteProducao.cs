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
    /// Buyer of rural production within a commercialization type; the enum is written as its int
    /// value.
    /// </summary>
    [Serializable]
    public class IdentificacaoAdquirenteProducao
    {
        /// <summary>
        /// [tpInsc]Tipo de inscrição do Adquirente.
        /// - Tabela 05 - Tipos de Inscrição
        /// </summary>
        [XmlIgnore]
        public Enumeradores.TipoInscricaoESocial TipoInscricao { get; set; }
        /// <summary>
        /// The cast writes the enum's underlying number; renumbering the enum changes the XML.
        /// </summary>
        [XmlElement(ElementName = "tpInsc", Order = 0)]
        public int TipoInscricaoInteiro
        {
            // The setter is a no-op, so TipoInscricao is not rebuilt on deserialization.
            set { }
            get
            {
                return (int)this.TipoInscricao;
            }
        }

        /// <summary>
        /// [nrInsc]Número de Inscrição do Adquirente.
        ///  Regras de sintaxe do campo:
        ///  mínimo: 3
        /// </summary>
        [XmlElement(ElementName = "nrInsc", Order = 1)]
        public string NumeroInscricao { get; set; }

        /// <summary>
        /// Written through ValorComercializacaoStr.
        /// </summary>
        [XmlIgnore]
        public double ValorComercializacao { get; set; }

        /// <summary>
        /// [vrComerc]Valor da Comercialização da Produção.
        /// Regras de sintaxe do campo:
        /// mínimo: 1
        /// </summary>
        [XmlElement(ElementName = "vrComerc", Order = 2)]
        public string ValorComercializacaoStr
        {
            get
            {
                // For example 1000 becomes "1000.00"; there are no thousands separators.
                return this.ValorComercializacao.ToString("N2", new CultureInfo("en-us")).Replace(",", "");
            }
            set { }
        }

        /// <summary>
        /// [nfs]Informações das Notas de Crédito do Empregador/Órgão Público.
        /// </summary>
        [XmlElement(ElementName = "nfs", Order = 3)]
        public List<Nfs> NotasFiscais { get; set; }
    }
}

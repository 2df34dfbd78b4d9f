using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using System.Xml;
using System.Xml.Serialization;


namespace Drararel.VisualContab.DomainModel.eSocial.S1250
{
    /// <summary>
    /// Acquiring establishment; the enum is written as its int value.
    /// </summary>
    [Serializable]
    public class IdentificacaoEstabelecimentoAdquirente
    {
        /// <summary>
        /// [tpInscAdq] Tipo da inscrição do Estabelecimento Adquirente.
        ///Tabela 5 - Tipos de Inscrição 
        ///Preenchimento: Informar o código do grupo de inscrição, sendo 1 para CNPJ.
        /// </summary>
        [XmlIgnore]
        public Enumeradores.TipoInscricaoESocial TipoInscricao { get; set; }
        /// <summary>
        /// Cast to int so tpInscAdq carries the numeric code of the enum.
        /// </summary>
        [XmlElement(ElementName = "tpInscAdq", Order = 0)]
        public int TipoInscricaoInteiro
        {
            // An empty setter, required by XmlSerializer.
            set { }
            get
            {
                return (int)this.TipoInscricao;
            }
        }
        /// <summary>
        /// [nrInscAdq] Número de inscrição do Sub-Rogado ou Adquirente.
        ///O indicador tpInscAdq determina uma série de validações no número de inscrição aqui informado.
        /// </summary>
        [XmlElement(ElementName = "nrInscAdq", Order = 1)]
        public string NumeroInscricao { get; set; }

        /// <summary>
        /// [tpAquis]  Informações de tipos de aquisição de Produção Rural
        /// </summary>
        [XmlElement(ElementName = "tpAquis",Order =2)]
        public List<TipoAquisicao> TipoAquisicao { get; set; }

        /// <summary>
        /// Starts with an empty list; an empty list writes no tpAquis elements.
        /// </summary>
        public IdentificacaoEstabelecimentoAdquirente()
        {
            this.TipoAquisicao =  new List<TipoAquisicao>();    
        }
    }
}

using System;
using System.Collections.Generic;
using Drararel.Framework.Core.Enumerador;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S5003
{
    /// <summary>
    /// Idenfitifcação do Lotação para envio de evento S-5003
    /// </summary>
    public class IdentificacaoLotacaoS5003
    {
        /// <summary>
        /// Informa o código correspondente ao Lotacao tributária em que o trabalhador está lotado 
        /// </summary>
        /// <remarks>
        /// Este campo pode ser preenchido com informações constantes do Quadro 03 - Diário de Classe  - Disponibilizado no Portal do E-Social)
        /// </remarks>        
        [XmlElement(ElementName = "codLotacao", Order = 0)]
        public string CodigoLotacao { get; set; }

        /// <summary>
        /// Informa o tipo de lotação.
        /// </summary>
        /// <remarks>
        /// Este campo pode ser preenchido com informações constantes do Quadro 03 - Diário de Classe  - Disponibilizado no Portal do E-Social)
        /// </remarks>        
        [XmlElement(ElementName = "tpLotacao", Order = 1)]
        public string TipoLotacao { get; set; }


        /// <summary>
        /// Preenchimento	Obrigatório
        /// Tipo	N
        /// TAG	tpInsc
        /// Tipo Inscrição 
        /// </summary>
        /// <remarks>
        /// <para>
        /// <br><i>Abaixo dos tipos disponíveis</i></br>
        /// <br><b>1</b> = CNPJ</br>
        /// <br><b>2</b> =CPF</br>
        /// <br><b>3</b> = CAEPF</br>
        /// <br><b>4</b> = CNO</br>  
        /// </para>   
        /// </remarks>
        [XmlIgnore]
        public Drararel.Framework.Core.Enumerador.Enumeradores.TipoInscricaoESocial TipoInscricao { get; set; }


        /// <summary>
        /// Preenchimento	Obrigatório
        /// Tipo	N
        /// TAG	tpInsc
        /// Tipo Inscrição 
        /// </summary>
        /// <remarks>
        /// <para>
        /// <br><i>Abaixo dos tipos disponíveis</i></br>
        /// <br><b>1</b> = CNPJ</br>
        /// <br><b>2</b> =CPF</br>
        /// <br><b>3</b> = CAEPF</br>
        /// <br><b>4</b> = CNO</br>  
        /// </para>   
        /// </remarks>
        [XmlElement(ElementName = "tpInsc", Order = 2)]
        public int TipoInscricaoInteiro
        {
            // The getter casts the enum to its underlying integer, so the tpInsc element always
            // carries the numeric code, never the enum name; set TipoInscricao to change what is
            // written.
            get
            {
                return (int)this.TipoInscricao;
            }
            // The setter maps a value read back from XML onto TipoInscricao.
            set
            {
                this.TipoInscricao = (Drararel.Framework.Core.Enumerador.Enumeradores.TipoInscricaoESocial)value;
            }
        }

        /// <summary>
        /// PreenchimentoObrigatório
        /// Tipo	C, 14
        /// TAG	nrInsc
        /// </summary>
        /// <remarks>
        /// Campo com 14 dígitos deve ser preenchido com o número de inscrição do CNPJ raiz do estabelecimento do empregador.
        /// </remarks>
        [XmlElement(ElementName = "nrInsc", Order = 3)]
        public string NumeroInscricao { get; set; }


        /// <summary>
        /// Order is set on every element of this class; XmlSerializer requires that once one member
        /// of a type has Order, all serialized members of that type have it too.
        /// </summary>
        [XmlElement(ElementName = "infoTrabFGTS", Order = 4)]
        public InformacaoTrabalhadorFgts InformacaoTrabalhadorFgts { get; set; }
    }

    public class InformacaoBaseFgts
    {
        /// <summary>
        /// Serialized by XmlSerializer's default DateTime format, which includes a time part,
        /// unlike the string properties used elsewhere for date-only fields.
        /// </summary>
        [XmlElement(ElementName = "dtVenc")]
        public DateTime DataVencimento { get; set; }

        [XmlElement(ElementName = "ideEstab")]
        public IdentificacaoEstabelecimento IdentificacaoEstabelecimento { get; set; }
    }

    public class InformacaoTrabalhadorFgts
    {
        [XmlElement(ElementName = "matricula")]
        public String Matricula { get; set; }

        [XmlElement(ElementName = "codCateg")]
        public string CodCateg { get; set; }

        [XmlElement(ElementName = "tpRegTrab")]
        public string TipoRegimeTrabalho { get; set; }

        /// <summary>
        /// The property is named InformacaoBaseFgts but its type is PeriodoApuracaoFgts; the XML
        /// element name comes from the attribute, not from either name.
        /// </summary>
        [XmlElement(ElementName = "infoBaseFGTS")]
        public PeriodoApuracaoFgts InformacaoBaseFgts { get; set; }

        public InformacaoTrabalhadorFgts()
        {
            // Created eagerly so callers can add to it without a null check; its
            // BasePeriodoApuracao list is still null until assigned.
            InformacaoBaseFgts = new PeriodoApuracaoFgts();
        }
    }

    public class InformacaoValoresFGTS
    {
        [XmlElement(ElementName = "infoTrabDps", Order = 1)]
        public InformacaoTrabalhadorFgts InformacaoTrabalhadorFgts { get; set; }
    }

    public class PeriodoApuracaoFgts
    {
        /// <summary>
        /// XmlElement on a List writes one basePerApur element per item with no wrapper; a null
        /// list writes nothing.
        /// </summary>
        [XmlElement(ElementName = "basePerApur")]
        public List<BasePeriodoApuracao5003> BasePeriodoApuracao { get; set; }
    }
}

using System;
using System.Globalization;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2400
{
    /// <summary>
    /// XML de envio para o E-Social
    /// </summary>
    [Serializable]
    [XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtCdBenPrRP/v02_05_00")]
    public class Xml_S2400
    {
        /// <summary>
        /// Written as evtCdBenPrRP inside the eSocial root.
        /// </summary>
        [XmlElement(ElementName = "evtCdBenPrRP")]
        public EvtCdBenPrRP EvtCdBenPrRP { get; set; }

        /// <summary>
        /// Pre-creates the event; its child objects remain null.
        /// </summary>
        public Xml_S2400()
        {
            this.EvtCdBenPrRP = new EvtCdBenPrRP();
        }
    }

    [Serializable]
    public class EvtCdBenPrRP
    {
        /// <summary>
        /// Identificador da TAG raiz (raiz evento)
        /// </summary>
        /// <remarks>
        /// Este campo deve ser preenchido com as informações indicadas no item 4.3 – Mecanismo de geração do identificador único do evento do Manual de Orientação do eSocial.
        /// </remarks>
        [XmlAttribute(AttributeName = "Id")]
        public string Id { get; set; }

        /// <summary>
        /// Identificação do Evento
        /// </summary>
        /// <remarks>
        /// Informações de identificação do Evento
        /// </remarks>
        [XmlElement(ElementName = "ideEvento", Order = 2)]
        public IdentificacaoEventoNaoPeriodico IdeEvento { get; set; }

        /// <summary>
        /// Identificação do empregador
        /// </summary>
        /// <remarks>
        /// Informações de identificação do Empregador
        /// </remarks>
        [XmlElement(ElementName = "ideEmpregador", Order = 3)]
        public IdentificacaoEmpregador IdeEmpregador { get; set; }

        /// <summary>
        /// Dados do beneficiário
        /// </summary>
        /// <remarks>
        /// Informações do Beneficiário do Plano de Benefício Previdenciário.
        /// </remarks>
        [XmlElement(ElementName = "ideBenef", Order = 4)]
        public IdeBenefPrev IdeBenef { get; set; }

        /// <summary>
        /// Informações do benefício
        /// </summary>
        [XmlElement(ElementName = "infoBeneficio", Order = 5)]
        public InfoBeneficio InfoBeneficio { get; set; }
    }

    /// <summary>
    /// CPF is a string so leading zeros survive; no length or digit check is done here.
    /// </summary>
    [Serializable]
    public class IdeBenefPrev {

        /// <summary>
        /// Número de inscrição do Cadastro de Pessoa Física (CPF) do beneficiário. Informar o CPF de nascimento, ou seja, aquele com o qual o trabalhador nasceu.
        /// </summary>
        /// <remarks>
        /// Caso o beneficiário tenha mais de um CPF, este campo deve ser preenchido com o CPF de nascimento, ou seja, aquele com o qual o trabalhador nasceu. 
        /// O preenchimento do campo com um CPF de situação cadastral (CPFSitCad) diferente de 0-Regular pode acarretar rejeição no processamento do evento. 
        /// Antes de enviar as informações é recomendável que o empregador consulte a situação cadastral do CPF, mediante consulta ao sítio http://receita.fazenda.gov.br/, até que o governo federal disponibilize ao empregador a funcionalidade, na própria interface de entrada, para realizar tal consulta.
        /// </remarks>
        [XmlElement(ElementName = "cpfBenef", Order = 1)]
        public string CpfBenef { get; set; }

        /// <summary>
        /// Nome do beneficiário.
        /// </summary>
        [XmlElement(ElementName = "nmBenefic", Order = 2)]
        public string NmBenefic { get; set; }

        /// <summary>
        /// Informações de dados pessoasi do beneficiário
        /// </summary>
        /// <remarks>
        /// Informar os dados do beneficiario
        /// </remarks>
        [XmlElement(ElementName = "dadosBenef", Order = 3)]
        public DadosBeneficiario DadosBenef { get; set; }
    }

    [Serializable]
    public class DadosBeneficiario {

        /// <summary>
        /// Null children are omitted, so either part can be sent alone.
        /// </summary>
        [XmlElement(ElementName = "dadosNasc", Order = 1)]
        public Nascimento DadosNascimento { get; set; }

        [XmlElement(ElementName = "endereco", Order = 2)]
        public EnderecoTrabalhador Endereco { get; set; }
    }

    [Serializable]
    public class InfoBeneficio {

        /// <summary>
        /// The three benefit blocks below are independent properties; the code does not enforce
        /// that only one is filled.
        /// </summary>
        [XmlElement(ElementName = "tpPlanRP", Order = 1)]
        public string TpPlanRP { get; set; }

        /// <summary>
        /// IniBeneficio and AltBeneficio share one type, so both carry the same fields and
        /// InfoPenMorte.
        /// </summary>
        [XmlElement(ElementName = "iniBeneficio", Order = 2)]
        public IniAltBeneficio IniBeneficio { get; set; }

        [XmlElement(ElementName = "altBeneficio", Order = 3)]
        public IniAltBeneficio AltBeneficio { get; set; }

        [XmlElement(ElementName = "fimBeneficio", Order = 4)]
        public FimBeneficio FimBeneficio { get; set; }
    }

    [Serializable]
    public class IniAltBeneficio {
        /// <summary>
        /// tpBenef has Order 1; dtIniBenef follows nrBenefic with Order 3.
        /// </summary>
        [XmlElement(ElementName = "tpBenef", Order = 1)]
        public int TpBenef { get; set; }

        [XmlElement(ElementName = "nrBenefic", Order = 2)]
        public string NrBenefic { get; set; }

        /// <summary>
        /// Data de inicio do beneficio
        /// </summary>
        [XmlIgnore]
        public DateTime DtIniBenef { get; set; }

        /// <summary>
        /// Read-write so that XmlSerializer writes dtIniBenef.
        /// </summary>
        [XmlElement(ElementName = "dtIniBenef", Order = 3)]
        public string DtIniBenefStr
        {
            get
            {
                // The year-first layout turns 5 March 2024 into "2024-03-05".
                return this.DtIniBenef.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
            set
            {
                this.DtIniBenef = DateTime.ParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
        }

        [XmlElement(ElementName = "vrBenef", Order = 4)]
        public double VrBenef { get; set; }

        [XmlElement(ElementName = "infoPenMorte", Order = 5)]
        public InfoPenMorte InfoPenMorte { get; set; }

    }

    [Serializable]
    public class InfoPenMorte {
        /// <summary>
        /// Both fields are strings, so an unset value is simply omitted.
        /// </summary>
        [XmlElement(ElementName = "idQuota", Order = 1)]
        public string IdQuota { get; set; }

        /// <summary>
        /// Número de inscrição do Cadastro de Pessoa Física (CPF) do instituidor do benefício do trabalhador com o qual o trabalhador nasceu 
        /// </summary>
        /// <remarks>
        /// CPF com 11 dígitos numéricos, sem formatação.
        /// </remarks>
        [XmlElement(ElementName = "cpfInst", Order = 2)]
        public string CpfInst { get; set; }
    }

    /// <summary>
    /// Same layout as IniAltBeneficio without InfoPenMorte.
    /// </summary>
    [Serializable]
    public class FimBeneficio {
        [XmlElement(ElementName = "tpBenef", Order = 1)]
        public int TpBenef { get; set; }

        [XmlElement(ElementName = "nrBenefic", Order = 2)]
        public string NrBenefic { get; set; }

        /// <summary>
        /// Data de inicio do beneficio
        /// </summary>
        [XmlIgnore]
        public DateTime DtIniBenef { get; set; }

        /// <summary>
        /// Read-write so it is serialized; the date format is year-first, as in IniAltBeneficio.
        /// </summary>
        [XmlElement(ElementName = "dtIniBenef", Order = 3)]
        public string DtIniBenefStr
        {
            get
            {
                return this.DtIniBenef.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
            set
            {
                this.DtIniBenef = DateTime.ParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
        }

        [XmlElement(ElementName = "vrBenef", Order = 4)]
        public int VrBenef { get; set; }

    }
}

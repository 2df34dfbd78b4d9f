using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2400
{
    /// <summary>
    /// XML de envio para o E-Social
    /// </summary>
    [Serializable]
    public class Xml_S2400
    {
        /// <summary>
        /// No XmlElement or XmlRoot attributes, so the element is named after the property and no
        /// eSocial namespace is applied.
        /// </summary>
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
        [XmlElement(Order = 1)]
        public string Id { get; set; }

        /// <summary>
        /// Identificação do Evento
        /// </summary>
        /// <remarks>
        /// Informações de identificação do Evento
        /// </remarks>
        [XmlElement(Order = 2)]
        public IdentificacaoEventoNaoPeriodico IdeEvento { get; set; }

        /// <summary>
        /// Identificação do empregador
        /// </summary>
        /// <remarks>
        /// Informações de identificação do Empregador
        /// </remarks>
        [XmlElement(Order = 3)]
        public IdentificacaoEmpregador IdeEmpregador { get; set; }

        /// <summary>
        /// Dados do beneficiário
        /// </summary>
        /// <remarks>
        /// Informações do Beneficiário do Plano de Benefício Previdenciário.
        /// </remarks>
        [XmlElement(Order = 4)]
        public IdeBenefPrev IdeBenef { get; set; }

        /// <summary>
        /// Informações do benefício
        /// </summary>
        [XmlElement(Order = 5)]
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
        [XmlElement(Order = 3)]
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
        [XmlElement(Order = 2)]
        public IniAltBeneficio IniBeneficio { get; set; }

        [XmlElement(Order = 3)]
        public IniAltBeneficio AltBeneficio { get; set; }

        [XmlElement(Order = 4)]
        public FimBeneficio FimBeneficio { get; set; }
    }

    [Serializable]
    public class IniAltBeneficio {
        /// <summary>
        /// tpBenef and dtIniBenef both have Order 1; XmlSerializer rejects duplicate Order values
        /// in a type, so this type cannot be serialized until they are distinct.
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
        /// Get-only property: XmlSerializer does not serialize read-only properties of a class, so
        /// dtIniBenef is not written by the getter alone.
        /// </summary>
        [XmlElement(ElementName = "dtIniBenef", Order = 1)]
        public string DtIniBenefStr
        {
            get
            {
                // The day-first layout turns 5 March 2024 into "05-03-2024".
                return this.DtIniBenef.ToString("dd-MM-yyyy");
            }
        }

        /// <summary>
        /// Benefit value is an int, so any cents are lost before serialization.
        /// </summary>
        [XmlElement(ElementName = "vrBenef", Order = 4)]
        public int VrBenef { get; set; }

        [XmlElement(Order = 5)]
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
    /// Same layout as IniAltBeneficio without InfoPenMorte; the same duplicate Order 1 applies
    /// here.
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
        /// Get-only, so it is not serialized; the date format is day-first, as in IniAltBeneficio.
        /// </summary>
        [XmlElement(ElementName = "dtIniBenef", Order = 1)]
        public string DtIniBenefStr
        {
            get
            {
                return this.DtIniBenef.ToString("dd-MM-yyyy");
            }
        }

        [XmlElement(ElementName = "vrBenef", Order = 4)]
        public int VrBenef { get; set; }

    }
}

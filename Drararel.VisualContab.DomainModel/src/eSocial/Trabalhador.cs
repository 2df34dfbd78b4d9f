/*
 * Maps a worker's personal record to XML: identity and civil data, then nested birth, address,
 * immigrant, disability, dependent and contact elements in Order 1 to 13. Companion types cover
 * the immigrant block, addresses for residents in Brazil and abroad, and a temporary-work
 * extension justification.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    using ILawBeyond;

    [Serializable]
    public class Trabalhador
    {
        [XmlElement(ElementName = "cpfTrab", Order = 1)]
        public string CpfTrabalhador { get; set; }

        [XmlElement(ElementName = "nmTrab", Order = 2)]
        public string NomeTrabalhador { get; set; }

        [XmlElement(ElementName = "sexo", Order = 3)]
        public string Sexo { get; set; }

        /// <summary>
        /// A plain int, so racaCor is written even when never set, as 0.
        /// </summary>
        [XmlElement(ElementName = "racaCor", Order = 4)]
        public int RacaCor { get; set; }

        /// <summary>
        /// DefaultValue null lets XmlSerializer leave estCiv out while EstadoCivil has no value.
        /// </summary>
        [DefaultValue((string)null)]
        [XmlElement(ElementName = "estCiv", Order = 5)]
        public int? EstadoCivil { get; set; }

        [XmlElement(ElementName = "grauInstr", Order = 6)]
        public string GrauInstrucao { get; set; }

        [XmlElement(ElementName = "nmSoc", Order = 7)]
        public string NomeSocial { get; set; }

        /// <summary>
        /// The constructor does not create these nested objects, so each stays absent from the XML
        /// until assigned.
        /// </summary>
        [XmlElement(ElementName = "nascimento", Order = 8)]
        public Nascimento Nascimento { get; set; }

        [XmlElement(ElementName = "endereco", Order = 9)]
        public EnderecoTrabalhador Endereco { get; set; }

        [XmlElement(ElementName = "trabImig", Order = 10)]
        public TrabalhadorEstrangeiro TrabalhadorEstrangeiro { get; set; }

        [XmlElement(ElementName = "infoDeficiencia", Order = 11)]
        public InformacaoDeficiencia InformacaoDeficiencia { get; set; }

        /// <summary>
        /// Unwrapped list: each dependent becomes its own dependente element, with no container
        /// element.
        /// </summary>
        [XmlElement(ElementName = "dependente", Order = 12)]
        public List<Dependente> Dependente { get; set; }

        [XmlElement(ElementName = "contato", Order = 13)]
        public ContatoTrabalhador Contato { get; set; }

        public Trabalhador()
        {
            // Starts empty so callers can add dependents directly; an empty list writes no
            // dependente element.
            Dependente = new List<Dependente>();
        }
    }

    [Serializable]
    public class TrabalhadorEstrangeiro
    {
        /// <summary>
        /// Same null default as EstadoCivil, so tmpResid is dropped when TempoResidencia has no
        /// value.
        /// </summary>
        [DefaultValue((string)null)]
        [XmlElement("tmpResid")]
        public int? TempoResidencia { get; set; }
        
        /// <summary>
        /// Non-nullable, so condIng is always written, as 0 when unset.
        /// </summary>
        [XmlElement("condIng")]
        public int CondicaoIngresso { get; set; }
    }

    /// <summary>
    /// No Order values here, unlike the abroad address below, which numbers all seven of its
    /// elements.
    /// </summary>
    [Serializable]
    public class TrabalhadorResidenteBrasil
    {
        [XmlElement(ElementName = "tpLograd")]
        public string TipoLogradouro { get; set; }

        [XmlElement(ElementName = "dscLograd")]
        public string DescricaoLogradouro { get; set; }

        [XmlElement(ElementName = "nrLograd")]
        public string NumeroLogradouro { get; set; }

        [XmlElement(ElementName = "complemento")]
        public string Complemento { get; set; }

        [XmlElement(ElementName = "bairro")]
        public string Bairro { get; set; }

        /// <summary>
        /// Cep and codMunic are kept as text, so any leading zeros pass through unchanged.
        /// </summary>
        [XmlElement(ElementName = "cep")]
        public string Cep { get; set; }

        [XmlElement(ElementName = "codMunic")]
        public string CodigoMunicipio { get; set; }

        [XmlElement(ElementName = "uf")]
        public string Uf { get; set; }
    }

    [Serializable]
    public class TrabalhadorResidenteExterior
    {
        [XmlElement(ElementName = "paisResid", Order = 1)]
        public string PaisResid { get; set; }

        [XmlElement(ElementName = "dscLograd", Order = 2)]
        public string DscLograd { get; set; }

        [XmlElement(ElementName = "nrLograd", Order = 3)]
        public string NrLograd { get; set; }

        [XmlElement(ElementName = "complemento", Order = 4)]
        public string Complemento { get; set; }

        [XmlElement(ElementName = "bairro", Order = 5)]
        public string Bairro { get; set; }

        [XmlElement(ElementName = "nmCid", Order = 6)]
        public string NmCid { get; set; }

        [XmlElement(ElementName = "codPostal", Order = 7)]
        public string CodPostal { get; set; }
    }


    [Serializable]
    public class TrabTemp
    {
        /// <summary>
        /// Null leaves justProrr out.
        /// </summary>
        [XmlElement(ElementName = "justProrr", Order = 1)]
        public string JustProrr { get; set; }
    }
}

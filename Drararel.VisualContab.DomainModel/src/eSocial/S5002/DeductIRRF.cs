using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S5002
{
    /// <summary>
    /// Only the deduction amount per dependent is carried; each item must be listed separately by
    /// its container.
    /// </summary>
    [System.Serializable]
    public class InformacaoDependente
    {
        /// <summary>
        /// Always written, as 0 when unset, because double is not nullable.
        /// </summary>
        [XmlElement(ElementName = "vrDedDep", Order = 1)]
        public double VrDedDep { get; set; }
    }

    /// <summary>
    /// XmlRoot applies only when this class is serialized on its own; when it is nested, the
    /// containing property's element name is used.
    /// </summary>
    [XmlRoot(ElementName = "infoIrrf")]
    public class InformacaoIrrf
    {
        /// <summary>
        /// Informar o código da categoria do trabalhador, conforme a Tabela 01.
        /// </summary>
        /// <remarks>
        /// Para pagamento para Trabalhadores que prestam serviços sem vínculo de emprego e que promovem a variação patrimonial 
        /// , informar o código 721-Trabalhador que promoveu variação patrimonial , conforme Tabela no Quadro 02 – Tabelas 
        /// </remarks>
        [XmlElement(ElementName = "codCateg", Order = 1)]
        public int CodigoCategoria { get; set; }


        /// <summary>
        /// Informar o indicativo de residência do trabalhador. Este campo possui as opções B - Beneficiário residente no Brasil; e E - Beneficiário residente no exterior.
        /// </summary>
        [XmlElement(ElementName = "indResBr", Order = 2)]
        public string IndicativoResidenteBrasil { get; set; }


        /// <summary>
        /// Unwrapped list: one basesIrrf element per item, none for a null list.
        /// </summary>
        [XmlElement(ElementName = "basesIrrf", Order = 3)]
        public List<BasesIrrf> BasesIrrf { get; set; }
    }

    [System.Serializable]
    public class Irrf
    {
        /// <summary>
        /// Tipo de CR
        /// </summary>
        /// <remarks>
        /// Código de Receita (CR) que será utilizado para pagamento do imposto, de acordo com a Tabela 18	
        /// </remarks>
        [XmlElement(ElementName = "tpCR", Order = 1)]
        public int TpCR { get; set; }

        /// <summary>
        /// Valora do imposto: Valor do Imposto de Renda Retido na Fonte
        /// </summary>
        [XmlElement(ElementName = "vrIrrfDesc", Order = 2)]
        public double VrIrrfDesc { get; set; }
    }
}

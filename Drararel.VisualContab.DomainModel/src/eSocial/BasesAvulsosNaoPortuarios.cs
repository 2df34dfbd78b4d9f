using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Esse grupo é destinado a informação dos brutos das remunerações bases de incidência de contribuição previdenciária e de FGTS de cada trabalhador (avulso não portuário).
    /// </summary>
    [Serializable]
    public class BasesAvulsosNaoPortuarios
    {
        /// <summary>
        /// Valor da base de cálculo da contribuição previdenciária informada no campo vlrBcCp00 em eventos de remuneração no período de apuração.
        /// </summary>
        [XmlElement(ElementName = "vrBcCp00", Order = 1)]
        public double VrBcCp00 { get; set; }

        /// <summary>
        /// Valor da base de cálculo da contribuição adicional de 15% informada no campo vlrBcCp15 em eventos de remuneração no período de apuração.
        /// </summary>
        [XmlElement(ElementName = "vrBcCp15", Order = 2)]
        public double VrBcCp15 { get; set; }

        /// <summary>
        /// Valor da base de cálculo da contribuição adicional de 20% informada no campo vlrBcCp20 em eventos de remuneração no período de apuração.
        /// </summary>
        [XmlElement(ElementName = "vrBcCp20", Order = 3)]
        public double VrBcCp20 { get; set; }

        /// <summary>
        /// Valor da base de cálculo da contribuição adicional de 25% informada no campo vlrBcCp25 em eventos de remuneração no período de apuração.
        /// </summary>
        [XmlElement(ElementName = "vrBcCp25", Order = 4)]
        public double VrBcCp25 { get; set; }

        /// <summary>
        /// Valor da base de cálculo da contribuição previdenciária de 13º salário informada no campo vlrBcCp13 em eventos de remuneração no período de apuração.
        /// </summary>
        [XmlElement(ElementName = "vrBcCp13", Order = 5)]
        public double VrBcCp13 { get; set; }

        /// <summary>
        /// Valor da base de cálculo do FGTS informada no campo vlrBcFgts em eventos de remuneração no período de apuração.
        /// </summary>
        [XmlElement(ElementName = "vrBcFgts", Order = 6)]
        public double VrBcFgts { get; set; }

        /// <summary>
        /// Valor do desconto da contribuição previdenciária informado no campo vlrDescCP em eventos de remuneração no período de apuração.
        /// </summary>
        [XmlElement(ElementName = "vrDescCP", Order = 7)]
        public double VrDescCP { get; set; }
    }
}

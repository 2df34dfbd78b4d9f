/*
 * Call-up details inside infoConvInterm: a code, three dates and nested jornada and localTrab
 * elements. XmlIgnore keeps each DateTime out of the XML, and a string twin writes it as
 * yyyy-MM-dd, so 5 March 2024 goes out as "2024-03-05".
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2260
{
    [Serializable]
    public class InformacaoConvocacaoIntermitente
    {
        [XmlElement(ElementName = "codConv", Order = 1)]
        public string CodigoConvocacao { get; set; }

        [XmlIgnore]
        public DateTime DataInicio { get; set; }

        /// <summary>
        /// The empty setter only lets XmlSerializer treat the property as read/write, which it
        /// needs before it will write it. Any value read back from XML is dropped, and an unset
        /// DataInicio is written as 0001-01-01.
        /// </summary>
        [XmlElement(ElementName = "dtInicio", Order = 2)]
        public string DataInicioStr { get => DataInicio.ToString("yyyy-MM-dd"); set { } }

        [XmlIgnore]
        public DateTime DataFim { get; set; }

        [XmlElement(ElementName = "dtFim", Order = 3)]
        public string DataFimStr { get => DataFim.ToString("yyyy-MM-dd"); set { } }

        [XmlIgnore]
        public DateTime DataPrevistaPagamento { get; set; }

        [XmlElement(ElementName = "dtPrevPgto", Order = 4)]
        public string DataPrevistaPagamentoStr { get => DataPrevistaPagamento.ToString("yyyy-MM-dd"); set { } }

        [XmlElement(ElementName = "jornada", Order = 5)]
        public JornadaConvocacaoIntermitente JornadaConvocacaoIntermitente { get; set; }

        [XmlElement(ElementName = "localTrab", Order = 6)]
        public LocalTrabalhoConvocacaoIntermitente LocalTrabalhoConvocacaoIntermitente { get; set; }
    }
}

/*
 * One exempt-income entry with a type, a value, a description and an optional report date. Typed
 * values are ignored by the serializer and written through string properties.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Drararel.VisualContab.Domain.Reinf
{
    public class RendimentoIsento
    {
        [XmlElement(ElementName = "tpIsencao")]
        public int Tipo { get; set; }

        [XmlIgnore]
        public double Valor { get; set; }

        [XmlElement(ElementName = "vlrIsento")]
        public string ValorStr
        {
            // Formats with two decimals using the current culture's separator. For example, 1500
            // becomes 1500.00.
            get { return string.Format("{0:0.00}", Valor); }
            set { }
        }

        /// <summary>
        /// Descrição do rendimento isento.
        /// </summary>
        [XmlElement(ElementName = "descRendimento")]
        public string Descricao { get; set; }

        [XmlIgnore]
        public DateTime? DataLaudo { get; set; }

        /// <summary>
        /// Data de emissão do laudo que comprove a moléstia (formato AAAA-MM-DD)
        /// </summary>
        [XmlElement(ElementName = "dtLaudo")]
        [DefaultValue(null)]
        public string? DataLaudoStr
        {
            get
            {
                // With no date the getter returns null, so dtLaudo is omitted. Otherwise a date
                // becomes, for example, 2024-03-05.
                if (!DataLaudo.HasValue)
                    return null;
                else
                    return DataLaudo.Value.ToString("yyyy-MM-dd"); ;
            }
            set { }
        } 
    }
}

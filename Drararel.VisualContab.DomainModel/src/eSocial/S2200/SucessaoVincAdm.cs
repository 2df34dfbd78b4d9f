using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using System;
using System.Text.Json.Serialization;
using System.Xml.Serialization;


namespace Drararel.VisualContab.DomainModel.eSocial.S2200
{
    /// <summary>
    /// Previous employer's details for a succession of employment bonds, written under sucessaoVinc
    /// in the S-2200 admission event.
    /// </summary>
    [Serializable]
    public class SucessaoVincAdm
    {
        /// <summary>
        /// [tpInsc] Tipo de inscrição do empregador
        /// </summary>
        [XmlElement(ElementName = "tpInsc", Order = 1)]
        public int TipoInscricaoAnterior { get; set; }

        /// <summary>
        /// [nrInsc] Número de inscrição do empregador
        /// </summary>
        [XmlElement(ElementName = "nrInsc", Order = 2)]
        public string CnpjEmpregadorAnterior { get; set; }

        /// <summary>
        /// [matricAnt]Matrícula atribuída ao trabalhador pelo empregador anterior
        /// </summary>
        [XmlElement(ElementName = "matricAnt", Order = 3)]
        public string MatriculaAnterior { get; set; }

        /// <summary>
        /// Kept out of the XML; the element is produced by DataTransferenciaStr so the date always
        /// goes out as yyyy-MM-dd.
        /// </summary>
        [XmlIgnore]
        public DateTime DataTransferencia { get; set; }

        /// <summary>
        /// [dtTransf] Data da transferência de um empregador público para o outro, com mudança de regime
        /// </summary>
        [XmlElement(ElementName = "dtTransf", Order = 4)]
        public string DataTransferenciaStr
        {
            // An unset DateTime still serializes, as 0001-01-01, because the property is a
            // non-nullable value.
            get { return this.DataTransferencia.ToString("yyyy-MM-dd"); }
            // The empty setter exists only because XmlSerializer needs a public setter to include
            // the property; values read back from XML are dropped.
            set { }
        }

        /// <summary>
        /// Carries no DefaultValue, so a null value simply omits the element while an empty string
        /// still writes it.
        /// </summary>
        [XmlElement(ElementName = "observacao", Order = 5)]
        public string Observacao { get; set; }

        /// <summary>
        /// The constructor preselects employer registration type 1; callers override it only when
        /// the previous employer uses another type.
        /// </summary>
        public SucessaoVincAdm()
        {
            this.TipoInscricaoAnterior = 1;
        }
    }
}

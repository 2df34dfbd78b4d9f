/*
 * Declares parts of the evtComProd event. TipoComercializacao describes one commercialization
 * entry: an indCom code, a gross amount written as two-decimal text, and an optional infoProc
 * block. Xml_R2050 is the root and pre-creates the event.
 */
using System;
using System.Xml.Serialization;
using Drararel.Framework.Core.Enumerador;
using Drararel.VisualContab.DomainModel.Reinf.R1000;
using Drararel.VisualContab.DomainModel.Reinf.R1070;
using Drararel.VisualContab.DomainModel.Reinf.R2010;
using Drararel.VisualContab.DomainModel.Reinf.R2020;
using Drararel.VisualContab.DomainModel.Reinf.R2030;
using Drararel.VisualContab.DomainModel.Reinf.R2040;
using static Drararel.Framework.Core.Enumerador.Enumeradores;

namespace Drararel.VisualContab.DomainModel.Reinf.R2050
{
    [Serializable]
    public class TipoComercializacao
    {
        /// <summary>
        /// A plain int, written as 0 when unset.
        /// </summary>
        [XmlElement(ElementName = "indCom", Order = 1)]
        public int IndicativoComercializacao { get; set; }
        [XmlIgnore]
        public double VrTotalComercializacao { get; set; }
        /// <summary>
        /// The positional argument is the element name, the same as ElementName elsewhere. For
        /// example, 1000 becomes "1000.00".
        /// </summary>
        [XmlElement("vlrRecBruta", Order = 2)]
        public string VrTotalComercializacaoStr { get { return String.Format("{0:0.00}", VrTotalComercializacao); } set { } }
        /// <summary>
        /// Null by default and then left out of the XML.
        /// </summary>
        [XmlElement(ElementName = "infoProc", Order = 3)]
        public InformacoesProcessos InformacoesProcessos { get; set; }
    }

    [Serializable]
    [XmlRoot(ElementName = "Reinf", Namespace = "http://www.reinf.esocial.gov.br/schemas/evtInfoProdRural/v2_01_02")]
    public class Xml_R2050
    {
        public Xml_R2050()
        {
            // Pre-creates the event so callers can fill it right after building the root.
            EventoComercializacaoProducao = new EventoComercializacaoProducao();
        }
        [XmlElement(ElementName = "evtComProd")]
        public EventoComercializacaoProducao EventoComercializacaoProducao { get; set; }
    }
}

/*
 * Groups one worker category's incidence data for XML: matricula, codCateg and indSimples, then a
 * single infoBaseCS and a single calcTerc element. Each of the last two is omitted when its
 * property is null.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    public class InformacaoCategoriaIncidencia
    {
        /// <summary>
        /// Matrícula do trabalhador.
        /// </summary>
        [XmlElement(ElementName = "matricula", Order = 1)]
        public string Matricula { get; set; }

        [XmlElement(ElementName = "codCateg", Order = 2)]
        public int CodigoCategoria { get; set; }

        /// <summary>
        /// Indicador de optante pelo Simples Nacional.
        /// </summary>
        [XmlElement(ElementName = "indSimples", Order = 3)]
        public int IndicativoSimples { get; set; }

        /// <summary>
        /// This is a single object rather than a list, so at most one infoBaseCS element is written
        /// per category.
        /// </summary>
        [XmlElement(ElementName = "infoBaseCS", Order = 4)]
        public InformacaoBaseContribuicaoSocial InformacaoBaseContribuicaoSocial { get; set; }

        [XmlElement(ElementName = "calcTerc", Order = 5)]
        public CalculoTerceiros CalculoTerceiros { get; set; }
    }
}

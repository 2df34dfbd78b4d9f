/*
 * Body of the evtRetPJ event, carried under Xml_R4020. It holds the id attribute, the rectifiable
 * event identification, the contributor and the legal-entity establishment.
 */
using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.Reinf;
using System.Xml.Serialization;

namespace Drararel.VisualContab.Domain.Reinf.R4020
{
    public class EventoRetencaoPJ
    {
        /// <summary>
        /// Grupamento de informações do evento-base
        /// </summary>
        [XmlAttribute(AttributeName = "id")]
        public string Id { get; set; }

        [XmlElement(ElementName = "ideEvento")]
        public IdentificacaoEventoRetificavel IdentificacaoEvento { get; set; }

        /// <summary>
        /// Informações da empresa
        /// </summary>
        [XmlElement(ElementName = "ideContri")]
        public IdentificacaoEmpregador IdentificacaoContribuinte { get; set; }

        /// <summary> 
        /// Informações sobre o estabelecimento
        /// </summary>
        [XmlElement(ElementName = "ideEstab")]
        public IdentificacaoEstabelecimentoPJ IdentificacaoEstabelecimento { get; set; }

        /// <summary>
        /// Only the contributor is created here. IdentificacaoEvento and
        /// IdentificacaoEstabelecimento stay null until the caller assigns them, and a null element
        /// is left out of the serialized XML.
        /// </summary>
        public EventoRetencaoPJ()
        {
            IdentificacaoContribuinte = new IdentificacaoEmpregador();
        }
    }
}

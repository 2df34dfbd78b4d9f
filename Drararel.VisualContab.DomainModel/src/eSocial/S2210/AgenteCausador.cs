/*
 * One causing-agent code, codAgntCausador; ComunicacaoAcidenteTrabalho lists any number of these.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2210
{
    [Serializable()]
    public class AgenteCausador
    {
        [XmlElement(ElementName = "codAgntCausador", Order = 1)]
        public int CodigoAgenteCausador { get; set; }
    }

}

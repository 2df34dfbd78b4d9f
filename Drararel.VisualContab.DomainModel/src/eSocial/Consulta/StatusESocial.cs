/*
 * Status block of eSocial replies: response code, description and occurrences. The constructor's
 * empty list keeps Ocorrencias non-null when the reply lists none.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.Consulta
{
    public class StatusESocial
    {
        [XmlElement("cdResposta")]
        public int Codigo { get; set; }
        [XmlElement("descResposta")]
        public string Descricao { get; set; }
        [XmlArray("ocorrencias")]
        [XmlArrayItem("ocorrencia")]
        public List<Ocorrencia> Ocorrencias { get; set; }

        public StatusESocial()
        {
            Ocorrencias = new List<Ocorrencia>();
        }
    }
}

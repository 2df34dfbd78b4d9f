/*
 * Holds the processing block of one event's result: response code and text, application version,
 * processing timestamp, and the occurrences read from ocorrencias/ocorrencia.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.Consulta
{
    public class DadosProcessamento
    {
        [XmlElement("cdResposta")]
        public int Codigo { get; set; }
        [XmlElement("descResposta")]
        public string Resposta { get; set; }
        [XmlElement("versaoAppProcessamento")]
        public string VersaoAplicativo { get; set; }
        [XmlElement("dhProcessamento")]
        public DateTime DataHoraProcessamento { get; set; }
        [XmlArray("ocorrencias")]
        [XmlArrayItem("ocorrencia")]
        public List<Ocorrencia> Ocorrencias { get; set; }

        /// <summary>
        /// Because the list starts empty, a reply without ocorrencias leaves Ocorrencias empty
        /// rather than null.
        /// </summary>
        public DadosProcessamento()
        {
            Ocorrencias = new List<Ocorrencia>();
        }
    }
}

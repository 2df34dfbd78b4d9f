using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using System;
using System.Text.Json.Serialization;
using System.Xml;
using System.Xml.Serialization;


namespace Drararel.VisualContab.DomainModel.eSocial.S2190
{
    /// <summary>
    /// S-2190 – Registro Preliminar de Trabalhador.
    /// Finalidade: Evento de preenchimento obrigatório e utilizado somente por empregadores que ainda não dispõem de equipamentos
    /// ou acesso necessários para realizar a comunicação de admissão no evento S-2200. Referências Normativas: Arts. 29, 40 e 41 do
    /// Decreto 3.048/99; Arts. 3º, inciso II, 4º e 5º da IN SRP/MPS nº 02/08.
    /// Evento: Registro Preliminar de Trabalhador (S-2190)
    /// </summary>
    
    [Serializable]
    [XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtAdmPrelim/v_S_01_03_00")]
    public class Xml_S2190
    {
        /// <summary>
        /// Sole child element of the S-2190 root.
        /// </summary>
        [XmlElement(ElementName = "evtAdmPrelim")]
        public EventoAdmissaoPreliminar EventoAdmissaoPreliminar { get; set; }

        /// <summary>
        /// The event is created up front; its nested blocks and Id remain null until set.
        /// </summary>
        public Xml_S2190()
        {
            EventoAdmissaoPreliminar = new EventoAdmissaoPreliminar();
        }
    }
}

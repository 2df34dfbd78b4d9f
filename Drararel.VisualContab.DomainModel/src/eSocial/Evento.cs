/*
 * One batch event: an Id attribute plus an arbitrary XML element carried as-is.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    public class Evento
    {
        public Evento(string id)
        {
            Id = id;
        }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create instances.
        /// </summary>
        public Evento()
        {
            
        }

        [XmlAttribute(AttributeName="Id")]
        public string Id { get; set; }

        [XmlElement(ElementName="elemento")]
        public System.Xml.Linq.XElement Elemento { get; set; }
    }
}

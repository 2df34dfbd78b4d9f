using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Activity description, written only when it differs from the job description.
    /// </summary>
    [Serializable]
    public class InfoAtiv
    {
        /// <summary>
        /// Descrição da atividade do trabalhador no ambiente, se diferente das constantes no campo jobDescri do cadastro de cargos.
        /// </summary>
        [XmlElement(ElementName = "dscAtivDes", Order = 1)]
        public string DscAtivDes { get; set; }
    }
}

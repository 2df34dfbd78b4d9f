using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// CodSusp is an int, always written, 0 when unset.
    /// </summary>
    [Serializable]
    public class ProcJudTrabBases
    {
        /// <summary>
        /// Número do processo judicial que originou a suspensão. Conforme padrão aprovado pelo Conselho Nacional de Justiça e divulgado no endereço eletrônico www.cnj.jus.br.
        /// </summary>
        [XmlElement(ElementName = "nrProcJud", Order = 1)]
        public string NrProcJud { get; set; }

        /// <summary>
        /// Código do indicativo de suspensão fornecido e validado pelo DATAPREV no momento do cadastramento no CNIS.
        /// </summary>
        [XmlElement(ElementName = "codSusp", Order = 2)]
        public int CodSusp { get; set; }
    }
}

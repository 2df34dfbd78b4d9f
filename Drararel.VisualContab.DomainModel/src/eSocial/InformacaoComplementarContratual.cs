using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// The nullable integers are written through string wrappers so that an absent value can be
    /// omitted.
    /// </summary>
    [Serializable]
    public class InformacaoComplementarContratual
    {
        /// <summary>
        /// Código de Ocupação (CBO) regulamentado pela Portaria MTE 397/2002 ou suas regulamentações posteriores.<br/>
        /// Expressão Regular: [0-9][0-9][0-9][0-9][0-9][0-9]|0{6}
        /// </summary>
        [XmlElement(ElementName = "codCBO", Order = 1)]
        public string CodCBO { get; set; }

        /// <summary>
        /// Natureza da Atividade
        /// </summary>
        [XmlIgnore]
        public Nullable<int> NatAtividade { get; set; }
        /// <summary>
        /// A null NatAtividade returns null, and with DefaultValue(null) natAtividade is then left
        /// out.
        /// </summary>
        [XmlElement(ElementName = "natAtividade", Order = 2)]
        [DefaultValue(null)]
        public string NatAtividadeStr
        {
            get { return NatAtividade == null ? null : NatAtividade.Value.ToString(); }
            set { }
        }

        /// <summary>
        /// Quantidade de Dias de Trabalho.
        /// </summary>
        [XmlIgnore]
        public Nullable<int> QtdDiasTrab { get; set; }
        /// <summary>
        /// Same pattern: qtdDiasTrab appears only when QtdDiasTrab has a value, including 0.
        /// </summary>
        [XmlElement(ElementName = "qtdDiasTrab", Order = 3)]
        [DefaultValue(null)]
        public string QtdDiasTrabStr
        {
            get { return QtdDiasTrab == null ? null : QtdDiasTrab.Value.ToString(); }
            set { }
        }

    }
}

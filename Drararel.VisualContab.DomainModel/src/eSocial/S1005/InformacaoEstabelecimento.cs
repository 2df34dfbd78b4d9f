using Drararel.Framework.Core.Enumerador;
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1005
{
    /// <summary>
    /// infoEstab: exactly one of inclusao, alteracao or exclusao, chosen by the action.
    /// </summary>
    [Serializable]
    public class InformacaoEstabelecimento
    {
        [XmlElement(ElementName = "inclusao")]
        public EstabelecimentoInclusao Inclusao;

        [XmlElement(ElementName = "alteracao")]
        public EstabelecimentoAlteracao Alteracao;

        [XmlElement(ElementName = "exclusao")]
        public EstabelecimentoExclusao Exclusao;

        public InformacaoEstabelecimento() { }

        /// <summary>
        /// Creates the block that matches the action; any other value leaves all three null.
        /// </summary>
        public InformacaoEstabelecimento(Enumeradores.TipoInformacao tipo)
        {
            switch (tipo)
            {
                case Enumeradores.TipoInformacao.Inclusao:
                    Inclusao = new EstabelecimentoInclusao();
                    break;
                case Enumeradores.TipoInformacao.Alteracao:
                    Alteracao = new EstabelecimentoAlteracao();
                    break;
                case Enumeradores.TipoInformacao.Exclusao:
                    Exclusao = new EstabelecimentoExclusao();
                    break;
            }
        }
    }

    /// <summary>
    /// exclusao holds only the establishment identification.
    /// </summary>
    [Serializable]
    public class EstabelecimentoExclusao
    {
        [XmlElement(ElementName = "ideEstab", Order = 1)]
        public IdentificacaoEstabelecimento IdeEstab { get; set; }
    }

    [Serializable]
    public class EstabelecimentoInclusao : EstabelecimentoExclusao
    {
        [XmlElement(ElementName = "dadosEstab", Order = 2)]
        public DadosEstabelecimento DadosEstab { get; set; }
    }

    /// <summary>
    /// novaValidade (Order 3) follows the inherited ideEstab and dadosEstab.
    /// </summary>
    [Serializable]
    public class EstabelecimentoAlteracao : EstabelecimentoInclusao
    {
        [XmlElement(ElementName = "novaValidade", Order = 3)]
        public IdentificacaoPeriodo NovaValidade { get; set; }
    }
}

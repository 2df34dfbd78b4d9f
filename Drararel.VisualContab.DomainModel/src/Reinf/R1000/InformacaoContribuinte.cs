/*
 * Holds the contributor information block. The typed constructor fills exactly one of inclusao,
 * alteracao or exclusao, matching the requested operation, and the null fields are not written to
 * the XML. Inclusion and change share the period and infoCadastro through
 * InformacaoContribuinteBaseIncAlt. A change adds novaValidade, and exclusion carries only the
 * period.
 */
using Drararel.Framework.Core.Enumerador;
using Drararel.VisualContab.DomainModel.eSocial;
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R1000
{
    [Serializable]
    public class InformacaoContribuinte
    {
        [XmlElement(ElementName = "inclusao")]
        public InformacaoContribuinteBaseIncAlt Inclusao;

        [XmlElement(ElementName = "alteracao")]
        public InformacaoContribuinteAlteracao Alteracao;

        [XmlElement(ElementName = "exclusao")]
        public InformacaoContribuinteBase Exclusao;

        public InformacaoContribuinte() { }

        /// <summary>
        /// A value not handled below leaves all three fields null. The object created only has an
        /// empty shell: its IdentificacaoPeriodo and InformacaoCadastro still need to be set.
        /// </summary>
        public InformacaoContribuinte(Enumeradores.TipoInformacao Tipo)
        {
            switch (Tipo)
            {
                // Manutencao produces the alteracao element.
                case Enumeradores.TipoInformacao.Manutencao:
                    this.Alteracao = new InformacaoContribuinteAlteracao();
                    break;
                case Enumeradores.TipoInformacao.Exclusao:
                    this.Exclusao = new InformacaoContribuinteBase();
                    break;
                case Enumeradores.TipoInformacao.Inclusao:
                    this.Inclusao = new InformacaoContribuinteBaseIncAlt();
                    break;

            }
        }
    }

    public class InformacaoContribuinteAlteracao : InformacaoContribuinteBaseIncAlt
    {
        /// <summary>
        /// Order 3 places novaValidade after the inherited idePeriodo (1) and infoCadastro (2).
        /// </summary>
        [XmlElement(ElementName = "novaValidade", Order = 3)]
        public IdentificacaoPeriodo NovaValidade { get; set; }
    }

    [Serializable]
    public class InformacaoContribuinteBase
    {
        [XmlElement(ElementName = "idePeriodo", Order = 1)]
        public IdentificacaoPeriodo IdentificacaoPeriodo { get; set; }
    }

    public class InformacaoContribuinteBaseIncAlt : InformacaoContribuinteBase
    {
        [XmlElement(ElementName = "infoCadastro", Order = 2)]
        public InformacaoCadastro InformacaoCadastro { get; set; }
    }
}

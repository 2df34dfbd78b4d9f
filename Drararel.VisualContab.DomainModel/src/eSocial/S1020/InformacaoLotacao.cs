using Drararel.Framework.Core.Enumerador;
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1020
{
    /// <summary>
    /// infoLotacao: exactly one of inclusao, alteracao or exclusao, chosen by the action.
    /// </summary>
    [Serializable]
    public class InformacaoLotacao
    {
        [XmlElement(ElementName = "inclusao")]
        public LotacaoInclusao Inclusao;

        [XmlElement(ElementName = "alteracao")]
        public LotacaoAlteracao Alteracao;

        [XmlElement(ElementName = "exclusao")]
        public LotacaoExclusao Exclusao;

        public InformacaoLotacao() { }

        /// <summary>
        /// Creates the block that matches the action; any other value leaves all three null.
        /// </summary>
        public InformacaoLotacao(Enumeradores.TipoInformacao tipo)
        {
            switch (tipo)
            {
                case Enumeradores.TipoInformacao.Inclusao:
                    Inclusao = new LotacaoInclusao();
                    break;
                case Enumeradores.TipoInformacao.Alteracao:
                    Alteracao = new LotacaoAlteracao();
                    break;
                case Enumeradores.TipoInformacao.Exclusao:
                    Exclusao = new LotacaoExclusao();
                    break;
            }
        }
    }

    /// <summary>
    /// exclusao holds only the workplace identification.
    /// </summary>
    [Serializable]
    public class LotacaoExclusao
    {
        [XmlElement(ElementName = "ideLotacao", Order = 1)]
        public IdentificacaoLotacao IdentificacaoLotacao { get; set; }
    }

    [Serializable]
    public class LotacaoInclusao : LotacaoExclusao
    {
        [XmlElement(ElementName = "dadosLotacao", Order = 2)]
        public DadosLotacao DadosLotacao { get; set; }
    }

    /// <summary>
    /// novaValidade (Order 3) follows the inherited ideLotacao and dadosLotacao.
    /// </summary>
    [Serializable]
    public class LotacaoAlteracao : LotacaoInclusao
    {
        [XmlElement(ElementName = "novaValidade", Order = 3)]
        public IdentificacaoPeriodo NovaValidade { get; set; }
    }

    /// <summary>
    /// dadosLotacao: workplace type, its inscription (left out when null), FPAS and the
    /// partial-company group of type 02.
    /// </summary>
    [Serializable]
    public class DadosLotacao
    {
        [XmlElement(ElementName = "tpLotacao", Order = 1)]
        public string TipoLotacao { get; set; }

        [XmlElement(ElementName = "tpInsc", Order = 2)]
        public string TipoInscricao { get; set; }

        [XmlElement(ElementName = "nrInsc", Order = 3)]
        public string NumeroInscricao { get; set; }

        [XmlElement(ElementName = "fpasLotacao", Order = 4)]
        public FpasLotacao FpasLotacao { get; set; }

        [XmlElement(ElementName = "infoEmprParcial", Order = 5)]
        public InformacaoEmpresaParcial InformacaoEmpresaParcial { get; set; }
    }

    /// <summary>
    /// fpasLotacao: FPAS code and the third-party entities code.
    /// </summary>
    [Serializable]
    public class FpasLotacao
    {
        [XmlElement(ElementName = "fpas", Order = 1)]
        public int Fpas { get; set; }

        [XmlElement(ElementName = "codTercs", Order = 2)]
        public string CodTercs { get; set; }
    }
}

using Drararel.Framework.Core.Enumerador;
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1010
{
    /// <summary>
    /// infoRubrica: exactly one of inclusao, alteracao or exclusao, chosen by the action.
    /// </summary>
    [Serializable]
    public class InformacaoRubrica
    {
        [XmlElement(ElementName = "inclusao")]
        public RubricaInclusao Inclusao;

        [XmlElement(ElementName = "alteracao")]
        public RubricaAlteracao Alteracao;

        [XmlElement(ElementName = "exclusao")]
        public RubricaExclusao Exclusao;

        public InformacaoRubrica() { }

        /// <summary>
        /// Creates the block that matches the action; any other value leaves all three null.
        /// </summary>
        public InformacaoRubrica(Enumeradores.TipoInformacao tipo)
        {
            switch (tipo)
            {
                case Enumeradores.TipoInformacao.Inclusao:
                    Inclusao = new RubricaInclusao();
                    break;
                case Enumeradores.TipoInformacao.Alteracao:
                    Alteracao = new RubricaAlteracao();
                    break;
                case Enumeradores.TipoInformacao.Exclusao:
                    Exclusao = new RubricaExclusao();
                    break;
            }
        }
    }

    /// <summary>
    /// exclusao holds only the pay item identification.
    /// </summary>
    [Serializable]
    public class RubricaExclusao
    {
        [XmlElement(ElementName = "ideRubrica", Order = 1)]
        public IdentificacaoRubrica IdentificacaoRubrica { get; set; }
    }

    [Serializable]
    public class RubricaInclusao : RubricaExclusao
    {
        [XmlElement(ElementName = "dadosRubrica", Order = 2)]
        public DadosRubrica DadosRubrica { get; set; }
    }

    /// <summary>
    /// novaValidade (Order 3) follows the inherited ideRubrica and dadosRubrica.
    /// </summary>
    [Serializable]
    public class RubricaAlteracao : RubricaInclusao
    {
        [XmlElement(ElementName = "novaValidade", Order = 3)]
        public IdentificacaoPeriodo NovaValidade { get; set; }
    }

    /// <summary>
    /// ideRubrica: the pay item code, its table and the month its data starts to apply.
    /// </summary>
    [Serializable]
    public class IdentificacaoRubrica
    {
        [XmlElement(ElementName = "codRubr", Order = 1)]
        public string CodigoRubrica { get; set; }

        [XmlElement(ElementName = "ideTabRubr", Order = 2)]
        public string IdentificacaoTabelaRubrica { get; set; }

        [XmlIgnore]
        public DateTime? InicioValidade { get; set; }

        /// <summary>
        /// Written as year and month (AAAA-MM); null leaves iniValid out.
        /// </summary>
        [XmlElement(ElementName = "iniValid", Order = 3)]
        public string InicioValidadeStr
        {
            get { return InicioValidade == null ? null : InicioValidade.Value.ToString("yyyy-MM"); }
            set { }
        }
    }

    /// <summary>
    /// dadosRubrica: description, nature, type and the incidence codes of the pay item. A null
    /// codIncPisPasep is left out.
    /// </summary>
    [Serializable]
    public class DadosRubrica
    {
        [XmlElement(ElementName = "dscRubr", Order = 1)]
        public string DscRubr { get; set; }

        [XmlElement(ElementName = "natRubr", Order = 2)]
        public int NatRubr { get; set; }

        [XmlElement(ElementName = "tpRubr", Order = 3)]
        public int TpRubr { get; set; }

        [XmlElement(ElementName = "codIncCP", Order = 4)]
        public string CodIncCP { get; set; }

        [XmlElement(ElementName = "codIncIRRF", Order = 5)]
        public int CodIncIRRF { get; set; }

        [XmlElement(ElementName = "codIncFGTS", Order = 6)]
        public string CodIncFGTS { get; set; }

        [XmlElement(ElementName = "codIncPisPasep", Order = 7)]
        public string CodIncPisPasep { get; set; }
    }
}

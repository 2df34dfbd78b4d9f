using System.Xml.Serialization;
using System;

namespace Drararel.VisualContab.DomainModel.eSocial.S2240
{
    /// <summary>
    /// Exposure group. The constructor taking Tipo creates only the start, change or end subgroup.
    /// </summary>
    [Serializable]
    public class InfoExpRisco
    {
        #region Atributos

        /// <Agrupamento de informações de início da exposição>
        [XmlElement(ElementName = "iniExpRisco", Order = 1)]
        public InicioExposicaoRisco IniExpRisco { get; set; }
        /// <Agrupamento de informações de alteração da exposição>
        [XmlElement(ElementName = "altExpRisco", Order = 2)]
        public AlteracaoExposicaoRisco AltExpRisco { get; set; }
        /// <Agrupamento de informações de fim da exposição>
        [XmlElement(ElementName = "fimExpRisco", Order = 3)]
        public FimExpRisco FimExpRisco { get; set; }
        /// <Identificação de pessoa responsável pelos registros ambientais, preenchimento obrigatório quando existirem agrupamento de informações de início>
        [XmlElement(ElementName = "respReg", Order = 4)]
        public RespReg respReg { get; set; }
        /// <Agrupamento de informações de observação, caso Necessário>
        [XmlElement(ElementName = "obs", Order = 5)]
        public ObservacaoExposicaoRisco ObservacaoExposicaoRisco { get; set; }

        #endregion Atributos

        #region Constructores

        /// <Construtor padrão>
        public InfoExpRisco() { }

        /// <Construtor do trabalhador em exposição a fatores de riscos>
        public InfoExpRisco(int Tipo)
        {
            // Tipo 1 creates the start group, 2 the change group and 3 the end group. Any other
            // value creates none of them, and respReg and obs are never created here.
            if (Tipo == 1)
                IniExpRisco = new InicioExposicaoRisco();
            else if (Tipo == 2)
                AltExpRisco = new AlteracaoExposicaoRisco();
            else if (Tipo == 3)
                FimExpRisco = new FimExpRisco();
        }

        #endregion Constructores
    }
}

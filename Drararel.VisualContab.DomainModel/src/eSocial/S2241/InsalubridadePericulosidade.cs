using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2241
{
    /// <summary>
    /// Holds the hazard-pay block, with the same start, change and end pattern as the
    /// special-retirement block.
    /// </summary>
    [Serializable]
    public class InsalubridadePericulosidade
    {        
        #region Atributos

        /// <Informações referentes a primeira vez da informação que o trabalhador esta exposto a insalubridade e/ou periculosidade>
        [XmlElement(ElementName = "iniInsalPeric", Order = 1)]
        public DataInicioInformacaoAmbiente iniInsalPeric { get; set; }

        /// <Informações referentes a alteração da informação que o trabalhador esta exposto a insalubridade e/ou periculosidade>
        [XmlElement(ElementName = "altInsalPeric", Order = 2)]
        public AlteracaoExposicaoRisco altInsalPeric { get; set; }

        /// <Informações do evento de não esta exposto a insalubridade/perculosidade exposto agentes nocivos>
        [XmlElement(ElementName = "fimInsalPeric", Order = 3)]
        public FimInsApo fimInsalPeric { get; set; }

        #endregion Atributos

        #region Constructores

        /// <Construtor padrão>
        public InsalubridadePericulosidade() { }
        /// <Construtor do evento de insalubridade e/ou periculosidade>
        public InsalubridadePericulosidade(int Tipo)
        {
            // Tipo 1, 2 or 3 creates the start, change or end group. Any other value writes an
            // empty insalPeric element.
            if (Tipo == 1)
                iniInsalPeric = new DataInicioInformacaoAmbiente();
            else if (Tipo == 2)
                altInsalPeric = new AlteracaoExposicaoRisco();
            else if (Tipo == 3)
                fimInsalPeric = new FimInsApo();
        }

        #endregion Constructores
    }
}

using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Risk factor with its measurement. All three values are free text written as given.
    /// </summary>
    [Serializable]
    public class FatRisco
    {
        /// <summary>
        /// Código do fator de risco ( 1 ocorrência )
        /// Preenchimento: código válid na tabela 23.
        /// Validação: Para S-2240, Deve ser um código de risco existente na S-3000 e ativo ou não:
        /// /eSocial/evtExpRisco/infoExpRisco/infoAmbiente/infoAtivDesemp/fatRisco/codFatRis igual a /eSocial/evtMonit/infoMonit/infoAmbiente/infoAtivDesemp/fatRisco/codFatRis registrado no ambiente na chave /eSocial/evtExpRisco/ideEmpregador/nrInsc/ideEstabLot/matricula/(codCateg|cpfTrab).
        /// </summary>
        [XmlElement(ElementName = "codFatRis", Order = 1)]
        public string CodFatRis { get; set; }

        /// <summary>
        /// Intensidade, concentração ou exposição ao fator de risco ( 1 ocorrência )
        /// Preenchimento:
        ///  as informações que comporão este campo serão inerentes ao risco em questão e são definidas pelo médico coordenador do PCMSO.
        /// Validação: Deve ser do tipo: Texto [1-60].
        /// </summary>
        [XmlElement(ElementName = "intConc", Order = 2)]
        public string IntConc { get; set; }

        /// <summary>
        /// Técnica utilizada na medição, quando aplicável ( 1 ocorrência )
        /// Preenchimento:
        ///  técnica especificada pelo médico coordenador do PCMSO ou do laboratório que efetuou a medição.
        /// </summary>
        [XmlElement(ElementName = "tecMedicao", Order = 3)]
        public string TecMedicao { get; set; }
    }
}

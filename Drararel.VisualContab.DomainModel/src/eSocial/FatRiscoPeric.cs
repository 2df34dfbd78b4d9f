using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Risk factor reference holding only the code, used for hazard environment entries.
    /// </summary>
    [Serializable]
    public class FatRiscoPeric
    {
        /// <summary>
        /// Código do fator de risco ( 1 ocorrência )
        /// Validação: Deve ser um código de risco existente na S-3000 e ativo ou não:
        /// Evento S-3000 de exclusão igual a /eSocial/evtExpRisco/infoExpRisco/infoAmbiente/infoAtivDesemp/fatorRisco/codFatRis registrado
        /// no ambiente ( /eSocial/evtExpRisco/ideEmpregador/nrlnsc/ideEstablLot/matricula/(codCateg|cpfTrab) )
        /// e nenhum evento de exclusão envolvendo /eSocial/evtExpRisco/infoExpRisco/infoAmbiente/infoAtivDesemp/fatorRisco/codFatRis.
        /// </summary>
        [XmlElement(ElementName = "codFatRis", Order = 1)]
        public string CodFatRis { get; set; }
    }
}

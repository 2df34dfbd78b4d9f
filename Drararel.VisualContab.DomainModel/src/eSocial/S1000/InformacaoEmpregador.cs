/*
 * The typed constructor sets one of the inclusao, alteracao or exclusao fields and leaves the
 * others null, so only that child element is serialized. The parameterless constructor leaves all
 * three null, for XmlSerializer to fill when reading.
 */
using Drararel.Framework.Core.Enumerador;
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1000
{
    [Serializable]
    public class InformacaoEmpregador
    {
        [XmlElement(ElementName = "inclusao")]
        public InformacaoEmpregadorBaseIncAlt Inclusao;

        [XmlElement(ElementName = "alteracao")]
        public InformacaoEmpregadorAlteracao Alteracao;

        [XmlElement(ElementName = "exclusao")]
        public InformacaoEmpregadorBase Exclusao;

        public InformacaoEmpregador() { }

        public InformacaoEmpregador(Enumeradores.TipoInformacao Tipo)
        {
            // A TipoInformacao value not listed here leaves every field null, which produces an
            // empty infoEmpregador element.
            switch (Tipo)
            {
                case Enumeradores.TipoInformacao.Alteracao:
                    Alteracao = new InformacaoEmpregadorAlteracao();
                    break;
                case Enumeradores.TipoInformacao.Exclusao:
                    Exclusao = new InformacaoEmpregadorBase();
                    break;
                case Enumeradores.TipoInformacao.Inclusao:
                    Inclusao = new InformacaoEmpregadorBaseIncAlt();
                    break;
            }
             
        }
    }
}

/*
 * Holds the inclusion, change or exclusion block of the port operator event. The typed constructor
 * creates only the block that matches the operation type and leaves the other two null, so they
 * are not written. The public properties give XmlSerializer access to the private fields that hold
 * the blocks.
 */
using Drararel.Framework.Core.Enumerador;
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1080;

[Serializable]
public class InfoOperPortuario
{
    /// <summary>
    /// XmlSerializer works only with public members, so the elements come from the attributes on
    /// the properties below, not from these fields.
    /// </summary>
    [XmlElement(ElementName = "inclusao")]
    private InfoOperPortuarioInc Inclusao;

    [XmlElement(ElementName = "alteracao")]
    private InfoOperPortuarioAlt Alteracao;

    [XmlElement(ElementName = "exclusao")]
    private InfoOperPortuarioExc Exclusao;

    [XmlElement(ElementName = "inclusao")]
    public InfoOperPortuarioInc InclusaoXml { get => Inclusao; set => Inclusao = value; }

    [XmlElement(ElementName = "alteracao")]
    public InfoOperPortuarioAlt AlteracaoXml { get => Alteracao; set => Alteracao = value; }

    [XmlElement(ElementName = "exclusao")]
    public InfoOperPortuarioExc ExclusaoXml { get => Exclusao; set => Exclusao = value; }

    /// <summary>
    /// Parameterless constructor for XmlSerializer; it leaves all three blocks null.
    /// </summary>
    public InfoOperPortuario() { }

    public InfoOperPortuario(Enumeradores.TipoInformacao Tipo)
    {
        // A type other than I, A or E matches no case and leaves all three blocks null. An
        // existing object is then written as an empty infoOperPortuario.
        switch (Tipo)
        {
            case Enumeradores.TipoInformacao.I: // Inclusão
                Inclusao = new InfoOperPortuarioInc();
                break;

            case Enumeradores.TipoInformacao.A: // Alteração
                Alteracao = new InfoOperPortuarioAlt();
                break;

            case Enumeradores.TipoInformacao.E: // Exclusão
                Exclusao = new InfoOperPortuarioExc();
                break;
        }
    }
}

/*
 * XML body for internship details. The constructor creates the school child, so instEnsino is
 * written even when empty, while the agent and supervisor children are written only when assigned.
 */
using Drararel.Framework.Core.Convert;
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial;

[Serializable]
public class InformacaoEstagiario 
{
    public InformacaoEstagiario()
    {
        InstituicaoEnsino = new InstituicaoEnsino();
    }

    [XmlElement(ElementName = "natEstagio", Order = 1)]
    public string NaturezaEstagio { get; set; }

    /// <summary>
    /// This is an int, so 0 is written when it is unset.
    /// </summary>
    [XmlElement(ElementName = "nivEstagio", Order = 2)]
    public int NivelEstagio { get; set; }
   
    [XmlElement(ElementName = "areaAtuacao", Order = 3)]
    public string AreaAtuacao { get; set; }

    [XmlElement(ElementName = "nrApol", Order = 4)]
    public string NumeroApolice { get; set; }

    [XmlIgnore]
    public DateTime DataPrevistaTermino { get; set; }

    [XmlElement(ElementName = "dtPrevTerm", Order = 6)]
    public string DataPrevistaTerminoStr { get => this.DataPrevistaTermino.ToString("yyyy-MM-dd");
        set { } }

    [XmlElement(ElementName = "instEnsino", Order = 7)]
    public InstituicaoEnsino InstituicaoEnsino { get; set; }

    [XmlElement(ElementName = "ageIntegracao", Order = 8)]
    public AgenteIntegracao AgenteIntegracao { get; set; }

    [XmlElement(ElementName = "supervisorEstagio", Order = 9)]
    public SupervisorEstagio SupervisorEstagio { get; set; }
}

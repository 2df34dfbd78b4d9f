/*
 * XML body of a contract's info element. The constructor creates the remuneration, duration and
 * work-place children, so those three elements are written even with default contents. The
 * schedule, court-permit and notes children stay null and are left out unless assigned.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial;

[Serializable]
public class InformacaoContrato 
{
    public InformacaoContrato()
    {
        Remuneracao = new Remuneracao();
        Duracao = new DuracaoContratoTrabalho();
        LocalTrabalho = new LocalTrabalho();
    }

    [XmlElement(ElementName = "nmCargo", Order = 1)]
    public string NomeCargo { get; set; }

    [XmlElement(ElementName = "CBOCargo", Order = 2)]
    public string CBOCargo { get; set; }

    [XmlIgnore]
    public DateTime? DataIngressoCarreira { get; set; }

    [XmlElement(ElementName = "dtIngrCargo", Order = 3)]
    public string DataIngressoCarreiraStr { get =>
                DataIngressoCarreira != null ? DataIngressoCarreira.Value.Date.ToString("yyyy-MM-dd") : null;
        set { } }

    /// <summary>
    /// This is a plain int, so 0 is written when no category is set.
    /// </summary>
    [XmlElement(ElementName = "codCateg", Order = 4)]
    public int CodigoCategoria { get; set; }

    [XmlElement(ElementName = "remuneracao", Order = 6)]
    public Remuneracao Remuneracao { get; set; }

    [XmlElement(ElementName = "duracao", Order = 7)]
    public DuracaoContratoTrabalho Duracao { get; set; }
   
    [XmlElement(ElementName = "localTrabalho", Order = 8)]
    public LocalTrabalho LocalTrabalho { get; set; }

    [XmlElement(ElementName = "horContratual", Order = 9)]
    public HorarioContratual HorarioContratual { get; set; }
    
    [XmlElement(ElementName = "alvaraJudicial", Order = 11)]
    public AlvaraJudicial AlvaraJudicial { get; set; }

    [XmlElement(ElementName = "observacoes", Order = 12)]
    public Observacoes Observacoes { get; set; }
}

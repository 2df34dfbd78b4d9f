using System;
using System.Xml.Serialization;


namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Contract change data. The orders skip 1 to 3 and 8, which other parts fill in.
    /// </summary>
    [Serializable]
    public class InfoCeletistaAlteracao
    {
        /// <summary>
        /// Tipo de regime de Jornada ( 1 ocorrência )
        /// Preenchimento:
        /// Informar o tipo de jornada semanal a que o trabalhador está submetido: 1- submetidos a horário de trabalho (Cap. II da CLT); 2- atividade externa especificada no inc. I do Art. 62 da CLT; ou 3- funções especificadas no inc. II do Art. 62 da CLT (gerentes, diretores e chefes de departamento ou filial).
        /// Valores válidos: 1, 2, 3
        /// </summary>
        [XmlElement(ElementName = "tpRegJor", Order = 4)]
        public int TipoRegimeJornada { get; set; }

        /// <summary>
        /// Natureza da Atividade (1 ocorrência)
        /// Preenchimento:
        ///  Informar o tipo de atividade preponderante do trabalhodor: 1- trabalho diurno; 2- trabalho noturno; 3- trabalho misto (urbano e rural); 4- trabalho negociado sem previsão na CLT; ou 5- trabalho noturno de atividade rural equiparado a urbano, nas condições do § 5° do art. 7° da Constituição.
        /// </summary>
        [XmlElement(ElementName = "natAtividade", Order = 5)]
        public int NaturezaAtividade { get; set; }

        /// <summary>
        /// Dia-base para crédito da remuneração ( 1 ocorrência )
        /// Preenchimento:
        /// Informar o dia base para pagamento da remuneração.
        /// </summary>
        [XmlElement(ElementName = "dtBase", Order = 6)]
        public int DataBase { get; set; }

        /// <summary>
        /// CNPJ do sindicato representativo da categoria profissional integrante da negociação coletiva de trabalho ( 1 ocorrência )
        /// </summary>
        [XmlElement(ElementName = "cnpjSindCategProf", Order = 7)]
        public string CnpjSindicatoCategoriaProfissional { get; set; }

        /// <summary>
        /// Informações sobre trabalhadores temporários ( 0 ou ∞ ocorrências )
        /// </summary>
        [XmlElement(ElementName = "trabTemporario", Order = 9)]
        public TrabTemp TrabalhoTemporario { get; set; }

        /// <summary>
        /// Informações de Aprendiz ( 0 ou 1 ocorrência do grupo )
        /// </summary>
        [XmlElement(ElementName = "aprend", Order = 10)]
        public Aprendiz Aprendiz { get; set; }
    }
}

using System.Collections.Generic;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S5002
{
    /// <summary>
    /// BasesIrrf and InfoIR have identical members, so either maps to the same tpInfoIR/valor pair.
    /// </summary>
    public class BasesIrrf
    {

        /// <summary>
        /// Código do tipo de informação correspondente à base de cálculo do IRRF.
        /// </summary>
        /// <remarks>
        /// Este valor pode ser consultado no Quadro 02
        /// </remarks>
        [XmlElement(ElementName = "tpInfoIR", Order = 1)]
        public int TpValor { get; set; }


        /// <summary>
        /// Valor do rendimento
        /// </summary>
        [XmlElement(ElementName = "valor", Order = 2)]
        public double Valor { get; set; }
    }

    public class InfoIR
    {
        /// <summary>
        /// Código do tipo de informação correspondente à base de cálculo do IRRF.
        /// </summary>
        /// <remarks>
        /// Este valor pode ser consultado no Quadro 02
        /// </remarks>
        [XmlElement(ElementName = "tpInfoIR", Order = 1)]
        public int TpValor { get; set; }


        /// <summary>
        /// Valor do rendimento
        /// </summary>
        [XmlElement(ElementName = "valor", Order = 2)]
        public double Valor { get; set; }
    }

    /// <summary>
    /// Identificação do Demonstrativo de Devidos Legais Entre Pessoa Física e Jurídica 
    /// </summary>
    [System.Serializable]
    public class EventotIrrfBeneficiario
    {
        /// <summary>
        /// Serialized as an attribute named Id on the event element, not as a child element.
        /// </summary>
        [XmlAttribute]
        public string Id { get; set; }

        /// <summary>
        /// Identificação do Evento 
        /// </summary>
        [XmlElement(ElementName = "ideEvento", Order = 0)]
        public Drararel.VisualContab.DomainModel.eSocial.S5001.IdentificacaoEventoRetorno IdentificacaoEvento { get; set; }

        /// <summary>
        /// No Order is shown on IdentificacaoEmpregador's type here, but this class numbers all its
        /// elements, as XmlSerializer requires once any member has Order.
        /// </summary>
        [XmlElement(ElementName = "ideEmpregador", Order = 1)]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

        [XmlElement(ElementName = "ideTrabalhador", Order = 2)]
        public IdentificacaoTrabalhadorIrrf IdentificacaoTrabalhadorIrrf { get; set; }
    }
    /// <summary>
    /// Identificação do Trabalhador
    /// </summary>
    [System.Serializable]
    public class IdentificacaoTrabalhadorIrrf
    {
        /// <summary>
        /// Número de inscrição do Cadastro de Pessoa Física (CPF) do beneficiário. Informar o CPF de nascimento, ou seja, aquele com o qual o trabalhador nasceu.
        /// </summary>
        /// <remarks>
        /// Caso o beneficiário tenha mais de um CPF, este campo deve ser preenchido com o CPF de nascimento, ou seja, aquele com o qual o trabalhador nasceu. O preenchimento do campo com um CPF de situação cadastral (CPFSitCad) diferente de 0-Regular pode acarretar rejeição no processamento do evento. Antes de enviar as informações é recomendável que o empregador consulte a situação cadastral do CPF, mediante consulta ao sítio http://receita.fazenda.gov.br/PessoaFisica/CPF, até que o governo federal disponibilize ao empregador a funcionalidade, na própria interface de entrada, para realizar tal consulta.
        /// </remarks>
        [XmlElement(ElementName = "cpfBenef", Order = 1)]
        public string CpfBeneficiario { get; set; }

        /// <summary>
        /// One dmDev element per list item, in list order; with a null list no dmDev element is
        /// written.
        /// </summary>
        [XmlElement(ElementName = "dmDev", Order = 2)]
        public List<DemonstrativoDevido> DemonstrativoDevido { get; set; }

        /// <summary>
        /// Emitted after all dmDev elements because of Order 3.
        /// </summary>
        [XmlElement(ElementName = "totInfoIR", Order = 3)]
        public TotalizadorImpostoRenda TotalizadorImpostoRenda { get; set; }
    }
    /// <summary>
    /// Identificação do Demonstrativo de Devidos Legais Entre Pessoa Física e Jurídica 
    /// </summary>
    [System.Serializable]
    public class DemonstrativoDevido
    {
        /// <summary>
        /// Informar o período de referência, conforme o estabelecido na Regra de Validação R-5002-10, no formato Ano-Mês (AAAA-MM).
        /// </summary>
        /// <remarks>
        /// Informar o período de referência, conforme o estabelecido na Regra de VAlidação R-5002-10, no formato Ano-mês (AAAA-MM). Exemplo: 2019-01
        /// </remarks>
        [XmlElement(ElementName = "perRef", Order = 1)]
        public string PeriodoReferencia { get; set; }


        /// <summary>
        /// Este campo, único por trabalhador, é um identificador do DmDev que faculta a identificação da compensação. É numérico, mas dependendo do sistema que o emitir poderá apresentar caracteres alfabéticos.
        /// </summary>
        [XmlElement(ElementName = "ideDmDev", Order = 2)]
        public string IdentificacaoDemonstrativoDevido { get; set; }


        /// <summary>
        /// Tipo de pagamento: 1 - pagamento integral; 2 - Pagamento apenas do 13º salário; 3 – Em atraso; e, 4 – Em atraso do 13º salário
        /// </summary>
        [XmlElement(ElementName = "tpPgto", Order = 3)]
        public string TipoPagamento { get; set; }


        /// <summary>
        /// Data de pagamento do rendimento/imposto (formato UTC/Zulu).
        /// </summary>
        /// <remarks>
        /// De acordo com a ISO 8601, o formato UTC/Zulu é designado pelo uso da letra Z ao final do HoraMin (sistema 24 horas), sem qualquer espaço, 
        /// apresentar-se na forma: aaaa-mm-ddZ ou aaaa-mm-ddThh:mmZ.
        ///As regras relativas ao envio do campo encontram-se previstas no item 2.7, Forma de Envio do Arquivo XML, Anexo I – Leiaute web do Manual de Orientação do eSocial.
        /// </remarks>
        [XmlElement(ElementName = "dtPgto", Order = 4)]
        public System.DateTime DataPagamento { get; set; }

        /// <summary>
        /// Informar o código da categoria do trabalhador, conforme a Tabela 01.
        /// </summary>
        /// <remarks>
        /// Para pagamento para Trabalhadores que prestam serviços sem vínculo de emprego e que promovem a variação patrimonial 
        /// , informar o código 721-Trabalhador que promoveu variação patrimonial , conforme Tabela no Quadro 02 – Tabelas 
        /// </remarks>
        [XmlElement(ElementName = "codCateg", Order = 5)]
        public int CodigoCategoria { get; set; }

        /// <summary>
        /// The infoIR element reuses the BasesIrrf type, so each item writes tpInfoIR then valor.
        /// </summary>
        [XmlElement(ElementName = "infoIR", Order = 6)]
        public List<BasesIrrf> BasesIrrf { get; set; }

        /// <summary>
        /// Null totalizers are omitted from the XML, so a statement may carry totApurMen,
        /// totApurDia, both or neither.
        /// </summary>
        [XmlElement(ElementName = "totApurMen", Order = 7)]
        public TotalizadorApuracaoMensal TotalApuracaoMensal { get; set; }

        /// <summary>
        /// Placed after totApurMen by Order 8; setting both writes both.
        /// </summary>
        [XmlElement(ElementName = "totApurDia", Order = 8)]
        public TotalizadorApuracaoDiario TotalizadorApuracaoDiario { get; set; }
    }

    /// <summary>
    /// Members here have no Order, so XmlSerializer writes them in declaration order: perApurDia,
    /// CRDia, vlrCRDia, vlrCRDiaSusp.
    /// </summary>
    public class TotalizadorApuracaoDiario
    {
        /// <summary>
        /// Apuração diária do imposto
        /// </summary>
        /// <remarks>
        /// Este campo deve ser preenchido em todos os demonstrativos que possuírem algum reflexo financeiro para o trabalhador 
        /// , inclusive com valores zerados, quando o caso. Para os tipos de pagamento referentes ao pagamento exclusivamente 
        /// do 1º da 2ª parcela e do 13º salário, o preenchimento deste campo não é obrigatório. Para os demais casos, informar 
        /// o dia em que o trabalhador recebeu o rendimento, ou seja, o dia em que o trabalhador efetivamente adquiriu a 
        /// disponibilidade do rendimento (não confundir com a data de geração do crédito).
        /// </remarks>        
        [XmlElement("perApurDia")]
        public int PeriodoApuracaoDia { get; set; }

        /// <summary>
        /// Código do rendimento mediante tabela interna
        /// </summary>
        /// <remarks>
        /// Este campo deve ser preenchido com o código do Rendimento mediante tabela interna de cada ERP, contemplando obrigatoriamente os códigos previstos no Quadro 15. 
        /// Tabela de Códigos de Receita a ser utilizada na geração do evento evtTotalContrib (S-1299) e na apuração anual da Contribuição Previdenciária (Totalizadores).
        ///Tabela de Códigos que comporão a tabela interna de cada ERP:.
        /// 531 - Contribuição Previdenciária sobre remuneração de trabalhador urbano e/ou acidente do trabalho.
        ///592 - Retenção de 3,5%, relativa a serviços tomados através de cessão de mão-de-obra, não destinados ao SIMPLES.
        /// </remarks>       
        [XmlElement("CRDia")]
        public string CodigoReceitaDiario { get; set; }

        /// <summary>
        /// A non-nullable double, so 0 is always written when no amount was set.
        /// </summary>
        [XmlElement("vlrCRDia")]
        public double ValorCRDia { get; set; }

        /// <summary>
        /// Nullable: when it has no value XmlSerializer writes an element marked xsi:nil rather
        /// than leaving it out.
        /// </summary>
        [XmlElement("vlrCRDiaSusp")]
        public double? ValorCRDiaSuspenso { get; set; }
    }

    /// <summary>
    /// All six amounts are non-nullable doubles, so every one is written, as 0 when unset, which
    /// matches the remarks asking for zero instead of a negative result.
    /// </summary>
    public class TotalizadorApuracaoMensal
    {
        /// <summary>
        /// Código do rendimento mediante tabela interna
        /// </summary>
        /// <remarks>
        /// Este campo deve ser preenchido com o código do Rendimento mediante tabela interna de cada ERP, contemplando obrigatoriamente os códigos previstos no Quadro 15. 
        /// Tabela de Códigos de Receita a ser utilizada na geração do evento evtTotalContrib (S-1299) e na apuração anual da Contribuição Previdenciária (Totalizadores).
        ///Tabela de Códigos que comporão a tabela interna de cada ERP:.
        /// 531 - Contribuição Previdenciária sobre remuneração de trabalhador urbano e/ou acidente do trabalho.
        ///592 - Retenção de 3,5%, relativa a serviços tomados através de cessão de mão-de-obra, não destinados ao SIMPLES.
        /// </remarks>        
        [XmlElement(ElementName = "CRMen", Order = 1)]
        public string CodigoReceitaMensal { get; set; }

        /// <summary>
        /// Base de cálculo do IRRF 
        /// </summary>
        /// <remarks>
        /// Este campo deve ser preenchido com o total da base de cálculo do Imposto de Renda que seria apurado, caso o teto de contribuição previdenciária não houvesse sido atingido.
        /// Se o resultado for negativo, preencher com zero.
        /// </remarks>        
        [XmlElement(ElementName = "vlrRendTrib", Order = 2)]
        public double ValorRendTrib { get; set; }


        /// <summary>
        /// Base de cálculo do IRRF referente à remuneração mensal regular e mensal do 13º
        /// </summary>
        /// <remarks>
        /// Este campo deve ser preenchido somente com o total da base de cálculo do Imposto de Renda que seria apurado sobre a remuneração mensal regular e mensal do 13º, caso o teto de contribuição previdenciária não houvesse sido atingido. Se o resultado for negativo, preencher com zero. 
        /// </remarks>        
        [XmlElement(ElementName = "vlrRendTrib13", Order = 3)]
        public double ValorRendTribDecimo { get; set; }

        /// <summary>
        /// Valor total da contribuição previdenciária oficial retida na fonte ou apropriada à 
        /// empresa contratante, acaso tratar-se de serviço prestado por equipe ou cooperativa
        /// </summary>
        /// <remarks>
        /// Caso não tenha sido retido INSS em todos os pagamentos, devido ao teto, informar o total de INSS que 
        /// seria retido, caso o teto não houvesse sido atingido. Se o resultado for negativo informar zero.
        /// 
        /// Esta é a base para apuração do IRRF de acordo com o art.116, inciso IV, §1º do Decreto 3000 de 26/03/1999.
        /// 
        /// Até janeiro de 2002, prevalecia o entendimento da Receita Federal, com base na Solução de Consulta nº 23 de 2/5/2000 
        /// entre os mandados de segurança, de que para apurar a base do imposto de renda deveria ser subtraída da 
        /// remuneração pelo trabalho assalariado a contribuição para a seguridade social devida pelo empregado, 
        /// mesmo sendo esta maior do que o total recolhido aos cofres públicos por não ter sido atingido o teto máximo 
        /// do salário de contribuição previdenciário.
        /// </remarks>        
        [XmlElement(ElementName = "vlrPrevOficial", Order = 4)]
        public double ValorPrevOficial { get; set; }


        /// <summary>
        /// Valor total da contribuição previdenciária oficial retida na fonte ou apropriada à 
        /// empresa contratante, acaso tratar-se de serviço prestado por equipe ou cooperativa (base 13º)
        /// </summary>
        /// <remarks>
        /// Este campo deve ser preenchido somente com o total da contribuição previdenciária oficial (INSS), caso o teto não houvesse sido atingido sobre a remuneração mensal regular e mensal do 13º.
        /// </remarks>        
        [XmlElement(ElementName = "vlrPrevOficial13", Order = 5)]
        public double ValorPrevOficialDecimo { get; set; }

        /// <summary>
        /// Imposto de Renda retido na fonte apurado (sobre folha, compõe o DARF)
        /// </summary>
        /// <remarks>
        /// Este campo deve ser preenchido somente com o Imposto de Renda retido na fonte apurado, referente àremuneração mensal regular. Compõe o valor do DARF para recolhimento do IRRF.
        /// </remarks>        
        [XmlElement(ElementName = "vlrCRMen", Order = 6)]
        public double ValorCRMensal { get; set; }

        /// <summary>
        /// Imposto de Renda retido na fonte apurado (sobre 13º, compõe o DARF)
        /// </summary>
        /// <remarks>
        /// Este campo deve ser preenchido somente com o Imposto de Renda retido na fonte apurado, referente àremuneração mensal do 13º. Compõe o valor do DARF para recolhimento do IRRF
        /// </remarks>
        [XmlElement(ElementName = "vlrCR13Men", Order = 7)]
        public double ValorCR13Mensal { get; set; }
    }
}

using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using System;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

using System.ComponentModel;

namespace Drararel.VisualContab.DomainModel.eSocial.S2190
{
    /// <summary>
    /// Worker data block infoRegPrelim of the S-2190 event.
    /// </summary>
    [Serializable]
    public class InformacaoRegistroPreliminar
    {
        /// <summary>
        /// [cpfTrab] Número de inscrição no Cadastro de Pessoas Físicas.
        /// ― Regras de sintaxe do campo:mínimo: 11,máximo: 11;estrutura: de acordo com a regra específica do campo CPF.
        /// ― Preenchimento: Informar o CPF do trabalhador.
        /// </summary>
        [XmlElement(ElementName = "cpfTrab", Order = 1)]
        public string Cpf { get; set; }

        /// <summary>
        /// Written through DataNascimentoStr; an unset value serializes as 0001-01-01.
        /// </summary>
        [XmlIgnore]
        public DateTime DataNascimento { get; set; }

        /// <summary>
        /// [dtNascto]Data de nascimento.
        /// Estrutura do campo: em formato AAAA-MM-DD (ISO 8601:2004).
        /// ― Preenchimento: Informar a data de nascimento do trabalhador.
        /// </summary>
        [XmlElement(ElementName = "dtNascto", Order = 2)]
        public string DataNascimentoStr
        {
            // The getter always yields a date string, so dtNascto is always present.
            get { return this.DataNascimento.ToString("yyyy-MM-dd"); }
            set { }
        }

        /// <summary>
        /// Written through DataAdmissaoStr in yyyy-MM-dd.
        /// </summary>
        [XmlIgnore]
        public DateTime DataAdmissao { get; set; }

        /// <summary>
        /// [dtAdm] Data de admissão ou posse do trabalhador pelo regime trabalhista.
        /// Estrutura do campo: em formato AAAA-MM-DD (ISO 8601:2004)
        /// ― Preenchimento: Informar a data de admissão do trabalhador.
        /// </summary>
        [XmlElement(ElementName = "dtAdm", Order = 3)]
        public string DataAdmissaoStr
        {
            // Like the birth date, an unset value still writes 0001-01-01.
            get { return this.DataAdmissao.ToString("yyyy-MM-dd"); }
            set { }
        }

        /// <summary>
        /// [matricula] Matrícula atribuída ao trabalhador pela empresa/órgão.
        /// </summary>
        [XmlElement(ElementName = "matricula", Order = 4)]
        public string Matricula { get; set; }

        /// <summary>
        /// [codCateg] Categoria do trabalhador.
        /// Tabela 01 – Categorias de trabalhador
        /// – Informar o código da categoria do trabalhador em conformidade com as categorias definidas na tabela referenciada.
        /// </summary>
        [XmlElement(ElementName = "codCateg", Order = 5)]
        public int CodigoCategoria { get; set; }

        /// <summary>
        /// [natAtividade] Natureza da atividade do trabalhador.
        /// Preenchimento: Informar o tipo de trabalho do funcionário, sendo 1 para urbano e 2 para rural.
        /// Tabela 10 – Natureza da atividade
        /// </summary>
        [DefaultValue(null)]
        [XmlElement(ElementName = "natAtividade", Order = 6)]
        public string NaturezaAtividade
        {
            // Derived only from CodigoCategoria; any value set through the setter is discarded.
            get
            {
                // Categories 721, 722, 771 and 901 return null, which leaves natAtividade out of
                // the XML.
                if(this.CodigoCategoria.In(721,722,771,901))
                    return null;

                else if(this.CodigoCategoria == 102)
                    return "2";

                else
                    return "1";
            }
            // The setter is a no-op and exists only so XmlSerializer will write the property.
            set { }
        }

        /// <summary>
        /// [infoRegCTPS] Informações do registro de trabalho, e eventual alteração contratual, conforme previsto na legislação trabalhista e
        /// previdenciária.
        /// </summary>
        [XmlElement(ElementName = "infoRegCTPS", Order = 7)]
        public InformacaoRegistroCTPS InformacaoRegistroCTPS { get; set; }
    }
}

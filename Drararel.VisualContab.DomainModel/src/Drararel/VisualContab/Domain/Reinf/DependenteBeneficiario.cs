using System.ComponentModel;
using System.Xml.Serialization;

namespace Drararel.VisualContab.Domain.Reinf
{
    /// <summary>
    /// Dependent of an individual beneficiary; relDep is written as the bare integer, so code 1
    /// becomes "1", not "01".
    /// </summary>
    public class DependenteBeneficiario
    {
        /// <summary>
        /// CPF do dependente.
        /// </summary>
        [XmlElement(ElementName = "cpfDep")]
        public string Cpf { get; set; }

        /// <summary>
        /// Código correspondente à relação de dependência entre o beneficiário e o dependente.
        ///
        /// 01-Cônjuge ou companheiro(a)
        /// 02-Filho ou enteado, de qualquer idade, nas condições admitidas pela legislação do Imposto de Renda
        /// 04-Menor pobre até 21 anos nas condições admitidas pela legislação do Imposto de Renda
        /// 05-Irmão, Neto ou Bisneto sem arrimo dos pais, até 21 anos, desde que o contribuinte detenha sua guarda judicial
        /// 06-Irmão, Neto ou Bisneto sem arrimo dos pais, até 24 anos, se ainda estiver cursando estabelecimento de ensino superior ou escola técnica de 2º grau, desde que o contribuinte detenha sua guarda judicial
        /// 07-Pais, Avós e Bisavós
        /// 08-Incapacitado física ou mentalmente para o trabalho
        /// 09-Pensionista alimentício
        /// 10-Agregado/Dependente – Indivíduo absolutamente sem condições de prover o próprio sustento e que, por determinação judicial, viva na companhia e às expensas do contribuinte
        /// 11-Curatelado
        /// 12-Afilhado(a)
        /// 99-Outros
        /// </summary>
        [XmlElement(ElementName = "relDep")]
        public int RelacaoDependencia { get; set; }

        /// <summary>
        /// Caso “relDep” tenha conteúdo 99, informar.
        /// </summary>
        [XmlElement(ElementName = "descrDep")]
        [DefaultValue(null)]
        public string? DescricaoDependencia { get; set; }
    }
}

/*
 * Defines serializable classes whose public properties XmlSerializer writes as child elements,
 * with fixed element names and Order values. Typed values such as DateTime, bool and decimal sit
 * in XmlIgnore properties. A paired string property formats each one for output: dates as
 * yyyy-MM-dd, booleans as S or N, and money as two decimals with a dot. A null string is left out
 * of the output, which is how optional elements are dropped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Every element-mapped member of each class carries an Order, because XmlSerializer throws
    /// when Order is set on only some members. A new element needs an Order too, or the class fails
    /// to serialize.
    /// </summary>
    [Serializable]
    public class Afastamento
    {

        [XmlIgnore]
        public DateTime? DataInicio { get; set; }
        [XmlElement(ElementName = "dtIniAfast", Order = 1)]
        public string DataInicioStr
        {
            get
            {
                // Returning null leaves dtIniAfast out of the output. Otherwise 30 November 2024
                // is written as 2024-11-30.
                if (DataInicio == null)
                    return null;
                return DataInicio.Value.ToString("yyyy-MM-dd");
            }
            // The empty setter only lets XmlSerializer treat the property as writable. On reading
            // XML, the value is dropped and DataInicio stays unset.
            set { }
        }

        [XmlElement(ElementName = "codMotAfast", Order = 2)]
        public string CodigoMotivo { get; set; }
    }
}

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Every property is a plain string, so Cnpj, Cep and CodigoMunicipio are written exactly as
    /// set, with no padding or digit check.
    /// </summary>
    [Serializable]
    public class AgenteIntegracao
    {
        [XmlElement(ElementName = "cnpjAgntInteg", Order = 1)]
        public string Cnpj { get; set; }
        [XmlElement(ElementName = "nmRazao", Order = 2)]
        public string Nome { get; set; }
        [XmlElement(ElementName = "dscLograd", Order = 3)]
        public string Logradouro { get; set; }
        [XmlElement(ElementName = "nrLograd", Order = 4)]
        public string Numero { get; set; }
        [XmlElement(ElementName = "bairro", Order = 5)]
        public string Bairro { get; set; }
        [XmlElement(ElementName = "cep", Order = 6)]
        public string Cep { get; set; }
        [XmlElement(ElementName = "codMunic", Order = 7)]
        public string CodigoMunicipio { get; set; }
        [XmlElement(ElementName = "uf", Order = 8)]
        public string Uf { get; set; }
    }
}

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    public class AlteracaoExposicaoRisco
    {
        /// <summary>
        /// Non-nullable, so dtAltCondicao is always written, and an unset value comes out as
        /// 0001-01-01.
        /// </summary>
        [XmlIgnore]
        public DateTime DataAlteracaoCondicao { get; set; }
        /// <summary>
        /// This getter produces yyyy-MM-dd, e.g. 2023-03-05, the same as the other classes of
        /// this file.
        /// </summary>
        [XmlElement(ElementName = "dtAltCondicao", Order = 1)]
        public string DtAltCondicaoStr
        {
            get
            {
                return DataAlteracaoCondicao.ToString("yyyy-MM-dd");
            }
            set { }
        }

        /// <summary>
        /// XmlSerializer only serializes public members, so this property is public to appear
        /// in the output.
        /// </summary>
        [XmlElement(ElementName = "infoAmb", Order = 2)]
        public InformacaoAmbienteTrabalhoFatorRisco InformacaoAmbiente { get; set; }

    }

}

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    public class AlvaraJudicial
    {
        /// <summary>
        /// If this object is set but NumeroProcessoJudicial is null, the element holding it is
        /// written with no child.
        /// </summary>
        [XmlElement(ElementName = "nrProcJud", Order = 1)]
        public string NumeroProcessoJudicial { get; set; }


    }

}

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    public class Aposentadoria
    {
        [XmlIgnore]
        public bool? TrabalhadorAposentado { get; set; }

        [XmlElement(ElementName = "trabAposent", Order = 1)]
        public string TrabalhadorAposentadoStr
        {
            get
            {
                // Null is treated like false, so trabAposent is always written: null or false
                // gives N, and true gives S.
                if (TrabalhadorAposentado == null)
                    return "N";

                return (bool)TrabalhadorAposentado ? "S" : "N";
            }
            set { }
        }
    }

}

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    public class Aprendiz
    {
        /// <summary>
        /// An int, so indAprend is always written and reads 0 when never set.
        /// </summary>
        [XmlElement(ElementName = "indAprend", Order = 1)]
        public int IndicativoAprendiz { get; set; }
        [XmlElement(ElementName = "cnpjEntQual", Order = 2)]
        public string CnpjEntidadeQualificadora { get; set; }
        [XmlIgnore]
        public int? TipoInscricao { get; set; }
        [XmlElement(ElementName = "tpInsc", Order = 3)]
        [System.ComponentModel.DefaultValue(null)]
        public string TipoInscricaoInteiro
        {
            get
            {
                // Null leaves tpInsc out of the output, and a value such as 2 is written as 2.
                if (TipoInscricao == null)
                    return null;

                return TipoInscricao.ToString();
            }
            set { }
        }
        [XmlElement(ElementName = "nrInsc", Order = 4)]
        public string NumeroInscricao { get; set; }
        [XmlElement(ElementName = "cnpjPrat", Order = 5)]
        public string CnpjEstabelecimentoPratica { get; set; }
    }

}

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    public class CargoFuncao
    {
        [XmlElement(ElementName = "nmCargo", Order = 1)]
        public string NomeCargo { get; set; }
        [XmlElement(ElementName = "CBOCargo", Order = 2)]
        public string CBOCargo { get; set; }
    }

}

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    public class ContatoTrabalhador
    {
        [XmlElement(ElementName = "fonePrinc", Order = 1)]
        public string FonePrincipal { get; set; }

        [XmlElement(ElementName = "foneAlternat", Order = 2)]
        public string FoneAlternativo { get; set; }
    }

}

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    public class Ctps
    {
        [XmlElement(ElementName = "nrCtps", Order = 1)]
        public string Numero{ get; set; }
        [XmlElement(ElementName = "serieCtps", Order = 2)]
        public string Serie { get; set; }
        [XmlElement(ElementName = "ufCtps", Order = 3)]
        public string Uf { get; set; }
    }

}

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    public class DataInicioInformacaoAmbiente
    {
        /// <summary>
        /// Non-nullable, so an unset value writes dtIniCondicao as 0001-01-01.
        /// </summary>
        [XmlIgnore]
        public DateTime DataInicioCondicao { get; set; }
        /// <summary>
        /// This uses the same yyyy-MM-dd pattern as AlteracaoExposicaoRisco, and its infoAmb
        /// property is public, so it is serialized.
        /// </summary>
        [XmlElement(ElementName = "dtIniCondicao", Order = 1)]
        public string DtIniCondicaoStr
        {
            get
            {
                return DataInicioCondicao.ToString("yyyy-MM-dd");
            }
            set { }
        }
        [XmlElement(ElementName = "infoAmb", Order = 2)]
        public InformacaoAmbienteTrabalho InformacaoAmbiente { get; set; }

    }

}

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    public class DemonstrativoValorTrabalhadorSemVinculo
    {
        /// <summary>
        /// The identifier is text, so any leading zeros are written as given.
        /// </summary>
        [XmlElement(ElementName = "ideDmDev", Order = 1)]
        public string IdentificadorDemonstrativoValor { get; set; }
       
    }

}

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    public class Dependente
    {
        [XmlElement(ElementName = "tpDep", Order = 1)]
        public string TipoDependente { get; set; }
        [XmlElement(ElementName = "nmDep", Order = 2)]
        public string NomeDependente { get; set; }
        [XmlIgnore]
        public DateTime? DataNascimento { get; set; }
        /// <summary>
        /// Null when DataNascimento is null, so dtNascto is then left out.
        /// </summary>
        [XmlElement(ElementName = "dtNascto", Order =3)]
        public string DataNascimentoStr {
            get
            {
                if (DataNascimento == null)
                    return null;
                return DataNascimento.Value.ToString("yyyy-MM-dd");
            } 
            set{ } }

        /// <summary>
        /// DefaultValue(null) makes XmlSerializer skip cpfDep when it is null, which is the same
        /// result the other null strings here already get.
        /// </summary>
        [XmlElement(ElementName = "cpfDep", Order = 4)]
        [DefaultValue(null)]
        public string CpfDependente { get; set; }
        [XmlElement(ElementName = "depIRRF", Order = 5)]
        public string DependenteIRRF { get; set; }
        [XmlElement(ElementName = "depSF", Order = 6)]
        public string DependenteSalarioFamilia { get; set; }
        [XmlElement(ElementName = "incTrab", Order = 7)]
        public string IncapacidadeTrabalho { get; set; }
        [XmlElement(ElementName = "descrDep", Order = 8)]
        [DefaultValue(null)]
        public string DescricaoDependente { get; set; }
    }

}

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    public class DependentePlano
    {
        [XmlElement(ElementName = "tpDep", Order = 1)]
        public string Tipo { get; set; }
        [XmlElement(ElementName = "cpfDep", Order = 2)]
        public string Cpf { get; set; }
        [XmlElement(ElementName = "nmDep", Order = 3)]
        public string Nome { get; set; }
        /// <summary>
        /// Non-nullable, unlike Dependente.DataNascimento, so dtNascto is always written, as
        /// 0001-01-01 when unset.
        /// </summary>
        [XmlIgnore]
        public DateTime DataNascimento { get; set; }
        [XmlElement(ElementName = "dtNascto", Order = 4)]
        public string DtNasctoStr { get { return DataNascimento.ToString("yyyy-MM-dd"); } set { } }
        [XmlIgnore]
        public decimal ValorPago { get; set; }
        [XmlElement(ElementName = "vlrPgDep", Order = 5)]
        public string ValorPagoStr
        {
            get
            {
                // N2 under en-US rounds to two decimals with a dot and adds comma group
                // separators, and Replace then strips the commas. For example, 1234.5 becomes
                // 1,234.50 and then 1234.50. The fixed culture keeps the dot whatever the thread
                // culture is.
                return this.ValorPago.ToString("N2", new System.Globalization.CultureInfo("en-us")).Replace(",", "");
            }
            set { }
        }

    }

}

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    public class DetalhamentoOperadoraPlanoSaude
    {
        [XmlElement(ElementName = "cnpjOper", Order = 1)]
        public string CnpjOperadora { get; set; }
        [XmlElement(ElementName = "regANS", Order = 2)]
        public string RegistroANS { get; set; }
        [XmlIgnore]
        public decimal ValorPagoTitular { get; set; }
        [XmlElement(ElementName = "vrPgTit", Order = 3)]
        public string ValorPagoTitularStr
        {
            get
            {
                // Same conversion as DependentePlano.ValorPagoStr: 98765.4 gives 98765.40, and
                // zero gives 0.00.
                return this.ValorPagoTitular.ToString("N2", new System.Globalization.CultureInfo("en-us")).Replace(",", "");
            }
            set { }
        }

        /// <summary>
        /// XmlElement on a list writes each DependentePlano as its own detPlano element directly
        /// under this one, with no wrapper. A null or empty list writes none.
        /// </summary>
        [XmlElement(ElementName = "detPlano", Order = 4)]
        public List<DependentePlano> DependentePlano { get; set; }


    }

}

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    public class DetalhamentoPagamentoBeneficioPrevidenciario
    {
        /// <summary>
        /// Strings are written unchanged, so perRef and indPgtoTt must already be in the expected
        /// form when set.
        /// </summary>
        [XmlElement(ElementName = "perRef", Order = 1)]
        public string PeriodoReferencia { get; set; }

        [XmlElement(ElementName = "ideDmDev", Order = 2)]
        public string IdentificacaoDemonsrativo { get; set; }

        [XmlElement(ElementName = "indPgtoTt", Order = 3)]
        public string IndicativoPagamentoTotal { get; set; }

        /// <summary>
        /// Declared as an int, so vrLiq is always written as a whole number such as 1500, and as 0
        /// when unset.
        /// </summary>
        [XmlElement(ElementName = "vrLiq", Order = 4)]
        public int ValorLiquido { get; set; }
        
    }

}

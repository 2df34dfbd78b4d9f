using System;
using System.Globalization;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1005
{
    /// <summary>
    /// dadosEstab: CNAE, the responsible CNPJ and the optional GILRAT, CAEPF and construction blocks.
    /// </summary>
    [Serializable]
    public class DadosEstabelecimento
    {
        [XmlIgnore]
        public int CnaePreponderante { get; set; }

        /// <summary>
        /// The CNAE always has seven digits, so leading zeros are kept (111301 gives "0111301").
        /// </summary>
        [XmlElement(ElementName = "cnaePrep", Order = 1)]
        public string CnaePreponderanteStr
        {
            get { return CnaePreponderante.ToString("0000000"); }
            set { }
        }

        [XmlElement(ElementName = "cnpjResp", Order = 2)]
        public string CnpjResponsavel { get; set; }

        [XmlElement(ElementName = "aliqGilrat", Order = 3)]
        public AliquotaGilrat AliquotaGilrat { get; set; }

        [XmlElement(ElementName = "infoCaepf", Order = 4)]
        public InformacaoCaepf InformacaoCaepf { get; set; }

        [XmlElement(ElementName = "infoObra", Order = 5)]
        public InformacaoObra InformacaoObra { get; set; }
    }

    [Serializable]
    public class AliquotaGilrat
    {
        [XmlIgnore]
        public double Fap { get; set; }

        /// <summary>
        /// Accident prevention factor with four decimals and a dot, e.g. "1.0500".
        /// </summary>
        [XmlElement(ElementName = "fap", Order = 1)]
        public string FapStr
        {
            get { return Fap.ToString("0.0000", CultureInfo.InvariantCulture); }
            set { }
        }
    }

    [Serializable]
    public class InformacaoCaepf
    {
        [XmlElement(ElementName = "tpCaepf", Order = 1)]
        public int TipoCaepf { get; set; }
    }

    [Serializable]
    public class InformacaoObra
    {
        [XmlElement(ElementName = "indSubstPatrObra", Order = 1)]
        public int IndicativoSubstituicaoContribuicaoPatronalObra { get; set; }
    }
}

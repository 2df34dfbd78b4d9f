using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2190
{
    /// <summary>
    /// CTPS registration data of the S-2190 preliminary record; the decimal and unit fields are
    /// exposed through string wrappers.
    /// </summary>
    public class InformacaoRegistroCTPS
    {
        [XmlElement(ElementName = "CBOCargo", Order = 1)]
        public string Cbo { get; set; }

        /// <summary>
        /// Left out of the XML; written through ValorSalarioStr.
        /// </summary>
        [XmlIgnore]
        public double ValorSalario { get; set; }

        /// <summary>
        /// [vrSalFx] Valor do salário fixo.
        /// Regras de sintaxe do campo: mínimo: 1 Preenchimento: Informar o valor do salário. 
        /// </summary>
        [XmlElement(ElementName = "vrSalFx", Order = 2)]
        public string ValorSalarioStr
        {
            // en-US N2 followed by comma removal yields a plain dot-decimal value, e.g. 1234.5
            // becomes "1,234.50" and then "1234.50".
            get { return this.ValorSalario.ToString("N2", new CultureInfo("en-us")).Replace(",", ""); }
            set { }
        }

        /// <summary>
        /// Internal salary-unit code as a string; it must not be null, because the getter below
        /// calls Equals on it.
        /// </summary>
        [XmlIgnore]
        public string UnidadeSalario { get; set; }

        [XmlElement(ElementName = "undSalFixo", Order = 3)]
        public string UnidadeSalarioStr
        {
            // Maps internal codes to undSalFixo codes: 1→5, 2→4, 3→3, 4→2, 5→1, 7→6, and any other
            // value, 6 included, → 7.
            get
            {
                // A null UnidadeSalario throws NullReferenceException here during serialization.
                if (this.UnidadeSalario.Equals("1"))
                    return "5";

                else if (this.UnidadeSalario.Equals("2"))
                    return "4";

                else if (this.UnidadeSalario.Equals("3"))
                    return "3";

                else if (this.UnidadeSalario.Equals("4"))
                    return "2";

                else if (this.UnidadeSalario.Equals("5"))
                    return "1";

                else if (this.UnidadeSalario.Equals("7"))
                    return "6";

                else
                    return "7";
            }
            // The empty setter means deserialization cannot restore UnidadeSalario.
            set { }
        }

        /// <summary>
        /// [tpContr] Tipo de contrato de trabalho.
        /// Tabela 22 – Tipos de Contrato de Trabalho
        /// </summary>
        [XmlElement(ElementName = "tpContr", Order = 4)]
        public string TipoContrato { get; set; }

        /// <summary>
        /// Nullable so that open-ended contracts leave dtTerm out.
        /// </summary>
        [XmlIgnore]
        public System.DateTime? DataTermino { get; set; }

        /// <summary>
        /// [dtTerm] Data do fim do contrato de trabalho.
        /// Regras de sintaxe do campo: Início de vigência conforme o leiaute.
        /// </summary>
        [DefaultValue(null)]
        [XmlElement(ElementName = "dtTerm", Order = 5)]
        public string DataTerminoStr
        {
            // Null gives no dtTerm element; otherwise the date goes out as yyyy-MM-dd.
            get
            {
                if (this.DataTermino == null)
                    return null;

                else
                    return this.DataTermino.Value.ToString("yyyy-MM-dd");
            }
            // Exists only for XmlSerializer.
            set { }
        }
    }
}

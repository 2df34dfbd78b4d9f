/*
 * Holds contribution base totals as fourteen XML elements written in Order 1 to 14: vrBcCp00 to
 * vrBcCp25, then vrSuspBcCp00 to vrSuspBcCp25, then the Sest and Senat pairs, and finally vrSalFam
 * and vrSalMat. Each member is a double with no DefaultValue, so zeros are emitted too.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    public class BasesContribuicaoPrevidenciaria
    {
        [XmlElement(ElementName = "vrBcCp00", Order = 1)]
        public double VrBcCp00 { get; set; }

        [XmlElement(ElementName = "vrBcCp15", Order = 2)]
        public double VrBcCp15 { get; set; }

        [XmlElement(ElementName = "vrBcCp20", Order = 3)]
        public double VrBcCp20 { get; set; }

        [XmlElement(ElementName = "vrBcCp25", Order = 4)]
        public double VrBcCp25 { get; set; }

        /// <summary>
        /// The suspended values repeat the 00, 15, 20, 25 suffix sequence of the bases above. Order
        /// numbers must stay distinct, so inserting an element means renumbering every later one.
        /// </summary>
        [XmlElement(ElementName = "vrSuspBcCp00", Order = 5)]
        public double VrSuspBcCp00 { get; set; }

        [XmlElement(ElementName = "vrSuspBcCp15", Order = 6)]
        public double VrSuspBcCp15 { get; set; }

        [XmlElement(ElementName = "vrSuspBcCp20", Order = 7)]
        public double VrSuspBcCp20 { get; set; }

        [XmlElement(ElementName = "vrSuspBcCp25", Order = 8)]
        public double VrSuspBcCp25 { get; set; }

        /// <summary>
        /// Sest and Senat each appear as a discounted value followed by a calculated value.
        /// </summary>
        [XmlElement(ElementName = "vrDescSest", Order = 9)]
        public double VrDescSest { get; set; }

        [XmlElement(ElementName = "vrCalcSest", Order = 10)]
        public double VrCalcSest { get; set; }

        [XmlElement(ElementName = "vrDescSenat", Order = 11)]
        public double VrDescSenat { get; set; }

        [XmlElement(ElementName = "vrCalcSenat", Order = 12)]
        public double VrCalcSenat { get; set; }

        [XmlElement(ElementName = "vrSalFam", Order = 13)]
        public double VrSalFam { get; set; }

        [XmlElement(ElementName = "vrSalMat", Order = 14)]
        public double VrSalMat { get; set; }
    }
}

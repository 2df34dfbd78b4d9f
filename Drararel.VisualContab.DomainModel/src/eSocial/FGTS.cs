/*
 * Serializes the FGTS option date as dtOpcFGTS and omits it when unset.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    public class FGTS
    {
        [XmlIgnore]
        public DateTime? DataOpcaoFGTS { get; set; }

        [XmlElement(ElementName = "dtOpcFGTS", Order = 2)]
        public string DataOpcaoFGTSStr
        {
            get
            {
                // A null date returns null, so the element is left out; otherwise the time is
                // dropped, so 2019-03-07 14:30 gives 2019-03-07.
                if (DataOpcaoFGTS == null)
                    return null;
                return DataOpcaoFGTS.Value.Date.ToString("yyyy-MM-dd");
            }
            // The setter ignores its input, so deserializing leaves DataOpcaoFGTS null.
            set { }
        }
    }
}

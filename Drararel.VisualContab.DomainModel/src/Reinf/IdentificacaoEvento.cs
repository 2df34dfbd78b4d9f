/*
 * Event identification block, written as tpAmb, procEmi and verProc. Both constructors default
 * procEmi to 1 and verProc to VISUALCONTAB. The one taking tipoAmbiente chains to the empty one,
 * which leaves tpAmb at 0.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf
{
    [Serializable]
    public class IdentificacaoEvento
    {
        [XmlElement(ElementName = "tpAmb", Order = 1)]
        public int TipoAmbiente { get; set; }

        [XmlElement(ElementName = "procEmi", Order = 2)]
        public int ProcessoEmissao { get; set; }

        [XmlElement(ElementName = "verProc", Order = 3)]
        public string VersaoProcesso { get; set; }

        public IdentificacaoEvento()
        {
            ProcessoEmissao = 1;
            VersaoProcesso = "VISUALCONTAB";
        }

        public IdentificacaoEvento(int tipoAmbiente) : this()
        {
            TipoAmbiente = tipoAmbiente;
        }
    }
}

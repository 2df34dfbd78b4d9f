/*
 * Earlier-period reference for a termination. perRef is written from PeriodoReferencia as
 * year-month, so any day in March 2024 gives "2024-03". The ideEstabLot list starts empty and
 * writes one element per item.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensoes;

namespace Drararel.VisualContab.DomainModel.eSocial.S2299
{
    [Serializable]
    public class IdentificacaoPeriodoDesligamento
    {
        [XmlIgnore]
        public DateTime PeriodoReferencia { get; set; }

        [XmlElement(ElementName = "perRef", Order = 1)]
        public string PeriodoStr { get => PeriodoReferencia.ToString("yyyy-MM"); set { } }

        [XmlElement(ElementName = "ideEstabLot", Order = 2)]
        public List<IdentificacaoEstabelecimentoLotacaoDesligamento> IdentificacaoEstabelecimentoLotacao { get; set; } = new List<IdentificacaoEstabelecimentoLotacaoDesligamento>();
    }
}

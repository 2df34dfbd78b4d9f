/*
 * Plain data holder for an accounting entry's settings: a description, integer codes for
 * bookkeeping type, cash type and nature, integer fields for each tax base, and an optional CPRB
 * rate.
 */
namespace Drararel.VisualContab.Services.EscritaFiscal.DTO
{
    public class ContabilDTO
    {
        public int ContabilId { get; set; }
        public string Descricao { get; set; }
        public int TipoEscrita { get; set; }
        public int TipoCaixa { get; set; }
        public int Natureza { get; set; }
        public int Faturamento { get; set; }
        public int Cofins { get; set; }
        public int Pis { get; set; }
        public int Funrural { get; set; }
        public int BaseIrpj { get; set; }
        public int BaseCsll { get; set; }
        public int Cprb { get; set; }
        public double? AliquotaCPRB { get; set; }
    }
}

/*
 * Plain settable properties for a ClienteFornecedor record: id, Nome, TipoInscricaoId with Cnpj,
 * an optional IndicativoContribuicaoCPRB, and CpfProdutorRural.
 */
namespace Drararel.VisualContab.Services.Geral.DTO
{
    public class ClienteFornecedorDTO
    {
        public int ClienteFornecedorId { get; set; }
        public string Nome { get; set; }
        public int TipoInscricaoId { get; set; }
        public string Cnpj { get; set; }
        public int? IndicativoContribuicaoCPRB { get; set; }
        public string CpfProdutorRural { get; set; }
    }
}

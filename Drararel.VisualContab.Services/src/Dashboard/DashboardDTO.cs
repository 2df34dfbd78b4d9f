/*
 * Carries the dashboard summary filled by DashboardService: the client's identification from its
 * control record, plus monthly counts of companies, processed payrolls and eSocial submissions.
 */
namespace Drararel.VisualContab.Services.Dashboard
{
    public class DashboardDTO
    {
        public int CodigoCliente { get; set; }

        public string? Nome { get; set; }

        public string? Fantasia { get; set; }

        public string? Versao { get; set; }

        public string? Cnpj { get; set; }

        public int QuantidadeEnvioESocialMesAtual { get; set; }

        public int QuantidadeEnvioESocialMesAtualPendente { get; set; }

        public int QuantidadeEmpresaFolha { get; set; }

        public int QuantidadeFolhaProcessada { get; set; }

        public int QuantidadeEmpresaESocial { get; set; }
    }
}

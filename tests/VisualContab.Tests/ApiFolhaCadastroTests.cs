/*
 * Payroll registers: each test checks one validation message and a full round trip. Departamento
 * and Sindicato also create a row of their own and require its text inside the PDF report. Rows
 * made for reports or as dependencies are deleted in finally blocks.
 */
using System.Net.Http.Json;
using Xunit;

namespace VisualContab.Tests
{
    /// <summary>Web API payroll registers: round trips, a validation message, PDF reports.</summary>
    [Collection("database")]
    public class ApiFolhaCadastroTests : ApiTestBase
    {
        public ApiFolhaCadastroTests(ApiFixture api) : base(api) { }

        [Fact]
        public async Task Departamento_RoundTrip_Validation_AndPdf()
        {
            await Invalido("/FolhaPagamento/Departamento", new { descricao = "" }, "Descrição deve estar preenchida");
            await RoundTrip("/FolhaPagamento/Departamento", "departamentoId", "descricao", new() { ["descricao"] = "DEPTO TESTE API" }, "descricao");
            // A separate row serves the report, since the round trip above has already deleted its
            // own.
            var id = await Criar("/FolhaPagamento/Departamento", new { descricao = "DEPTO RELATORIO API" }, "departamentoId");
            try { Assert.Contains("DEPTO RELATORIO API", await Pdf($"/FolhaPagamento/Departamento/Report?codigo={id}")); }
            finally { await Client.DeleteAsync($"/FolhaPagamento/Departamento?id={id}"); }
        }
        [Fact]
        public async Task Sindicato_RoundTrip_Validation_AndPdf()
        {
            // The two CNPJs differ only in their check digits: for 112223330001 the first check
            // digit works out to 8 and the second to 1, so "...0181" passes and "...0100" must
            // give the error.
            await Invalido("/FolhaPagamento/Sindicato", new { nome = "SIND X", cnpj = "11222333000100", patronal = 0, cep = "01001000" }, "CNPJ inválido");
            // Builds a valid Sindicato body for a given name, so the round trip and the report row
            // differ only in name.
            Dictionary<string, object> Corpo(string nome) => new() { ["nome"] = nome, ["cnpj"] = "11222333000181", ["patronal"] = 0, ["cep"] = "01001000" };
            await RoundTrip("/FolhaPagamento/Sindicato", "sindicatoId", "nome", Corpo("SIND TESTE API"), "nome");
            var id = await Criar("/FolhaPagamento/Sindicato", Corpo("SIND RELATORIO API"), "sindicatoId");
            try { Assert.Contains("SIND RELATORIO API", await Pdf($"/FolhaPagamento/Sindicato/Report?codigo={id}")); }
            finally { await Client.DeleteAsync($"/FolhaPagamento/Sindicato?id={id}"); }
        }

        [Fact]
        public async Task Cbo_And_Funcao_RoundTrips_AndValidation()
        {
            await Invalido("/FolhaPagamento/CBO", new { descricao = "CBO X", codigoCBO = "" }, "Codigo deve conter um valor");
            await RoundTrip("/FolhaPagamento/CBO", "cboId", "descricao", new() { ["descricao"] = "CBO TESTE API", ["codigoCBO"] = "999901" }, "descricao");
            // Funcao needs an existing CBO, so one is made here and deleted after the Funcao
            // checks.
            var cbo = await Criar("/FolhaPagamento/CBO", new { descricao = "CBO DA FUNCAO API", codigoCBO = "999902" }, "cboId");
            try
            {
                // A Funcao without cboId must get the CBO-required message.
                await Invalido("/FolhaPagamento/Funcao", new { descricao = "FUNCAO X" }, "CBO deve ser selecionado");
                await RoundTrip("/FolhaPagamento/Funcao", "funcaoId", "descricao", new() { ["descricao"] = "FUNCAO TESTE API", ["cboId"] = cbo }, "descricao");
            }
            finally { await Client.DeleteAsync($"/FolhaPagamento/CBO?id={cbo}"); }
        }

        [Fact]
        public async Task Epi_RoundTrip_AndValidation()
        {
            // An empty description must give the Descricao message.
            await Invalido("/FolhaPagamento/Epi", new { descricao = "" }, "Descricao deve conter um valor");
            await RoundTrip("/FolhaPagamento/Epi", "epiId", "descricao", new() { ["descricao"] = "EPI TESTE API", ["certificado"] = "12345" }, "descricao");
        }
    }
}

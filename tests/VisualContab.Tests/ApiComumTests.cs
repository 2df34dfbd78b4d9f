/*
 * Covers the shared Web API services: login and alias tokens, the dashboard's payroll count,
 * lookup lists, the bearer requirement, municipality by CEP and the Swagger page. The dashboard
 * test writes FolhaProcessada rows straight through EntitiesContext, bypassing the API. It then
 * compares the count the API reports before and after each insert.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using Drararel.VisualContab.DataAccess.Context;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Xunit;

namespace VisualContab.Tests
{
    /// <summary>Web API: login, dashboard, lookups, Escritorio, CEP, Swagger.</summary>
    [Collection("database")]
    public class ApiComumTests : ApiTestBase
    {
        public ApiComumTests(ApiFixture api) : base(api) { }

        [Fact]
        public async Task Login_GivesToken_WrongPasswordGivesLoginServiceMessage_AndAlias()
        {
            var ok = await Json(await Client.PostAsJsonAsync("/Seguranca", new { login = "admin", senha = "admin", alias = "base" }));
            // A JWT has three dot-separated parts (header, payload and signature), so a split into
            // 3 checks the token's shape.
            Assert.Equal(3, ok.GetProperty("token").GetString().Split('.').Length);
            var errado = await Client.PostAsJsonAsync("/Seguranca", new { login = "admin", senha = "errada", alias = "base" });
            Assert.Equal(HttpStatusCode.BadRequest, errado.StatusCode);
            Assert.Contains("Usuário/senha ou alias inválidos!", System.Text.RegularExpressions.Regex.Unescape(await errado.Content.ReadAsStringAsync()));
            var alias = await Json(await Client.PostAsJsonAsync("/Seguranca/Alias", new { alias = "base" }));
            Assert.False(string.IsNullOrEmpty(alias.GetProperty("token").GetString()));
        }

        [Fact]
        public async Task Dashboard_CountsThisMonthsProcessedPayroll_NotAnotherMonths()
        {
            // mes is the first day of the current month; outroMes is a fixed past month that must
            // not be counted.
            var mes = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            var outroMes = new DateTime(2024, 8, 1);
            using var db = new EntitiesContext();
            // Existing rows of company 1 for both months are removed first, so the test doesn't
            // depend on earlier runs.
            db.FolhaProcessada.RemoveRange(db.FolhaProcessada.Where(f => f.EmpresaId == 1 && (f.Periodo == mes || f.Periodo == outroMes)));
            db.SaveChanges();
            async Task<int> Processadas() => (await Get("/Dashboard")).GetProperty("quantidadeFolhaProcessada").GetInt32();
            var antes = await Processadas();
            try
            {
                db.FolhaProcessada.Add(new FolhaProcessada { EmpresaId = 1, Periodo = outroMes });
                db.SaveChanges();
                // A row in another month leaves the count unchanged.
                Assert.Equal(antes, await Processadas());
                db.FolhaProcessada.Add(new FolhaProcessada { EmpresaId = 1, Periodo = mes });
                db.SaveChanges();
                // A row in the current month raises it by one.
                Assert.Equal(antes + 1, await Processadas());
            }
            finally
            {
                db.FolhaProcessada.RemoveRange(db.FolhaProcessada.Where(f => f.EmpresaId == 1 && (f.Periodo == mes || f.Periodo == outroMes)));
                db.SaveChanges();
            }
        }

        [Fact]
        public async Task LookupLists()
        {
            Assert.Contains("\"SP\"", (await Get("/Lookup/Estado")).GetRawText());
            Assert.Equal(System.Text.Json.JsonValueKind.Array, (await Get("/Lookup/Departamento")).ValueKind);
            Assert.Equal(System.Text.Json.JsonValueKind.Array, (await Get("/Lookup/Empresa")).ValueKind);
        }

        [Fact]
        public async Task Empresa_Contador_Escritorio_NeedToken()
        {
            foreach (var rota in new[] { "/Escritorio", "/Empresa", "/Contador" })
            {
                // A per-request Authorization header is used instead of the client's default one,
                // so this request carries the invalid token "x" and must get 401.
                using var semToken = new HttpRequestMessage(HttpMethod.Get, rota);
                semToken.Headers.Authorization = new AuthenticationHeaderValue("Bearer", "x");
                Assert.Equal(HttpStatusCode.Unauthorized, (await Client.SendAsync(semToken)).StatusCode);
                // The same route with the fixture's token must answer 200.
                Assert.Equal(HttpStatusCode.OK, (await Client.GetAsync(rota)).StatusCode);
            }
        }

        [Fact]
        public async Task MunicipioAndCep()
        {
            Assert.NotEqual(0, (await Get("/Municipio")).GetArrayLength());
            // The CEP is sent with its hyphen, and the answer must point at municipality 1.
            var cep = await Get("/Municipio/GetMunicipioCep?cep=01001-000");
            Assert.Equal(1, cep.GetProperty("municipioId").GetInt32());
        }

        [Fact]
        public async Task SwaggerUi()
        {
            var resposta = await Client.GetAsync("/swagger/index.html");
            Assert.Equal(HttpStatusCode.OK, resposta.StatusCode);
            Assert.Contains("swagger", await resposta.Content.ReadAsStringAsync());
        }
    }
}

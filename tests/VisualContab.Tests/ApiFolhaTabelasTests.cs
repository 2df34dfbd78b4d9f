/*
 * Checks each payroll table route of the Web API the same way: a POST with one broken field must
 * answer 400 with the service's own message, then RoundTrip from ApiTestBase creates, lists,
 * reads, updates and deletes a valid row. The Evento tests also use caller-chosen codes and
 * paging, and the Particularidade test walks its routes by hand, since it reads through
 * ByTrabalhador and a GET by id rather than Details. The tests share the xUnit collection
 * "database" and remove their rows in finally.
 */
using System.Net;
using System.Net.Http.Json;
using Xunit;

namespace VisualContab.Tests
{
    /// <summary>Web API payroll tables: round trips and each service's validation message.</summary>
    [Collection("database")]
    public class ApiFolhaTabelasTests : ApiTestBase
    {
        public ApiFolhaTabelasTests(ApiFixture api) : base(api) { }

        [Fact]
        public async Task Dissidio_RoundTrip_AndValidation()
        {
            // Without dataDissidio the POST is refused; the round trip sends the date.
            await Invalido("/FolhaPagamento/Dissidio", new { tipo = "A", descricao = "DISSIDIO X" }, "Data Dissidio deve conter uma data");
            await RoundTrip("/FolhaPagamento/Dissidio", "dissidioId", "descricao", new() { ["tipo"] = "A", ["descricao"] = "DISSIDIO TESTE API", ["dataDissidio"] = "2024-05-01" }, "descricao");
        }

        [Fact]
        public async Task Tomador_RoundTrip_AndValidation()
        {
            // The two CNPJs differ only in their last two digits; the service refuses the first
            // and accepts the second.
            await Invalido("/FolhaPagamento/Tomador", new { nome = "TOMADOR X", tipoInscricaoId = 1, cnpj = "11444777000100" }, "CNPJ inválido");
            await RoundTrip("/FolhaPagamento/Tomador", "tomadorId", "nome", new() { ["nome"] = "TOMADOR TESTE API", ["tipoInscricaoId"] = 1, ["cnpj"] = "11444777000161" }, "nome");
        }

        [Fact]
        public async Task PlanoSaude_RoundTrip_AndValidation()
        {
            // Without registroANS the POST is refused; the round trip sends six digits.
            await Invalido("/FolhaPagamento/PlanoSaude", new { nome = "PLANO X", cnpj = "11444777000161" }, "RegistroANS deve conter um valor de 6 digitos");
            await RoundTrip("/FolhaPagamento/PlanoSaude", "planoSaudeId", "nome", new() { ["nome"] = "PLANO TESTE API", ["cnpj"] = "11444777000161", ["registroANS"] = "123456" }, "nome");
        }

        [Fact]
        public async Task Fapi_RoundTrip_AndValidation()
        {
            // natureza 2 is refused with this message, while 0 passes in the round trip.
            await Invalido("/FolhaPagamento/FAPI", new { nome = "FAPI X", cnpj = "11444777000161", natureza = 2 }, "A propriedade Natureza deve estar preenchida.");
            await RoundTrip("/FolhaPagamento/FAPI", "fapiId", "nome", new() { ["nome"] = "FAPI TESTE API", ["cnpj"] = "11444777000161", ["natureza"] = 0 }, "nome");
        }

        [Fact]
        public async Task Feriado_RoundTrip_AndValidation()
        {
            // Tipo 2 without a UF is refused, and the expected message keeps its double space;
            // tipo 1 passes with no UF.
            await Invalido("/FolhaPagamento/Feriado", new { descricao = "FERIADO X", data = "2024-07-09", tipo = 2 }, "UF  é obrigatório.");
            await RoundTrip("/FolhaPagamento/Feriado", "feriadoId", "descricao", new() { ["descricao"] = "FERIADO TESTE API", ["data"] = "2024-11-20", ["tipo"] = 1, ["fixo"] = 1 }, "descricao");
        }

        [Fact]
        public async Task Evento_RoundTrip_AndValidation()
        {
            // An empty description is refused even with a code supplied.
            await Invalido("/FolhaPagamento/Evento", new { eventoId = 9902, descricao = "" }, "Descrição deve conter um valor.");
            // The code is the caller's; RubricaId names a seeded rubric nature (Tabela 03).
            await RoundTrip("/FolhaPagamento/Evento", "eventoId", "descricao", new() { ["eventoId"] = 9901, ["descricao"] = "EVENTO TESTE API", ["proventoDesconto"] = 0,
                ["tipo"] = 1, ["rubricaId"] = 1000, ["chaveESocial"] = 1000 }, "descricao");
        }

        [Fact]
        public async Task Evento_ListPageOne_HoldsTheThirdAndFourthRows()
        {
            // Five codes with two rows a page give three pages, the last holding one row.
            var ids = new[] { 9911, 9912, 9913, 9914, 9915 };
            try
            {
                // The first one has no eSocial key, which is not required.
                foreach (var id in ids)
                    await Criar("/FolhaPagamento/Evento", new { eventoId = id, descricao = $"EVENTO PAGINA API {id}", proventoDesconto = 0, tipo = 1, rubricaId = 1000, chaveESocial = id == ids[0] ? 0 : 1000 }, "eventoId");
                // The description filter matches the five rows sharing that prefix; page=1 with
                // pageSize=2 is expected to hold the third and fourth, so this route counts pages
                // from 0.
                var pagina = await Get("/FolhaPagamento/Evento?descricao=EVENTO%20PAGINA%20API&page=1&pageSize=2");
                Assert.Equal(new[] { 9913, 9914 }, pagina.GetProperty("items").EnumerateArray().Select(i => i.GetProperty("eventoId").GetInt32()));
                Assert.Equal(3, pagina.GetProperty("totalPages").GetInt32()); // the fifth row makes a third page
            }
            finally
            {
                // Each code is deleted whether or not it was created; statuses are not checked.
                foreach (var id in ids) await Client.DeleteAsync($"/FolhaPagamento/Evento?id={id}");
            }
        }

        [Fact]
        public async Task Particularidade_CreateListGetUpdateDelete_AndValidation()
        {
            const string rota = "/FolhaPagamento/Particularidade";
            // Without trabalhadorId the POST is refused.
            await Invalido(rota, new { empresaId = 1, eventoId = 9901, anoInicial = 2024 }, "Trabalhador é obrigatório.");
            // The same dictionary is reused for the PUT once the new id is added to it.
            var corpo = new Dictionary<string, object> { ["empresaId"] = 1, ["trabalhadorId"] = 9901, ["eventoId"] = 9901, ["anoInicial"] = 2024, ["valor"] = 123.45 };
            var id = await Criar(rota, corpo, "particularidadeId");
            try
            {
                // The trailing comma in the searched text keeps an id such as 12 from matching
                // 123.
                Assert.Contains($"\"particularidadeId\":{id},", (await Get($"{rota}/ByTrabalhador/9901?empresaId=1")).GetRawText());
                corpo["particularidadeId"] = id;
                corpo["valor"] = 200;
                await Json(await Client.PutAsJsonAsync(rota, corpo), HttpStatusCode.Accepted);
                // The GET by id returns the row with the PUT's value.
                Assert.Equal(200, (await Get($"{rota}/{id}")).GetProperty("valor").GetDouble());
            }
            finally { await Json(await Client.DeleteAsync($"{rota}?id={id}"), HttpStatusCode.Accepted); }
            // After the delete, the GET by id answers 204 No Content rather than 404.
            Assert.Equal(HttpStatusCode.NoContent, (await Client.GetAsync($"{rota}/{id}")).StatusCode);
        }
    }
}

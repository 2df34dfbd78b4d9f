using System.Net;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using Xunit;

namespace VisualContab.Tests
{
    /// <summary>Helpers for the Web API tests: JSON calls through the fixture's client.</summary>
    public abstract class ApiTestBase
    {
        protected readonly ApiFixture api;
        protected HttpClient Client => api.Client;

        protected ApiTestBase(ApiFixture api) => this.api = api;

        protected async Task<JsonElement> Json(HttpResponseMessage resposta, HttpStatusCode esperado = HttpStatusCode.OK)
        {
            var corpo = await resposta.Content.ReadAsStringAsync();
            Assert.True(resposta.StatusCode == esperado, $"{resposta.RequestMessage.Method} {resposta.RequestMessage.RequestUri}: {(int)resposta.StatusCode} {corpo}");
            return corpo.Length == 0 ? default : JsonDocument.Parse(corpo).RootElement.Clone();
        }

        protected async Task<JsonElement> Get(string url) => await Json(await Client.GetAsync(url));

        /// <summary>POST that must succeed (200): the new row's id from item2.</summary>
        protected async Task<int> Criar(string rota, object corpo, string id) =>
            (await Json(await Client.PostAsJsonAsync(rota, corpo))).GetProperty("item2").GetProperty(id).GetInt32();

        /// <summary>
        /// An employee ("F") of company 1 through POST /FolhaPagamento/Trabalhador: sex, race, marital status, education and
        /// admission type are the first entries of their lookup lists; department and union are the caller's. The saved row (item2).
        /// </summary>
        protected async Task<JsonElement> Funcionario(string nome, string cpf, int departamento, int sindicato)
        {
            async Task<int> Primeiro(string lista) => int.Parse((await Get($"/Lookup/{lista}"))[0].GetProperty("value").GetString());
            var corpo = new Dictionary<string, object>
            {
                ["nome"] = nome, ["tipo"] = "F", ["empresaId"] = 1, ["cpf"] = cpf, ["dataNascimento"] = "1990-03-10", ["dataAdmissao"] = "2024-01-02",
                ["dataOpcao"] = "2024-01-02", ["municipioId"] = 1, ["nacionalidadeId"] = 1058, ["paisNascimentoId"] = 1058, ["localNascimentoId"] = 1,
                ["vinculoId"] = 1, ["categoriaId"] = 1, ["categoriaESocialId"] = 101, ["departamentoId"] = departamento, ["sindicatoId"] = sindicato,
                ["matriculaESocial"] = "MAT-" + cpf
            };
            foreach (var lista in new[] { "Sexo", "Raca", "EstadoCivil", "Instrucao", "Admissao" })
                corpo[char.ToLower(lista[0]) + lista[1..] + "Id"] = await Primeiro(lista);
            return (await Json(await Client.PostAsJsonAsync("/FolhaPagamento/Trabalhador", corpo))).GetProperty("item2");
        }

        /// <summary>GET of a report: a PDF; its text.</summary>
        protected async Task<string> Pdf(string url)
        {
            var resposta = await Client.GetAsync(url);
            var bytes = await resposta.Content.ReadAsByteArrayAsync();
            Assert.True(resposta.IsSuccessStatusCode, Encoding.UTF8.GetString(bytes));
            var texto = Encoding.Latin1.GetString(bytes);
            Assert.StartsWith("%PDF", texto);
            return texto;
        }

        /// <summary>
        /// BaseController round trip: POST creates (id given by the service), the list finds it by
        /// its text, Details reads it, PUT changes the text, DELETE removes it.
        /// </summary>
        protected async Task RoundTrip(string rota, string id, string campo, Dictionary<string, object> corpo, string filtro)
        {
            var texto = (string)corpo[campo];
            var criado = await Json(await Client.PostAsJsonAsync(rota, corpo));
            Assert.True(criado.GetProperty("item1").GetBoolean());
            var novo = criado.GetProperty("item2").GetProperty(id).GetInt32();
            try
            {
                var lista = await Get($"{rota}?{filtro}={Uri.EscapeDataString(texto)}");
                Assert.Contains(texto, lista.GetRawText());
                var lido = await Get($"{rota}/Details?id={novo}");
                Assert.Equal(texto, lido.GetProperty(campo).GetString());
                var alterado = new Dictionary<string, object>(corpo) { [id] = novo, [campo] = texto + "X" };
                Assert.True((await Json(await Client.PutAsJsonAsync(rota, alterado), HttpStatusCode.Accepted)).GetProperty("item1").GetBoolean());
                Assert.Equal(texto + "X", (await Get($"{rota}/Details?id={novo}")).GetProperty(campo).GetString());
            }
            finally
            {
                await Json(await Client.DeleteAsync($"{rota}?id={novo}"), HttpStatusCode.Accepted);
            }
            var depois = await Client.GetAsync($"{rota}/Details?id={novo}");
            Assert.DoesNotContain(texto, await depois.Content.ReadAsStringAsync());
        }

        /// <summary>POST with a mistake the service checks: 400 holding its validation message.</summary>
        protected async Task Invalido(string rota, object corpo, string mensagem)
        {
            var resposta = await Client.PostAsJsonAsync(rota, corpo);
            var texto = await resposta.Content.ReadAsStringAsync();
            Assert.True(resposta.StatusCode == HttpStatusCode.BadRequest, $"{(int)resposta.StatusCode} {texto}");
            Assert.Contains(mensagem, JsonDocument.Parse(texto).RootElement.GetRawText().Replace("\\u00E9", "é").Replace("\\u00E3", "ã"));
        }
    }
}

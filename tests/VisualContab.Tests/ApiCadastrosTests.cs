/*
 * Drives the Web API's registers over HTTPS through the shared client: create a row, find it in a
 * list, change it, read it back, then delete it. Rows that others depend on (ClienteFornecedor for
 * a title, Departamento, CBO and Funcao or Sindicato for a worker) are made first and removed in
 * finally blocks, dependents before what they reference. That way a failed assertion still leaves
 * no test rows behind. The settlement test builds a receivable of 100 and reads its balance after
 * changing a settlement.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Xunit;

namespace VisualContab.Tests
{
    /// <summary>Web API registers: Empresa, Contador, ClienteFornecedor, Financeiro and its settlements, Contabil, Trabalhador.</summary>
    [Collection("database")]
    public class ApiCadastrosTests : ApiTestBase
    {
        public ApiCadastrosTests(ApiFixture api) : base(api) { }

        /// <summary>
        /// Controllers with their own routes: POST Create answers 202 with the row, the list finds it,
        /// PUT without id is refused (400), PUT changes the text, GetById reads it, DELETE removes it.
        /// </summary>
        private async Task RoundTripCreate(string rota, string id, string campo, Dictionary<string, object> corpo, string getById)
        {
            // The field under test must hold a string, because the cast throws otherwise; the same
            // text later filters the list and builds the changed value.
            var texto = (string)corpo[campo];
            // Create must answer 202 Accepted with the stored row, and the generated id is read
            // from it as an int.
            var novo = (await Json(await Client.PostAsJsonAsync($"{rota}/Create", corpo), HttpStatusCode.Accepted)).GetProperty(id).GetInt32();
            // From here on the row exists, so the delete in finally runs even when an assertion
            // below fails.
            try
            {
                // The filter value is escaped for the query string, and the check only asks that
                // the text appears somewhere in the raw JSON of the list.
                Assert.Contains(texto, (await Get($"{rota}?{campo}={Uri.EscapeDataString(texto)}")).GetRawText());
                // A copy of the body with id 0 is sent, leaving corpo unchanged for the next call;
                // an update without an id must be refused with 400.
                await Json(await Client.PutAsJsonAsync(rota, new Dictionary<string, object>(corpo) { [id] = 0 }), HttpStatusCode.BadRequest);
                // For example, "CLIFOR TESTE API" is sent back as "CLIFOR TESTE APIX" under the
                // real id.
                await Json(await Client.PutAsJsonAsync(rota, new Dictionary<string, object>(corpo) { [id] = novo, [campo] = texto + "X" }), HttpStatusCode.Accepted);
                // getById ends with its query key, so "=" plus the id completes it, as in
                // "/ClienteFornecedor/GetById?clienteFornecedorId=" followed by the id.
                Assert.Equal(texto + "X", (await Get($"{getById}={novo}")).GetProperty(campo).GetString());
            }
            finally { await Json(await Client.DeleteAsync($"{rota}?id={novo}"), HttpStatusCode.Accepted); }
            // Once the row is deleted, reading it by id answers 204 No Content.
            Assert.Equal(HttpStatusCode.NoContent, (await Client.GetAsync($"{getById}={novo}")).StatusCode);
        }

        /// <summary>
        /// Creates a client or supplier with a fixed CNPJ and returns the id from the 202 answer;
        /// callers delete it themselves.
        /// </summary>
        private async Task<int> NovoClienteFornecedor(string nome) =>
            (await Json(await Client.PostAsJsonAsync("/ClienteFornecedor/Create", new { nome, tipoInscricaoId = 1, cnpj = "11444777000161" }), HttpStatusCode.Accepted))
                .GetProperty("clienteFornecedorId").GetInt32();

        /// <summary>
        /// Takes the first receivable whose documento matches. It fails if the list is empty, so
        /// each test uses its own document number.
        /// </summary>
        private async Task<JsonElement> Titulo(string documento) => (await Get($"/Financeiro?tipo=Receber&documento={documento}")).GetProperty("items")[0];

        /// <summary>A receivable of 100 (Create answers without a body, so the id comes from the list).</summary>
        private async Task<int> NovoFinanceiro(int clifor, string documento)
        {
            // The title is posted with tipo "R", while the list in Titulo filters with
            // tipo=Receber; its value of 100 is what the settlement test measures against.
            await Json(await Client.PostAsJsonAsync("/Financeiro/Create", new { empresaId = 1, tipo = "R", clienteFornecedorId = clifor, documento, parcela = 1,
                emissao = "2024-01-10", valor = 100, vencimento = "2024-02-10", descricao = "TITULO API", usuarioId = 1 }));
            return (await Titulo(documento)).GetProperty("financeiroId").GetInt32();
        }

        [Fact]
        public async Task Empresa_RoundTrip_AndValidation()
        {
            // A complete, valid Empresa; the invalid case below copies it and changes only the
            // name, so the error can come only from the empty name.
            var corpo = new Dictionary<string, object> { ["nome"] = "EMPRESA TESTE API", ["cnpj"] = "11444777000161", ["tipoInscricaoId"] = 1, ["contadorId"] = 1,
                ["municipioId"] = 1, ["inicioAtivdade"] = "2021-01-01", ["tipoCertificado"] = 0 };
            await Invalido("/Empresa", new Dictionary<string, object>(corpo) { ["nome"] = "" }, "Nome deve conter um valor");
            await RoundTrip("/Empresa", "empresaId", "nome", corpo, "nome");
        }

        [Fact]
        public async Task Contador_RoundTrip_AndValidation()
        {
            // municipioId 0 points at no municipality, which must give the municipality-exists
            // message.
            await Invalido("/Contador", new { nome = "CONTADOR X", municipioId = 0 }, "Municipio deve existir na tabela de municipios");
            await RoundTrip("/Contador", "contadorId", "nome", new() { ["nome"] = "CONTADOR TESTE API", ["cpf"] = "52998224725", ["municipioId"] = 1 }, "nome");
        }

        /// <summary>
        /// ClienteFornecedor creates through its own /Create route and answers with the row, so it
        /// goes through RoundTripCreate.
        /// </summary>
        [Fact]
        public async Task ClienteFornecedor_CreateListGetUpdateDelete() =>
            await RoundTripCreate("/ClienteFornecedor", "clienteFornecedorId", "nome",
                new() { ["nome"] = "CLIFOR TESTE API", ["tipoInscricaoId"] = 1, ["cnpj"] = "11444777000161" }, "/ClienteFornecedor/GetById?clienteFornecedorId");

        [Fact]
        public async Task Financeiro_CreateListUpdateDelete_AndValidation()
        {
            // A title needs a client or supplier, so one is created first and deleted in the
            // finally block below.
            var clifor = await NovoClienteFornecedor("CLIFOR FINANCEIRO API");
            try
            {
                // A value of 0 is refused, because the rule rejects values less than or equal to
                // zero.
                await Invalido("/Financeiro/Create", new { empresaId = 1, tipo = "R", clienteFornecedorId = clifor, valor = 0 }, "Valor não pode ser menor ou igual a zero.");
                var id = await NovoFinanceiro(clifor, "DOC-API-9");
                // The update sends parcela as the string "1", while Create sent the number 1, so
                // the API has to accept both forms.
                await Json(await Client.PutAsJsonAsync("/Financeiro", new { financeiroId = id, empresaId = 1, tipo = "R", clienteFornecedorId = clifor, documento = "DOC-API-9",
                    parcela = "1", emissao = "2024-01-10", valor = 150, vencimento = "2024-02-10", descricao = "TITULO API", usuarioId = 1 }), HttpStatusCode.Accepted);
                // With no settlements, the balance follows the new value: 150.
                Assert.Equal(150, (await Titulo("DOC-API-9")).GetProperty("saldo").GetDouble());
                await Json(await Client.DeleteAsync($"/Financeiro?id={id}"), HttpStatusCode.Accepted);
                // After the delete, the same filter finds no titles at all.
                Assert.Equal(0, (await Get("/Financeiro?tipo=Receber&documento=DOC-API-9")).GetProperty("totalCount").GetInt32());
            }
            finally { await Client.DeleteAsync($"/ClienteFornecedor?id={clifor}"); }
        }

        [Fact]
        public async Task FinanceiroBaixa_CreateListUpdateDelete_AndValidation()
        {
            const string rota = "/Financeiro/FinanceiroBaixa";
            var clifor = await NovoClienteFornecedor("CLIFOR BAIXA API");
            var titulo = await NovoFinanceiro(clifor, "DOC-API-10");
            try
            {
                // The title owes 100, so a settlement of 400 must be refused.
                await Invalido($"{rota}/Create", new { financeiroId = titulo, dataBaixa = "2024-02-01", valor = 400, especieId = 1 }, "Valor da baixa maior que o valor devido");
                await Json(await Client.PostAsJsonAsync($"{rota}/Create", new { financeiroId = titulo, dataBaixa = "2024-02-01", valor = 40, especieId = 1 }));
                // The settlement list for a title is a bare array; the only entry is the
                // settlement just posted.
                var baixa = (await Get($"{rota}?financeiroId={titulo}"))[0].GetProperty("financeiroBaixaId").GetInt32();
                // The settlement is changed from 40 to 60, with another especie.
                await Json(await Client.PutAsJsonAsync(rota, new { financeiroBaixaId = baixa, financeiroId = titulo, dataBaixa = "2024-02-01", valor = 60, especieId = 2 }), HttpStatusCode.Accepted);
                // 100 - 60 = 40 shows that the update replaced the first amount; had the 40 also
                // remained, the balance would be 0.
                Assert.Equal(40, (await Titulo("DOC-API-10")).GetProperty("saldo").GetDouble());
                await Json(await Client.DeleteAsync($"{rota}?id={baixa}"), HttpStatusCode.Accepted);
                Assert.Equal(0, (await Get($"{rota}?financeiroId={titulo}")).GetArrayLength());
            }
            finally
            {
                // The title goes first and the client or supplier after it, since the title refers
                // to it.
                await Client.DeleteAsync($"/Financeiro?id={titulo}");
                await Client.DeleteAsync($"/ClienteFornecedor?id={clifor}");
            }
        }

        /// <summary>
        /// Contabil reads back by a plain "id" key, unlike ClienteFornecedor.
        /// </summary>
        [Fact]
        public async Task Contabil_CreateListGetUpdateDelete() =>
            await RoundTripCreate("/Contabil", "contabilId", "descricao", new() { ["descricao"] = "CONTA TESTE API", ["natureza"] = 1 }, "/Contabil/GetById?id");

        [Fact]
        public async Task Trabalhador_RoundTrip_Validation_AndPhoto()
        {
            const string rota = "/FolhaPagamento/Trabalhador";
            var depto = await Criar("/FolhaPagamento/Departamento", new { descricao = "DEPTO TRABALHADOR API" }, "departamentoId");
            var cbo = await Criar("/FolhaPagamento/CBO", new { descricao = "CBO TRABALHADOR API", codigoCBO = "999904" }, "cboId");
            // Funcao needs the CBO id, so the three are created in this order and removed in
            // reverse.
            var funcao = await Criar("/FolhaPagamento/Funcao", new { descricao = "FUNCAO TRABALHADOR API", cboId = cbo }, "funcaoId");
            try
            {
                // A partner ("S"): the fields its validation asks for.
                Dictionary<string, object> Socio(string nome) => new() { ["nome"] = nome, ["tipo"] = "S", ["empresaId"] = 1, ["cpf"] = "52998224725",
                    ["dataNascimento"] = "1980-05-01", ["dataAdmissao"] = "2020-01-01", ["dataOpcao"] = "2020-01-01", ["municipioId"] = 1, ["nacionalidadeId"] = 1058,
                    ["categoriaId"] = 11, ["porcentagemCapital"] = 0, ["departamentoId"] = depto, ["funcaoId"] = funcao, ["ocorrenciaId"] = 1 };
                await Invalido(rota, Socio(""), "Nome deve conter um valor");
                await RoundTrip(rota, "trabalhadorIdBanco", "nome", Socio("SOCIO TESTE API"), "nome");
                // A separate worker is created for the photo, so the round trip above keeps its
                // own create and delete.
                var id = await Criar(rota, Socio("SOCIO FOTO API"), "trabalhadorIdBanco");
                try
                {
                    // Posts three bytes as multipart form data in the field "image".
                    using var foto = new MultipartFormDataContent { { new ByteArrayContent(new byte[] { 1, 2, 3 }), "image", "foto.png" } };
                    // UpdateImage answers with a bare JSON boolean, which must be true.
                    Assert.True((await Json(await Client.PostAsync($"{rota}/UpdateImage?id={id}", foto))).GetBoolean());
                    // The bytes 01 02 03 make 24 bits, which split into the 6-bit values 0, 16, 8
                    // and 3, read as "AQID" with no padding.
                    Assert.Equal("AQID", await Client.GetStringAsync($"{rota}/GetImage?id={id}")); // Base64, as text
                }
                finally { await Client.DeleteAsync($"{rota}?id={id}"); }
            }
            finally
            {
                // Funcao is deleted before the CBO it refers to, and the Departamento last.
                await Client.DeleteAsync($"/FolhaPagamento/Funcao?id={funcao}");
                await Client.DeleteAsync($"/FolhaPagamento/CBO?id={cbo}");
                await Client.DeleteAsync($"/FolhaPagamento/Departamento?id={depto}");
            }
        }

        [Fact]
        public async Task Trabalhador_Employee_WithLookupValues_ReadBack()
        {
            var depto = await Criar("/FolhaPagamento/Departamento", new { descricao = "DEPTO FUNCIONARIO API" }, "departamentoId");
            var sindicato = await Criar("/FolhaPagamento/Sindicato", new { nome = "SIND FUNCIONARIO API", cnpj = "11222333000181", patronal = 0, cep = "01001000" }, "sindicatoId");
            // The id stays null until the employee is saved, so the finally block skips that
            // delete if creation failed.
            int? id = null;
            try
            {
                var salvo = await Funcionario("FUNCIONARIO TESTE API", "11144477735", depto, sindicato);
                id = salvo.GetProperty("trabalhadorIdBanco").GetInt32();
                var lido = await Get($"/FolhaPagamento/Trabalhador/Details?id={id}");
                Assert.Equal("FUNCIONARIO TESTE API", lido.GetProperty("nome").GetString());
                Assert.Equal("F", lido.GetProperty("tipo").GetString());
                // Each lookup id that the save answered with must match the id read back from
                // Details.
                foreach (var campo in new[] { "sexoId", "racaId", "estadoCivilId", "instrucaoId", "admissaoId", "departamentoId", "sindicatoId" })
                    Assert.Equal(salvo.GetProperty(campo).GetInt32(), lido.GetProperty(campo).GetInt32());
                // Exactly one match by name: a leftover row with the same name from an earlier run
                // would make this 2.
                Assert.Equal(1, (await Get("/FolhaPagamento/Trabalhador?nome=FUNCIONARIO TESTE API")).GetProperty("totalCount").GetInt32());
            }
            finally
            {
                // The worker is deleted before the Sindicato and Departamento it refers to.
                if (id != null) await Client.DeleteAsync($"/FolhaPagamento/Trabalhador?id={id}");
                await Client.DeleteAsync($"/FolhaPagamento/Sindicato?id={sindicato}");
                await Client.DeleteAsync($"/FolhaPagamento/Departamento?id={depto}");
            }
        }
    }
}

/*
 * Round trip of a UnidadeMedida whose text key the client chooses: an update with an empty key is
 * refused, then it is created, listed, changed, read by id and deleted. The delete sits in a
 * finally block.
 */
using System.Net;
using System.Net.Http.Json;
using Xunit;

namespace VisualContab.Tests
{
    /// <summary>Web API fiscal registers: UnidadeMedida (string key, its own routes).</summary>
    [Collection("database")]
    public class ApiEscritaFiscalTests : ApiTestBase
    {
        public ApiEscritaFiscalTests(ApiFixture api) : base(api) { }

        [Fact]
        public async Task UnidadeMedida_CreateListGetUpdateDelete()
        {
            // The refused update runs before anything is created, so nothing needs cleaning if it
            // fails.
            await Json(await Client.PutAsJsonAsync("/UnidadeMedida", new { unidadeMedidaId = "", descricao = "X" }), HttpStatusCode.BadRequest);
            // The key "ZTA93" is supplied by the test, not generated, and every later call uses
            // it.
            await Json(await Client.PostAsJsonAsync("/UnidadeMedida/Create", new { unidadeMedidaId = "ZTA93", descricao = "UNIDADE TESTE API" }), HttpStatusCode.Accepted);
            try
            {
                // The description filter is sent with its spaces already encoded as %20.
                Assert.Contains("ZTA93", (await Get("/UnidadeMedida?descricao=UNIDADE%20TESTE%20API")).GetRawText());
                await Json(await Client.PutAsJsonAsync("/UnidadeMedida", new { unidadeMedidaId = "ZTA93", descricao = "UNIDADE ALTERADA API" }), HttpStatusCode.Accepted);
                Assert.Equal("UNIDADE ALTERADA API", (await Get("/UnidadeMedida/GetById?id=ZTA93")).GetProperty("descricao").GetString());
            }
            finally { await Json(await Client.DeleteAsync("/UnidadeMedida?id=ZTA93"), HttpStatusCode.Accepted); }
            // After the delete, reading by key answers 204 No Content.
            Assert.Equal(HttpStatusCode.NoContent, (await Client.GetAsync("/UnidadeMedida/GetById?id=ZTA93")).StatusCode);
        }
    }
}

// Stand-in for the government web services and ViaCEP that VisualContab calls over https: the
// EFD-Reinf REST service (POST /recepcao/lotes, GET /consulta/lotes/{protocolo}), the eSocial SOAP
// services (WsEnviarLoteEventos.svc, WsConsultarLoteEventos.svc) and ViaCEP (GET /ws/{cep}/json).
// Same paths as the real hosts, on a local address (--urls, default http://127.0.0.1:5080): the
// code reaches it when VISUALCONTAB_WEBSERVICES_URL holds that address. Lots live in memory only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;

namespace VisualContab.Stubs.WebServices
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            if (string.IsNullOrEmpty(builder.Configuration["urls"]))
                builder.WebHost.UseUrls("http://127.0.0.1:5080");
            var app = builder.Build();

            var reinf = new Reinf();
            var esocial = new ESocial();
            var ceps = LerCeps(Path.Combine(AppContext.BaseDirectory, "ceps.json"));

            app.MapPost("/recepcao/lotes", async (HttpRequest req) =>
            {
                var (aceito, xml) = reinf.Receber(await Ler(req));
                return Results.Content(xml, "application/xml", Encoding.UTF8, aceito ? 201 : 200);
            });
            app.MapGet("/consulta/lotes/{protocolo}", (string protocolo) =>
            {
                var xml = reinf.Consultar(protocolo);
                return xml == null ? Results.NotFound() : Results.Content(xml, "application/xml", Encoding.UTF8, 200);
            });
            app.MapPost("/servicos/empregador/enviarloteeventos/WsEnviarLoteEventos.svc",
                async (HttpRequest req) => Soap(esocial.Enviar(await Ler(req))));
            app.MapPost("/servicos/empregador/consultarloteeventos/WsConsultarLoteEventos.svc",
                async (HttpRequest req) => Soap(esocial.Consultar(await Ler(req))));

            // ViaCEP: 8 digits or 400; an unknown CEP answers {"erro": true} with status 200.
            app.MapGet("/ws/{cep}/json", (string cep) =>
            {
                if (cep.Length != 8 || !cep.All(char.IsDigit)) return Results.BadRequest();
                return ceps.TryGetValue(cep, out var endereco) ? Results.Json(endereco) : Results.Json(new { erro = true });
            });

            app.Run();
        }

        private static async Task<string> Ler(HttpRequest req)
        {
            using (var leitor = new StreamReader(req.Body, Encoding.UTF8))
                return await leitor.ReadToEndAsync();
        }

        private static IResult Soap((bool falha, string envelope) resposta) =>
            Results.Content(resposta.envelope, "text/xml; charset=utf-8", Encoding.UTF8, resposta.falha ? 500 : 200);

        /// <summary>ceps.json: { "ceps": [ { "cep": "01001-000", ... } ] }, keyed by the CEP's digits.</summary>
        private static Dictionary<string, Dictionary<string, string>> LerCeps(string arquivo)
        {
            using var doc = JsonDocument.Parse(File.ReadAllText(arquivo));
            return doc.RootElement.GetProperty("ceps").EnumerateArray()
                .Select(c => c.EnumerateObject().ToDictionary(p => p.Name, p => p.Value.GetString()))
                .ToDictionary(c => new string(c["cep"].Where(char.IsDigit).ToArray()));
        }
    }
}

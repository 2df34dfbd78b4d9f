/*
 * Makes a self-signed pfx, starts the built API with dotnet as a child process that gets ports,
 * certificate and web-service URL through environment variables, and collects its output. It then
 * polls the login route until the API answers and keeps the token as the client's default bearer
 * header. The certificate must exist before the start, and the start before the login. Dispose
 * kills the process tree. DatabaseCollection binds the fixture to the "database" collection, so
 * xUnit builds one instance for every test class in it.
 */
using System.Diagnostics;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using Xunit;

namespace VisualContab.Tests
{
    /// <summary>
    /// Starts the built Web API as a process on ports 15000/15001 with a self-signed pfx and the
    /// stand-in web services, and gives an HttpClient on HTTPS holding a bearer token from POST /Seguranca.
    /// Shared by the "database" collection, so API tests never run beside the repository tests.
    /// </summary>
    public class ApiFixture : IDisposable
    {
        // Ports 15000/15001 unless VC_API_TEST_PORT gives the HTTPS one (HTTP is the one below it).
        public static readonly int Porta = int.TryParse(Environment.GetEnvironmentVariable("VC_API_TEST_PORT"), out var p) ? p : 15001;
        public static readonly string Url = $"https://127.0.0.1:{Porta}";
        /// <summary>
        /// The API process; it must be killed in Dispose, or it keeps holding the ports.
        /// </summary>
        private readonly Process processo;
        /// <summary>
        /// Holds both output streams together; it is locked because the output and error events can
        /// arrive on different threads.
        /// </summary>
        private readonly StringWriter saida = new();

        public HttpClient Client { get; }
        public string Token { get; }

        public ApiFixture()
        {
            // Climbs from the test's bin folder until it reaches the folder holding run-tests.sh,
            // which is taken as the repository root.
            var raiz = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(raiz, "run-tests.sh"))) raiz = Path.GetDirectoryName(raiz.TrimEnd('/'));
            // Same configuration and target as this test build (bin/<Config>/net10.0).
            var config = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd('/')).Parent.Name;
            // For example, tests running from bin/Debug/net10.0 start the API from
            // Drararel.VisualContab.Api/bin/Debug/net10.0 under the root.
            var pasta = Path.Combine(raiz, "Drararel.VisualContab.Api", "bin", config, "net10.0");
            // The pfx goes to the temp folder under a fixed name, and the script runs again on
            // each start.
            var pfx = Path.Combine(Path.GetTempPath(), "visualcontab-tests-api.pfx");
            // The certificate script must exit with 0; otherwise Executar throws with its error
            // output.
            Executar("bash", $"\"{Path.Combine(raiz, "stubs/cert/make-cert.sh")}\" --pfx \"{pfx}\" visualcontab");

            var info = new ProcessStartInfo("dotnet", $"\"{Path.Combine(pasta, "Drararel.VisualContab.Api.dll")}\"")
            {
                WorkingDirectory = pasta, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false
            };
            // HTTP takes the port below HTTPS, for example 15000 for 15001.
            info.Environment["PortaHttp"] = (Porta - 1).ToString();
            info.Environment["PortaHttps"] = Porta.ToString();
            info.Environment["CaminhoCertificadoPfx"] = pfx;
            info.Environment["SenhaCertificadoPfx"] = "visualcontab";
            // The web-service URL passes through from the test environment, or defaults to a local
            // address.
            info.Environment["VISUALCONTAB_WEBSERVICES_URL"] = Environment.GetEnvironmentVariable("VISUALCONTAB_WEBSERVICES_URL") ?? "http://127.0.0.1:5080";
            processo = Process.Start(info);
            // The handlers are attached before BeginOutputReadLine and BeginErrorReadLine, and
            // reading starts only there, so no line is lost.
            processo.OutputDataReceived += (_, e) => { lock (saida) saida.WriteLine(e.Data); };
            processo.ErrorDataReceived += (_, e) => { lock (saida) saida.WriteLine(e.Data); };
            processo.BeginOutputReadLine();
            processo.BeginErrorReadLine();

            // Any server certificate is accepted here, so the self-signed pfx doesn't fail the TLS
            // handshake.
            var handler = new HttpClientHandler { ServerCertificateCustomValidationCallback = (_, _, _, _) => true };
            Client = new HttpClient(handler) { BaseAddress = new Uri(Url), Timeout = TimeSpan.FromSeconds(120) };
            // The API gets 90 seconds to answer the login.
            var limite = DateTime.Now.AddSeconds(90);
            HttpResponseMessage login = null;
            while (login == null)
            {
                // An exited process or a passed limit ends the wait, and the exception carries the
                // collected log.
                if (processo.HasExited || DateTime.Now > limite)
                    throw new InvalidOperationException("API did not start:\n" + Log);
                // While the API isn't listening, the failed connection surfaces from .Result as an
                // AggregateException; the loop waits 500 ms and tries again. Any HTTP answer, even
                // an error, ends the loop.
                try { login = Client.PostAsJsonAsync("/Seguranca", new { login = "admin", senha = "admin", alias = "base" }).Result; }
                catch (AggregateException) { Thread.Sleep(500); }
            }
            var corpo = login.Content.ReadAsStringAsync().Result;
            // An answer that isn't a success status stops the fixture, with the body and the log.
            if (!login.IsSuccessStatusCode) throw new InvalidOperationException($"login {(int)login.StatusCode}: {corpo}\n{Log}");
            Token = JsonDocument.Parse(corpo).RootElement.GetProperty("token").GetString();
            // As the default header, the token goes with every request that doesn't set its own.
            Client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Token);
        }

        public string Log { get { lock (saida) return saida.ToString(); } }

        private static void Executar(string arquivo, string argumentos)
        {
            using var p = Process.Start(new ProcessStartInfo(arquivo, argumentos) { RedirectStandardOutput = true, RedirectStandardError = true });
            // Standard error is read asynchronously while standard output is read to its end, so
            // neither pipe can fill up and block the script.
            var erro = p.StandardError.ReadToEndAsync();
            p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            if (p.ExitCode != 0) throw new InvalidOperationException($"{arquivo} {argumentos}: {erro.Result}");
        }

        public void Dispose()
        {
            Client.Dispose();
            // Kill(true) also ends any child processes, then waits up to 10 seconds for the exit.
            if (!processo.HasExited) { processo.Kill(true); processo.WaitForExit(10000); }
            processo.Dispose();
        }
    }

    [CollectionDefinition("database")]
    public class DatabaseCollection : ICollectionFixture<ApiFixture> { }
}

using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Drararel.VisualContab.DataAccess.Context;
using Drararel.VisualContab.DomainModel.ControleAcesso;
using Drararel.VisualContab.DomainModel.eSocial.Consulta;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.EscritaFiscal;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.eSocial.ControleAcesso;
using Drararel.VisualContab.eSocial.ESocial;
using Drararel.VisualContab.eSocial.Factory;
using Drararel.VisualContab.Services;
using Drararel.VisualContab.Services.EscritaFiscal;
using Drararel.VisualContab.Services.FolhaPagamento;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Sped.eSocial;
using Drararel.VisualContab.Services.Sped.eSocial.Factory;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace VisualContab.Desk.Tests
{
    /// <summary>
    /// eSocial desk (003) jobs 40-44 under Mono and Xvfb: forms from the desk's own composition root
    /// (Program.CompositionRoot: its services and FormFactory), the stand-in database and web services.
    /// Each test inserts its own S-1000 rows for the seed's Empresa 1 and deletes them at the end.
    /// </summary>
    public class ESocialDeskTests : IDisposable
    {
        static readonly IFormFactory fabrica = (IFormFactory)typeof(FormLogin).Assembly
            .GetType("Drararel.VisualContab.eSocial.Program").GetMethod("CompositionRoot", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        readonly List<int> linhas = new List<int>();

        [Fact]
        public void Job40_LoginRecusaSenhaErradaEAbrePainel_UsuarioNaLinhaDeComandoAbrePainel()
        {
            string exe = Path.Combine(AppContext.BaseDirectory, "Drararel.VisualContab.eSocial.exe");
            // The panel opened for the user: its label names him (a panel for an unknown user has none).
            int antes = JanelasX().Count(n => n == "Usuário: admin");
            using (var desk = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" /Usuario=1") { UseShellExecute = false, WorkingDirectory = AppContext.BaseDirectory }))
            {
                bool aberto = Esperar(() => JanelasX().Count(n => n == "Usuário: admin") > antes, 60);
                desk.Kill();
                Assert.True(aberto, "/Usuario=1 não abriu o painel");
            }

            var login = fabrica.CreateFormLogin();
            login.Show();
            Controle<TextBox>(login, "txtUsuario").Text = "admin";
            Controle<TextBox>(login, "txtSenha").Text = "errada";
            Assert.Equal(new[] { "Login" }, Janelas.Responder(() => Controle<Button>(login, "btnEntrar").PerformClick()));
            Assert.Empty(Application.OpenForms.OfType<FormPaineleSocial>());

            Controle<TextBox>(login, "txtSenha").Text = "admin";
            Controle<Button>(login, "btnEntrar").PerformClick();
            var painel = Application.OpenForms.OfType<FormPaineleSocial>().Single();
            Assert.Equal("Usuário: admin", Controle<Label>(painel, "lblUsuario").Text);
            painel.Close();
            Assert.True(login.IsDisposed);
        }

        [Fact]
        public void Job41_FiltroListaPendentesDaEmpresaEEventoEscolhidos()
        {
            int id = NovaLinha();
            using (var painel = AbrirPainel())
            {
                Controle<ComboBox>(painel, "cbEmpresa").SelectedValue = 1;
                Controle<ComboBox>(painel, "cbTipoEvento").SelectedValue = 1;
                Filtrar(painel, "rbPendente");
                Assert.NotNull(Linha(painel, id));
                Assert.All(Grid(painel).Rows.Cast<DataGridViewRow>(), l => Assert.Equal(1, ((ESocialControle)l.DataBoundItem).TipoEventoId));
                Filtrar(painel, "rbAprovado");
                Assert.Null(Linha(painel, id));
            }
        }

        [Fact]
        public void Job42_EnviarAssinaPostaEGuardaProtocolo()
        {
            int id = NovaLinha();
            using (var painel = AbrirPainel())
            {
                Filtrar(painel, "rbPendente");
                Linha(painel, id).Cells["ColSelecionar"].Value = true;
                Assert.Equal(new[] { "Processar" }, Janelas.Responder(() => Controle<Button>(painel, "btnEnviar").PerformClick()));
            }
            var linha = Ler(id);
            Assert.Contains("<evtInfoEmpregador Id=\"" + linha.IdEvento + "\"", linha.XmlEnvio);
            Assert.Contains("<Signature xmlns=\"http://www.w3.org/2000/09/xmldsig#\"", linha.XmlEnvio);
            Assert.Contains("<cdResposta>201</cdResposta>", linha.XmlRetorno);
            Assert.Contains("<protocoloEnvio>" + linha.ProtocoloEnvio + "</protocoloEnvio>", linha.XmlRetorno);
            Assert.NotNull(linha.DataEnvio);
        }

        [Fact]
        public void Job43_ConsultarTrazORecibo()
        {
            int id = NovaLinha();
            // The lot is posted by the desk's own sender (as Enviar does), so the row waits for its return.
            var servicos = (IServiceProvider)fabrica.GetType().GetField("_serviceProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fabrica);
            var eSocial = servicos.GetRequiredService<IESocialService>();
            FactoryTransmissao.GetTransmissao(1, eSocial, servicos.GetRequiredService<IGeralService>(), servicos.GetRequiredService<IFolhaPagamentoService>(),
                servicos.GetRequiredService<IEscritaFiscalService>(), servicos.GetRequiredService<IControleService>(), servicos.GetRequiredService<IExameToxicologicoService>())
                .Processar(eSocial.GetESocialControleById(id)).GetAwaiter().GetResult();
            Assert.Null(Ler(id).NumeroRecibo);

            using (var painel = AbrirPainel())
            {
                Filtrar(painel, "rbAguardandoRetorno");
                Linha(painel, id).Cells["ColSelecionar"].Value = true;
                Assert.Empty(Janelas.Responder(() => Controle<Button>(painel, "btnConsultar").PerformClick()));
                Assert.Null(Linha(painel, id));
            }
            var linha = Ler(id);
            Assert.Matches(@"^1\.2\.\d{19}$", linha.NumeroRecibo);
            Assert.Contains("<nrRecibo>" + linha.NumeroRecibo + "</nrRecibo>", linha.XmlConsultaRetorno);
            Assert.Equal(201, linha.CodigoResposta);
        }

        [Fact]
        public void Job44_JanelasDeXmlEOcorrencias_EExcluir()
        {
            // Two rows with the same event Id: the stand-in gives the first consulted a receipt and
            // answers the other with occurrence 143 (duplicate event).
            string idEvento = "ID1112223330000000" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
            int[] ids = { NovaLinha(idEvento), NovaLinha(idEvento) };
            using (var painel = AbrirPainel())
            {
                Filtrar(painel, "rbPendente");
                foreach (int i in ids)
                    Linha(painel, i).Cells["ColSelecionar"].Value = true;
                Janelas.Responder(() => Controle<Button>(painel, "btnEnviar").PerformClick());
                int rejeitado = ids.Single(i => Ler(i).NumeroRecibo == null);
                var linha = Ler(rejeitado);

                var vistos = Janelas.Responder(() =>
                {
                    foreach (string coluna in new[] { "ColXMLEnvio", "ColXMLRetorno", "ColOcorrencias", "ColExcluir" })
                        Janelas.ClicarCelula(Grid(painel), coluna, Linha(painel, rejeitado).Index);
                }, f => f is FormESocialXML x ? x.textBox1.Text
                    : f is FormESocialOcorrencias o ? string.Join("|", Controle<DataGridView>(o, "GridOcorrencias").Rows.Cast<DataGridViewRow>().Select(r => ((Ocorrencia)r.DataBoundItem).Codigo + " " + ((Ocorrencia)r.DataBoundItem).Descricao)) : null);
                Assert.Contains("<evtInfoEmpregador Id=\"" + idEvento + "\">", vistos[0]);
                Assert.Contains("<protocoloEnvio>" + linha.ProtocoloEnvio + "</protocoloEnvio>", vistos[1]);
                Assert.StartsWith("143 Evento duplicado: o Id " + idEvento, vistos[2]);
                Assert.Equal(new[] { "Exclusão", "Exclusão" }, vistos.Skip(3));
                Assert.Null(Linha(painel, rejeitado));
            }
            using (var db = new EntitiesContext())
                Assert.Equal(1, db.Set<ESocialControle>().Count(e => ids.Contains(e.ESocialControleId)));
        }

        [Fact]
        public void Job42_EnviarTresEventosDaEmpresa_S1260DeixaAsNotasIntactas_CadaUmTemRecibo()
        {
            var itens = Vendas();
            int[] ids = { NovaLinha(), NovaLinha(tipo: 17), NovaLinha() };
            using (var painel = AbrirPainel())
            {
                Filtrar(painel, "rbPendente");
                foreach (int i in ids)
                    Linha(painel, i).Cells["ColSelecionar"].Value = true;
                // Enviar consults the lots it has just sent.
                Assert.Equal(new[] { "Processar" }, Janelas.Responder(() => Controle<Button>(painel, "btnEnviar").PerformClick()));
            }
            var lidos = ids.Select(Ler).ToList();
            Assert.Equal(3, lidos.Select(l => l.NumeroRecibo).Where(r => r != null).Distinct().Count());
            // Events built in one second differ by the Id's last five digits, its sequence.
            Assert.Equal(3, lidos.Select(l => l.IdEvento.Substring(l.IdEvento.Length - 5)).Distinct().Count());
            // S-1260: the sale's item of account 161 alone; the sale keeps both items.
            Assert.Contains("<vlrBruto>800.00</vlrBruto>", lidos[1].XmlEnvio);
            Assert.Equal(itens, Vendas(false));
        }

        public void Dispose()
        {
            using (var db = new EntitiesContext())
            {
                db.RemoveRange(db.Set<Ocorrencia>().Where(o => linhas.Contains(o.ESocialControleId)));
                db.RemoveRange(db.Set<ESocialControle>().Where(e => linhas.Contains(e.ESocialControleId)));
                db.SaveChanges();
            }
        }

        /// <summary>A pending S-1000 row (or of another event type) for Empresa 1 in the parameters' environment.</summary>
        int NovaLinha(string idEvento = null, int tipo = 1)
        {
            using (var db = new EntitiesContext())
            {
                var linha = new ESocialControle { EmpresaId = 1, TipoEventoId = tipo, Tipo = 1, Acao = "I", Periodo = new DateTime(2024, 1, 1), DataEvento = DateTime.Now, IdEvento = idEvento,
                    TipoAmbiente = db.Set<Parametro>().Find(30).TipoAmbiente };
                db.Add(linha);
                db.SaveChanges();
                linhas.Add(linha.ESocialControleId);
                return linha.ESocialControleId;
            }
        }

        /// <summary>
        /// Test data (with novas, made anew): a sale of the rows' period to a company, with an item of the rural
        /// production account 161 and one of another account; returns the item rows' values.
        /// </summary>
        static List<string> Vendas(bool novas = true)
        {
            const int venda = 920060;
            var periodo = new DateTime(2024, 1, 1);
            using (var db = new EntitiesContext())
            {
                if (novas)
                {
                    db.RemoveRange(db.Set<ItemSaida>().Where(i => i.Lancamento == venda));
                    db.RemoveRange(db.Set<Saida>().Where(i => i.Lancamento == venda));
                    if (db.Set<ClienteFornecedor>().Find(venda) == null)
                    {
                        db.Add(new ClienteFornecedor { ClienteFornecedorId = venda, Nome = "ADQUIRENTE", TipoInscricaoId = 1, Cnpj = "11222333000181" });
                        db.Add(new Produto { ProdutoId = venda, EmpresaId = 1, Descricao = "PRODUTO RURAL" });
                        db.Add(new Contabil { ContabilId = venda, Descricao = "OUTRA" });
                        if (db.Set<Contabil>().Find(161) == null) db.Add(new Contabil { ContabilId = 161, Descricao = "VENDA PRODUÇÃO RURAL" });
                    }
                    db.Add(new Saida { EmpresaId = 1, Periodo = periodo, Lancamento = venda, Serie = "1", Numero = "123", DataEmissao = periodo, ClienteFornecedorId = venda, ValorTotal = 1000, ItensSaida = new List<ItemSaida> {
                        new ItemSaida { Item = 1, ContabilId = 161, ValorContabil = 800, ProdutoId = venda },
                        new ItemSaida { Item = 2, ContabilId = venda, ValorContabil = 200, ProdutoId = venda } } });
                    db.SaveChanges();
                }
                return db.Set<ItemSaida>().Where(i => i.Lancamento == venda).AsEnumerable().Select(i => $"{i.Item}: {i.ContabilId} {i.ValorContabil}").OrderBy(i => i).ToList();
            }
        }

        static ESocialControle Ler(int id)
        {
            using (var db = new EntitiesContext())
                return db.Set<ESocialControle>().Find(id);
        }

        static FormPaineleSocial AbrirPainel()
        {
            var painel = fabrica.CreateFormPainel(new EntitiesContext().Set<Usuario>().Find(1));
            painel.Show();
            return painel;
        }

        static void Filtrar(Form painel, string situacao)
        {
            Controle<RadioButton>(painel, situacao).Checked = true;
            Controle<Button>(painel, "btnFiltrar").PerformClick();
        }

        static DataGridView Grid(Form painel) => Controle<DataGridView>(painel, "GridESocial");

        static DataGridViewRow Linha(Form painel, int id) =>
            Grid(painel).Rows.Cast<DataGridViewRow>().SingleOrDefault(l => ((ESocialControle)l.DataBoundItem).ESocialControleId == id);

        static T Controle<T>(Form form, string nome) where T : Control => Janelas.Controle<T>(form, nome);

        static bool Esperar(Func<bool> condicao, int segundos)
        {
            for (var fim = DateTime.Now.AddSeconds(segundos); DateTime.Now < fim; Thread.Sleep(500))
                if (condicao()) return true;
            return false;
        }

        /// <summary>Names (WM_NAME) of the display's windows and their children, those of other processes too.</summary>
        static List<string> JanelasX()
        {
            var nomes = new List<string>();
            IntPtr d = XOpenDisplay(IntPtr.Zero);
            void Ler(IntPtr w)
            {
                if (XFetchName(d, w, out IntPtr nome) != 0)
                {
                    nomes.Add(Marshal.PtrToStringAnsi(nome));
                    XFree(nome);
                }
                XQueryTree(d, w, out _, out _, out IntPtr filhos, out int n);
                for (int i = 0; i < n; i++)
                    Ler(Marshal.ReadIntPtr(filhos, i * IntPtr.Size));
                if (filhos != IntPtr.Zero) XFree(filhos);
            }
            Ler(XDefaultRootWindow(d));
            XCloseDisplay(d);
            return nomes;
        }

        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr nome);
        [DllImport("libX11.so.6")] static extern IntPtr XDefaultRootWindow(IntPtr d);
        [DllImport("libX11.so.6")] static extern int XQueryTree(IntPtr d, IntPtr w, out IntPtr raiz, out IntPtr pai, out IntPtr filhos, out int n);
        [DllImport("libX11.so.6")] static extern int XFetchName(IntPtr d, IntPtr w, out IntPtr nome);
        [DllImport("libX11.so.6")] static extern int XFree(IntPtr p);
        [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr d);
    }
}

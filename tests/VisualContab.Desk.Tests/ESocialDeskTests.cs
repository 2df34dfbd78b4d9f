/*
 * Drives the eSocial desktop application's forms against a live database, checking login, the
 * panel's filters, sending, consulting, the XML and occurrence windows, deletion and the content
 * of several event types. Forms come from the factory returned by the program's non-public
 * composition root, and its service provider is read by reflection, so any service a test calls
 * directly is the same one the forms use. Each control row created through NovaLinha has its id
 * recorded in linhas, and Dispose deletes those rows and their occurrences. Since xUnit makes a
 * new instance per test, that list is per test. Window names are read over an X display
 * connection, which reaches forms of other processes as well.
 */
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Drararel.VisualContab.DataAccess.Context;
using Drararel.VisualContab.DomainModel.ControleAcesso;
using Drararel.VisualContab.DomainModel.eSocial.Consulta;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.EscritaFiscal;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.Domain.FolhaPagamento;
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
using Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Consulta;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace VisualContab.Desk.Tests
{
    /// <summary>
    /// eSocial desk under Mono and Xvfb: forms from the desk's own composition root
    /// (Program.CompositionRoot: its services and FormFactory), the stand-in database and web services.
    /// Each test inserts its own S-1000 rows for the seed's Empresa 1 and deletes them at the end.
    /// </summary>
    public class ESocialDeskTests : IDisposable
    {
        /// <summary>
        /// Static initializers run in textual order, so this must stay above servicos, which reads
        /// a field of this factory. If the program type or its CompositionRoot method cannot be
        /// found, reflection yields null and the type initializer throws, failing every test in the
        /// class.
        /// </summary>
        static readonly IFormFactory fabrica = (IFormFactory)typeof(FormLogin).Assembly
            .GetType("Drararel.VisualContab.eSocial.Program").GetMethod("CompositionRoot", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        /// <summary>The services the desk's FormFactory hands its forms.</summary>
        static readonly IServiceProvider servicos = (IServiceProvider)fabrica.GetType().GetField("_serviceProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fabrica);
        /// <summary>
        /// Ids of the control rows this test created. Dispose deletes these rows and their
        /// occurrences. ConsultarTrazORecibo also adds the totalizer rows that the reply creates.
        /// </summary>
        readonly List<int> linhas = new List<int>();

        [Fact]
        public void LoginRecusaSenhaErradaEAbrePainel_UsuarioNaLinhaDeComandoAbrePainel()
        {
            // The first half runs the real executable in its own process under mono. The second
            // half drives the login form inside the test process.
            string exe = Path.Combine(AppContext.BaseDirectory, "Drararel.VisualContab.eSocial.exe");
            // The panel opened for the user: its label names him (a panel for an unknown user has none).
            int antes = JanelasX().Count(n => n == "Usuário: admin");
            // Standard error is redirected so that an early exit can be reported with its output
            // in the assertion message.
            using (var desk = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" /Usuario=1") { UseShellExecute = false, RedirectStandardError = true, WorkingDirectory = AppContext.BaseDirectory }))
            {
                // Reading starts before the wait so that the child cannot block on a full error
                // pipe while the test polls.
                var erros = desk.StandardError.ReadToEndAsync();
                // Polls for up to 60 seconds. Success needs one more labelled window than before
                // launch while the process is still running. Comparing against antes keeps a panel
                // already open elsewhere from counting.
                bool aberto = Esperar(() => desk.HasExited || JanelasX().Count(n => n == "Usuário: admin") > antes, 60) && !desk.HasExited;
                // The exit code and error text are included only when the process ended. The read
                // gets up to five seconds to finish.
                string saiu = desk.HasExited && erros.Wait(5000) ? $" (saiu com {desk.ExitCode}: {erros.Result})" : "";
                // The desk is killed so that it does not outlive the test, whatever the outcome.
                if (!desk.HasExited) desk.Kill();
                Assert.True(aberto, "/Usuario=1 não abriu o painel" + saiu);
            }

            var login = fabrica.CreateFormLogin();
            login.Show();
            Controle<TextBox>(login, "txtUsuario").Text = "admin";
            Controle<TextBox>(login, "txtSenha").Text = "errada";
            // A wrong password must raise exactly one dialog, titled "Login", and no panel may
            // open.
            Assert.Equal(new[] { "Login" }, Janelas.Responder(() => Controle<Button>(login, "btnEntrar").PerformClick()));
            Assert.Empty(Application.OpenForms.OfType<FormPaineleSocial>());

            Controle<TextBox>(login, "txtSenha").Text = "admin";
            Controle<Button>(login, "btnEntrar").PerformClick();
            // The correct password opens exactly one panel. Single also fails if a second panel is
            // open.
            var painel = Application.OpenForms.OfType<FormPaineleSocial>().Single();
            Assert.Equal("Usuário: admin", Controle<Label>(painel, "lblUsuario").Text);
            painel.Close();
            // Closing the panel must also dispose the login form that opened it.
            Assert.True(login.IsDisposed);
        }

        [Fact]
        public void FiltroListaPendentesDaEmpresaEEventoEscolhidos()
        {
            // Only rows created here are asserted individually. The type check then covers every
            // row the filter shows.
            int id = NovaLinha();
            using (var painel = AbrirPainel())
            {
                Controle<ComboBox>(painel, "cbEmpresa").SelectedValue = 1;
                Controle<ComboBox>(painel, "cbTipoEvento").SelectedValue = 1;
                Filtrar(painel, "rbPendente");
                // The new pending row is listed, and every listed row is of event type 1, the one
                // selected in the combo.
                Assert.NotNull(Linha(painel, id));
                Assert.All(Grid(painel).Rows.Cast<DataGridViewRow>(), l => Assert.Equal(1, ((ESocialControle)l.DataBoundItem).TipoEventoId));
                // Under the approved filter, the still-pending row must disappear.
                Filtrar(painel, "rbAprovado");
                Assert.Null(Linha(painel, id));
                // A pending S-2230 leave (type 30, Tipo 1) of worker 1 is listed, without an error window.
                int afastamento = NovaLinha(tipo: 30);
                // NovaLinha has no parameter for the secondary key, so it is set straight in the
                // database.
                using (var db = new EntitiesContext()) { db.Set<ESocialControle>().Find(afastamento).ChaveSecundaria = 1; db.SaveChanges(); }
                Controle<ComboBox>(painel, "cbTipoEvento").SelectedValue = 30;
                // An empty result means no dialog appeared while the filter ran.
                Assert.Empty(Janelas.Responder(() => Filtrar(painel, "rbPendente")));
                Assert.NotNull(Linha(painel, afastamento));
            }
            // Limited to one record, a user permitted for a second company alone gets that company's pending row.
            var eSocial = servicos.GetRequiredService<IESocialService>();
            // The second company's id is one above the current maximum so that it cannot collide
            // with seeded rows.
            using (var db = new EntitiesContext())
            {
                var outra = new Empresa { EmpresaId = db.Set<Empresa>().Max(e => e.EmpresaId) + 1, Nome = "OUTRA EMPRESA LTDA", Ativo = 1, GeraESocial = 1, TipoInscricaoId = 1,
                    Cnpj = "11444777000161", MunicipioId = 1, ContadorId = 1 };
                db.Add(outra);
                db.SaveChanges();
                // The row is created for company 1 by NovaLinha and then moved to the new company.
                // It stays in linhas, so Dispose looks for it too.
                var daOutra = db.Set<ESocialControle>().Find(NovaLinha());
                daOutra.EmpresaId = outra.EmpresaId;
                db.SaveChanges();
                try
                {
                    var lista = eSocial.GetAllESocialFiltros("P", null, null, null, null, daOutra.TipoAmbiente, null, new[] { outra.EmpresaId }, 1);
                    // Assert.Single checks that exactly one row came back and returns it for the
                    // id comparison.
                    Assert.Equal(daOutra.ESocialControleId, Assert.Single(lista).ESocialControleId);
                }
                finally
                {
                    // The row and the company are removed even when the assertion fails, so later
                    // runs do not see the extra company.
                    db.RemoveRange(daOutra, outra);
                    db.SaveChanges();
                }
            }
        }

        [Fact]
        public void EnviarAssinaPostaEGuardaProtocolo()
        {
            // Sending must end with a single "Processar" dialog. The stored row is then reread
            // from a fresh context.
            int id = NovaLinha();
            using (var painel = AbrirPainel())
                Assert.Equal(new[] { "Processar" }, Enviar(painel, id));
            var linha = Ler(id);
            // The sent XML carries the event element with the row's generated Id and an XML
            // signature element.
            Assert.Contains("<evtInfoEmpregador Id=\"" + linha.IdEvento + "\"", linha.XmlEnvio);
            Assert.Contains("<Signature xmlns=\"http://www.w3.org/2000/09/xmldsig#\"", linha.XmlEnvio);
            // The stored return holds the acceptance code and the same protocol number the row
            // saved.
            Assert.Contains("<cdResposta>201</cdResposta>", linha.XmlRetorno);
            Assert.Contains("<protocoloEnvio>" + linha.ProtocoloEnvio + "</protocoloEnvio>", linha.XmlRetorno);
            Assert.NotNull(linha.DataEnvio);
        }

        [Fact]
        public void ConsultarTrazORecibo()
        {
            int id = NovaLinha();
            // The lot is posted by the desk's own sender (as Enviar does), so the row waits for its return.
            var eSocial = servicos.GetRequiredService<IESocialService>();
            // The lot is processed through the factory with the panel's service instances. This
            // leaves the row sent but not yet consulted.
            FactoryTransmissao.GetTransmissao(1, eSocial, servicos.GetRequiredService<IGeralService>(), servicos.GetRequiredService<IFolhaPagamentoService>(),
                servicos.GetRequiredService<IEscritaFiscalService>(), servicos.GetRequiredService<IControleService>(), servicos.GetRequiredService<IExameToxicologicoService>())
                .Processar(eSocial.GetESocialControleById(id)).GetAwaiter().GetResult();
            // Processing alone stores no receipt. The consult further down supplies it.
            Assert.Null(Ler(id).NumeroRecibo);

            using (var painel = AbrirPainel())
            {
                Filtrar(painel, "rbAguardandoRetorno");
                Linha(painel, id).Cells["ColSelecionar"].Value = true;
                // Consulting the ticked row raises no dialog and moves it out of the
                // awaiting-return filter.
                Assert.Empty(Janelas.Responder(() => Controle<Button>(painel, "btnConsultar").PerformClick()));
                Assert.Null(Linha(painel, id));
            }
            var linha = Ler(id);
            // A receipt is "1.2." followed by exactly 19 digits. The same number must appear in
            // the stored consult reply.
            Assert.Matches(@"^1\.2\.\d{19}$", linha.NumeroRecibo);
            Assert.Contains("<nrRecibo>" + linha.NumeroRecibo + "</nrRecibo>", linha.XmlConsultaRetorno);
            Assert.Equal(201, linha.CodigoResposta);

            // The same reply with FGTS totalizers: an S-5003 with an alphanumeric lotação and one with no establishment,
            // and an S-5013 with two establishments; each totalizer gets its row, the FGTS sums cover every establishment.
            string Tot(string evento, string corpo) => $"<tot tipo=\"{evento}\"><eSocial xmlns=\"http://www.esocial.gov.br/schema/evt/{evento}/v_S_01_03_00\">"
                + $"<{evento} Id=\"ID{id}{evento}\"><ideEvento><nrRecArqBase>TOT-{id}</nrRecArqBase><perApur>2024-03</perApur></ideEvento>{corpo}</{evento}></eSocial></tot>";
            // In each value group, "#" is replaced by the lotação's amount, so one template serves
            // several lotações.
            string Lotacao(string codigo, string valor, string grupo) => $"<ideLotacao><codLotacao>{codigo}</codLotacao><tpLotacao>01</tpLotacao>{grupo.Replace("#", valor)}</ideLotacao>";
            string Estab(string lotacao) => "<ideEstab><tpInsc>1</tpInsc><nrInsc>11222333000181</nrInsc>" + lotacao + "</ideEstab>";
            var trabalhador = "<infoTrabFGTS><matricula>M1</matricula><infoBaseFGTS><basePerApur><tpValor>11</tpValor><remFGTS>1000</remFGTS><dpsFGTS>#</dpsFGTS></basePerApur></infoBaseFGTS></infoTrabFGTS>";
            var baseFgts = "<infoBaseFGTS><basePerApur><tpValor>11</tpValor><baseFGTS>1000</baseFGTS><vrFGTS>#</vrFGTS></basePerApur></infoBaseFGTS>";
            // Three totalizers are built: two of one kind, one of which has an empty infoFGTS, and
            // one of the other kind with two establishments valued 80 and 40.
            var totalizadores = Tot("evtBasesFGTS", "<infoFGTS>" + Estab(Lotacao("LOT-A1", "80", trabalhador)) + "</infoFGTS>") + Tot("evtBasesFGTS", "<infoFGTS/>")
                + Tot("evtFGTS", "<infoFGTS><nrRecArqBase>TOT-" + id + "</nrRecArqBase><indExistInfo>1</indExistInfo>" + Estab(Lotacao("1", "80", baseFgts)) + Estab(Lotacao("2", "40", baseFgts)) + "</infoFGTS>");
            // The totalizers are spliced in before every closing evento tag of the stored reply
            // and handed to the reply handler directly.
            new ConsultaEnvioLoteESocial(eSocial, servicos.GetRequiredService<IFolhaPagamentoService>(), servicos.GetRequiredService<IGeralService>())
                .TratarRetorno(linha.XmlConsultaRetorno.Replace("</evento>", totalizadores + "</evento>"), eSocial.GetESocialControleById(id));
            using (var db = new EntitiesContext())
            {
                // The rows created for totalizers are found by their protocol, which takes the
                // nrRecArqBase value "TOT-" plus the row id.
                var totais = db.Set<ESocialControle>().Where(e => e.ProtocoloEnvio == "TOT-" + id).ToList();
                // Adding them to linhas lets Dispose delete them. Their contribution rows are
                // deleted here first, since Dispose does not touch them.
                linhas.AddRange(totais.Select(t => t.ESocialControleId));
                var somas = db.Set<ESocialContribuicao>().Where(c => linhas.Contains(c.ESocialControleId)).ToList();
                db.RemoveRange(somas);
                db.SaveChanges();
                // One row is expected per totalizer: three rows, two sharing a type id.
                Assert.Equal(new[] { 46, 48, 48 }, totais.Select(t => t.TipoEventoId).OrderBy(t => t));
                // The second sum adds both establishments, 80 + 40 = 120. The first comes from the
                // single lotação's 80.
                Assert.Equal(new[] { "4: 80", "8: 120" }, somas.Select(c => $"{c.Tipo}: {c.Valor}").OrderBy(c => c));
            }
        }

        [Fact]
        public void JanelasDeXmlEOcorrencias_EExcluir()
        {
            // Two rows with the same event Id: the stand-in gives the first consulted a receipt and
            // answers the other with occurrence 143 (duplicate event).
            string idEvento = "ID1112223330000000" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
            // Both rows share one event Id. The timestamp suffix keeps it unique between runs.
            int[] ids = { NovaLinha(idEvento), NovaLinha(idEvento) };
            using (var painel = AbrirPainel())
            {
                Enviar(painel, ids);
                // Exactly one of the two must end without a receipt. That row is the one
                // inspected.
                int rejeitado = ids.Single(i => Ler(i).NumeroRecibo == null);
                var linha = Ler(rejeitado);

                // The projection returns the text box of an XML window and "code description"
                // lines of an occurrences window. Results come back in click order: sent XML,
                // return XML, occurrences, then the deletion dialogs.
                var vistos = Janelas.Responder(() =>
                {
                    foreach (string coluna in new[] { "ColXMLEnvio", "ColXMLRetorno", "ColOcorrencias", "ColExcluir" })
                        Janelas.ClicarCelula(Grid(painel), coluna, Linha(painel, rejeitado).Index);
                }, f => f is FormESocialXML x ? x.textBox1.Text
                    : f is FormESocialOcorrencias o ? string.Join("|", Controle<DataGridView>(o, "GridOcorrencias").Rows.Cast<DataGridViewRow>().Select(r => ((Ocorrencia)r.DataBoundItem).Codigo + " " + ((Ocorrencia)r.DataBoundItem).Descricao)) : null);
                Assert.Contains("<evtInfoEmpregador Id=\"" + idEvento + "\">", vistos[0]);
                Assert.Contains("<protocoloEnvio>" + linha.ProtocoloEnvio + "</protocoloEnvio>", vistos[1]);
                Assert.StartsWith("143 Evento duplicado: o Id " + idEvento, vistos[2]);
                // Deleting raises two dialogs, both titled "Exclusão". The row then leaves the
                // grid.
                Assert.Equal(new[] { "Exclusão", "Exclusão" }, vistos.Skip(3));
                Assert.Null(Linha(painel, rejeitado));
            }
            // Of the two rows, only the accepted one remains in the database.
            using (var db = new EntitiesContext())
                Assert.Equal(1, db.Set<ESocialControle>().Count(e => ids.Contains(e.ESocialControleId)));
        }

        [Fact]
        public void EnviarTresEventosDaEmpresa_S1260DeixaAsNotasIntactas_CadaUmTemRecibo()
        {
            // The sale items are snapshotted after being recreated, so the final comparison shows
            // that sending changed none of them.
            var itens = Vendas();
            // The middle row is of event type 17. Its XML is the one checked for the sale totals
            // below.
            int[] ids = { NovaLinha(), NovaLinha(tipo: 17), NovaLinha() };
            // Enviar consults the lots it has just sent.
            using (var painel = AbrirPainel())
                Assert.Equal(new[] { "Processar" }, Enviar(painel, ids));
            var lidos = ids.Select(Ler).ToList();
            // Each of the three rows must have its own receipt.
            Assert.Equal(3, lidos.Select(l => l.NumeroRecibo).Where(r => r != null).Distinct().Count());
            // Events built in one second differ by the Id's last five digits, its sequence.
            Assert.Equal(3, lidos.Select(l => l.IdEvento.Substring(l.IdEvento.Length - 5)).Distinct().Count());
            // S-1260: the sale's item of account 161 alone; the sale keeps both items. The CEI buyer's total holds both its sales.
            Assert.Contains("<vlrBruto>800.00</vlrBruto>", lidos[1].XmlEnvio);
            // The company sale totals 1000, but only its account 161 item of 800 is sent. The CEI
            // buyer's total is 400 + 250 = 650.
            Assert.Contains("<vrTotCom>650.00</vrTotCom>", lidos[1].XmlEnvio);
            Assert.Equal(itens, Vendas(false));
        }

        /// <summary>
        /// Occurrences carry the control row's id and are removed in the same save as the rows they
        /// belong to.
        /// </summary>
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
            // The environment comes from Parametro 30, so that parameter row must exist. Without
            // it Find returns null and this line throws.
            using (var db = new EntitiesContext())
            {
                var linha = new ESocialControle { EmpresaId = 1, TipoEventoId = tipo, Tipo = 1, Acao = "I", Periodo = new DateTime(2024, 1, 1), DataEvento = DateTime.Now, IdEvento = idEvento,
                    TipoAmbiente = db.Set<Parametro>().Find(30).TipoAmbiente };
                db.Add(linha);
                db.SaveChanges();
                // The id is recorded before returning so the row is cleaned up even if the test
                // fails afterwards.
                linhas.Add(linha.ESocialControleId);
                return linha.ESocialControleId;
            }
        }

        /// <summary>
        /// Test data (with novas, made anew): a sale of the rows' period to a company, with an item of the rural
        /// production account 161 and one of another account, and two sales to a CEI buyer; returns the item rows' values.
        /// </summary>
        static List<string> Vendas(bool novas = true)
        {
            // Lançamentos venda to venda + 2 are the three sales. The same number is reused as the
            // id of the company buyer, the product and the other account.
            const int venda = 920060;
            var periodo = new DateTime(2024, 1, 1);
            using (var db = new EntitiesContext())
            {
                if (novas)
                {
                    // Earlier items and sales in the range are removed first, so every run starts
                    // from the same three sales.
                    db.RemoveRange(db.Set<ItemSaida>().Where(i => i.Lancamento >= venda && i.Lancamento <= venda + 2));
                    db.RemoveRange(db.Set<Saida>().Where(i => i.Lancamento >= venda && i.Lancamento <= venda + 2));
                    // The buyer, product and other account are created only when the buyer is
                    // missing. Account 161 is added only if absent.
                    if (db.Set<ClienteFornecedor>().Find(venda) == null)
                    {
                        db.Add(new ClienteFornecedor { ClienteFornecedorId = venda, Nome = "ADQUIRENTE", TipoInscricaoId = 1, Cnpj = "11222333000181" });
                        db.Add(new Produto { ProdutoId = venda, EmpresaId = 1, Descricao = "PRODUTO RURAL" });
                        db.Add(new Contabil { ContabilId = venda, Descricao = "OUTRA" });
                        if (db.Set<Contabil>().Find(161) == null) db.Add(new Contabil { ContabilId = 161, Descricao = "VENDA PRODUÇÃO RURAL" });
                    }
                    if (db.Set<ClienteFornecedor>().Find(venda + 1) == null)
                        db.Add(new ClienteFornecedor { ClienteFornecedorId = venda + 1, Nome = "ADQUIRENTE CEI", TipoInscricaoId = 2, Cnpj = "123456789012" });
                    // The CEI buyer gets two sales, 400 and 250, each with a single account 161
                    // item.
                    foreach (var (lancamento, valor) in new[] { (venda + 1, 400), (venda + 2, 250) })
                        db.Add(new Saida { EmpresaId = 1, Periodo = periodo, Lancamento = lancamento, Serie = "1", Numero = lancamento.ToString(), DataEmissao = periodo, ClienteFornecedorId = venda + 1, ValorTotal = valor,
                            ItensSaida = new List<ItemSaida> { new ItemSaida { Item = 1, ContabilId = 161, ValorContabil = valor, ProdutoId = venda } } });
                    // The company sale of 1000 is split into 800 on account 161 and 200 on the
                    // other account.
                    db.Add(new Saida { EmpresaId = 1, Periodo = periodo, Lancamento = venda, Serie = "1", Numero = "123", DataEmissao = periodo, ClienteFornecedorId = venda, ValorTotal = 1000, ItensSaida = new List<ItemSaida> {
                        new ItemSaida { Item = 1, ContabilId = 161, ValorContabil = 800, ProdutoId = venda },
                        new ItemSaida { Item = 2, ContabilId = venda, ValorContabil = 200, ProdutoId = venda } } });
                    db.SaveChanges();
                }
                // AsEnumerable makes the formatting run in memory. The sorted strings make
                // before-and-after comparisons order-free.
                return db.Set<ItemSaida>().Where(i => i.Lancamento >= venda && i.Lancamento <= venda + 2).AsEnumerable().Select(i => $"{i.Lancamento} {i.Item}: {i.ContabilId} {i.ValorContabil}").OrderBy(i => i).ToList();
            }
        }

        /// <summary>
        /// A new context on each call returns the current database values rather than cached
        /// entities.
        /// </summary>
        static ESocialControle Ler(int id)
        {
            using (var db = new EntitiesContext())
                return db.Set<ESocialControle>().Find(id);
        }

        static FormPaineleSocial AbrirPainel()
        {
            // The panel opens for user 1 through the same factory the desk uses.
            var painel = fabrica.CreateFormPainel(new EntitiesContext().Set<Usuario>().Find(1));
            painel.Show();
            return painel;
        }

        static void Filtrar(Form painel, string situacao)
        {
            Controle<RadioButton>(painel, situacao).Checked = true;
            Controle<Button>(painel, "btnFiltrar").PerformClick();
        }

        /// <summary>Ticks the pending rows and clicks Enviar, answering its dialogs; returns what they showed.</summary>
        static List<string> Enviar(Form painel, params int[] ids)
        {
            // The pending filter is applied first so that the rows to tick are in the grid.
            Filtrar(painel, "rbPendente");
            foreach (int i in ids)
                Linha(painel, i).Cells["ColSelecionar"].Value = true;
            return Janelas.Responder(() => Controle<Button>(painel, "btnEnviar").PerformClick());
        }

        static DataGridView Grid(Form painel) => Controle<DataGridView>(painel, "GridESocial");

        /// <summary>
        /// Returns null when the row is not listed. It throws if the id appears in more than one
        /// row.
        /// </summary>
        static DataGridViewRow Linha(Form painel, int id) =>
            Grid(painel).Rows.Cast<DataGridViewRow>().SingleOrDefault(l => ((ESocialControle)l.DataBoundItem).ESocialControleId == id);

        static T Controle<T>(Form form, string nome) where T : Control => Janelas.Controle<T>(form, nome);

        /// <summary>
        /// Checks the condition every 500 ms until it holds or the time runs out. It returns false
        /// on timeout.
        /// </summary>
        static bool Esperar(Func<bool> condicao, int segundos)
        {
            for (var fim = DateTime.Now.AddSeconds(segundos); DateTime.Now < fim; Thread.Sleep(500))
                if (condicao()) return true;
            return false;
        }

        /// <summary>
        /// Names (WM_NAME) of the display's windows and their children, those of other processes too. One connection stays
        /// open, so that polling never leaves the display without clients (Xvfb resets when its last client leaves).
        /// </summary>
        static readonly IntPtr conexaoX = XOpenDisplay(IntPtr.Zero);

        /// <summary>
        /// Walks the window tree depth-first from the root window and collects every window that
        /// has a name.
        /// </summary>
        static List<string> JanelasX()
        {
            var nomes = new List<string>();
            void Ler(IntPtr w)
            {
                // XFetchName returns nonzero only when the window has a name. The string X
                // allocated is freed right after it is copied.
                if (XFetchName(conexaoX, w, out IntPtr nome) != 0)
                {
                    nomes.Add(Marshal.PtrToStringAnsi(nome));
                    XFree(nome);
                }
                // Each child is read from the returned array of window ids, which is freed after
                // the recursion.
                XQueryTree(conexaoX, w, out _, out _, out IntPtr filhos, out int n);
                for (int i = 0; i < n; i++)
                    Ler(Marshal.ReadIntPtr(filhos, i * IntPtr.Size));
                if (filhos != IntPtr.Zero) XFree(filhos);
            }
            Ler(XDefaultRootWindow(conexaoX));
            return nomes;
        }

        /// <summary>
        /// These bind to the system X11 library, so the tests need it and an X display.
        /// </summary>
        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr nome);
        [DllImport("libX11.so.6")] static extern IntPtr XDefaultRootWindow(IntPtr d);
        [DllImport("libX11.so.6")] static extern int XQueryTree(IntPtr d, IntPtr w, out IntPtr raiz, out IntPtr pai, out IntPtr filhos, out int n);
        [DllImport("libX11.so.6")] static extern int XFetchName(IntPtr d, IntPtr w, out IntPtr nome);
        [DllImport("libX11.so.6")] static extern int XFree(IntPtr p);

        /// <summary>
        /// The context stays open for the whole test so that the finally block can remove the same
        /// tracked entities.
        /// </summary>
        [Fact]
        public void S2190_S1200_S1210_S2299_EnviadosComOsValoresDasLinhas()
        {
            // The registers these events read, which no route of the desk writes, are inserted here and removed at the end:
            // a preliminary admission with its CBO (S-2190); a worker with a March 2024 payslip paid in March, its salary
            // line partly allocated to a tomador, and an INSS line (S-1200, S-1210); a worker dismissed in April 2024 with
            // his termination payslip (S-2299).
            var db = new EntitiesContext();
            // Returns one above the largest id, or 1 when the table is empty. The Func selector
            // makes this run in memory over all rows.
            int Proximo<T>(Func<T, int> id) where T : class => db.Set<T>().Select(id).DefaultIfEmpty().Max() + 1;
            // The termination statement type is created only if missing, and removed at the end
            // only in that case.
            bool tipoRescisao = db.Set<DemonstrativoTipo>().Find(3) == null;
            if (tipoRescisao)
                db.Add(new DemonstrativoTipo { DemonstrativoTipoId = 3, Descricao = "RESCISÃO", Sigla = "RES", TipoPagamento = 1 });
            var cbo = new CBO { CBOId = Proximo<CBO>(c => c.CBOId), CodigoCBO = "2124-05", Descricao = "ANALISTA DE DESENVOLVIMENTO DE SISTEMAS" };
            var preliminar = new Preliminar { PreliminarId = Proximo<Preliminar>(p => p.PreliminarId), EmpresaId = 1, Cpf = "529.982.247-25", DataNascimento = new DateTime(1990, 5, 10),
                DataAdmissao = new DateTime(2024, 3, 4), CodigoCategoria = 101, Matricula = "PRE-0001", CBO = cbo, Salario = 3500.5, FormaPagamento = "5", TipoContrato = "1" };
            // LotacaoId 3 is neither 1 nor 8 or 9, so the S-1200 uses the company's registration
            // and sends no day count for this tomador.
            var tomador = new Tomador { TomadorId = Proximo<Tomador>(t => t.TomadorId), Nome = "TOMADOR MODELO", TipoInscricaoId = 1, Cnpj = "11444777000161", LotacaoId = 3 };
            // The dismissed worker takes the next number after this one.
            int funcionario = Proximo<Trabalhador>(t => t.FuncionarioId ?? 0);
            var ativo = new Trabalhador { EmpresaId = 1, FuncionarioId = funcionario, Nome = "TRABALHADOR ATIVO", CPF = "39053344705", DataAdmissao = new DateTime(2024, 1, 2),
                CategoriaESocialId = 101, CategoriaId = 1, MatriculaESocial = "MAT-ATIVO" };
            var demitido = new Trabalhador { EmpresaId = 1, FuncionarioId = funcionario + 1, Nome = "TRABALHADOR DEMITIDO", CPF = "11144477735", DataAdmissao = new DateTime(2023, 1, 2),
                CategoriaESocialId = 101, CategoriaId = 1, MatriculaESocial = "MAT-DEMITIDO" };
            var folha = new DemonstrativoFolha { EmpresaId = 1, Apuracao = 1, PeriodoInicial = new DateTime(2024, 3, 1), PeriodoFinal = new DateTime(2024, 3, 31), DemonstrativoTipoId = 1,
                DataPagamento = new DateTime(2024, 3, 28), Descricao = "FOLHA MARÇO 2024" };
            var rescisao = new DemonstrativoFolha { EmpresaId = 1, Apuracao = 1, PeriodoInicial = new DateTime(2024, 4, 1), PeriodoFinal = new DateTime(2024, 4, 30), DemonstrativoTipoId = 3,
                DataPagamento = new DateTime(2024, 4, 20), Descricao = "RESCISÃO ABRIL 2024" };
            // The salary line has Referencia 30 and 3000, but its tomador allocation has 18 and
            // 1800.25, the values the S-1200 must carry.
            var salario = new DemonstrativoEvento { DemonstrativoFolha = folha, Funcionario = ativo, EventoId = 1, Dia = folha.PeriodoFinal, Valor = 3000, Referencia = 30, Provento = 3000 };
            db.AddRange(cbo, preliminar, tomador, ativo, demitido, folha, rescisao, salario,
                new DemonstrativoEvento { DemonstrativoFolha = folha, Funcionario = ativo, EventoId = 501, Dia = folha.PeriodoFinal, Valor = 330, Referencia = 11, Desconto = 330 },
                new DemonstrativoTomador { DemonstrativoEvento = salario, Tomador = tomador, Referencia = 18, Provento = 1800.25 },
                new DemonstrativoEvento { DemonstrativoFolha = rescisao, Funcionario = demitido, EventoId = 1, Dia = rescisao.PeriodoFinal, Valor = 1500, Referencia = 15, Provento = 1500.75 });
            // Saving here gives the March payslip its id, which the difference statements below
            // reference.
            db.SaveChanges();
            // Two agreements' difference statements of January and February 2024, for the active worker, refer to the March payslip.
            bool tipoDissidio = db.Set<DemonstrativoTipo>().Find(5) == null;
            if (tipoDissidio)
                db.Add(new DemonstrativoTipo { DemonstrativoTipoId = 5, Descricao = "DISSÍDIO", Sigla = "DIS", TipoPagamento = 1 });
            // Statement d covers month d, and its agreement starts on the first of month d + 1.
            // Each statement's start therefore precedes its own agreement date, so each agreement
            // gets exactly one period.
            var diferencas = new[] { (1, "A"), (2, "B") }.Select(d => new DemonstrativoFolha { EmpresaId = 1, Apuracao = 1, PeriodoInicial = new DateTime(2024, d.Item1, 1),
                PeriodoFinal = new DateTime(2024, d.Item1 + 1, 1).AddDays(-1), DemonstrativoTipoId = 5, DemonstrativoReferenciaId = folha.DemonstrativoFolhaId, Descricao = "DIFERENÇA " + d.Item2,
                Dissidio = new Dissidio { Tipo = d.Item2, DataDissidio = new DateTime(2024, d.Item1 + 1, 1), Descricao = "ACORDO " + d.Item2 } }).ToArray();
            // Each difference statement has one salary line of 100, so it produces remuneration
            // items.
            db.AddRange(diferencas.Select(d => new DemonstrativoEvento { DemonstrativoFolha = d, Funcionario = ativo, EventoId = 1, Dia = d.PeriodoFinal, Valor = 100, Referencia = 30, Provento = 100 }));
            var baixa = new Demitido { EmpresaId = 1, FuncionarioId = demitido.FuncionarioId.Value, TrabalhadorId = demitido.TrabalhadorIdBanco, DataDemissao = new DateTime(2024, 4, 15),
                DemissaoId = 2, PensaoAlimenticia = 0 }; // seeded: dismissal without just cause, eSocial code 02
            db.Add(baixa);
            db.SaveChanges();
            // Creates a pending row and sets its event type, secondary key, Tipo and period. The
            // row is tracked in linhas.
            int Pendente(int tipoEvento, int chave, int? tipo, DateTime periodo)
            {
                int i = NovaLinha();
                var linha = db.Set<ESocialControle>().Find(i);
                (linha.TipoEventoId, linha.ChaveSecundaria, linha.Tipo, linha.Periodo) = (tipoEvento, chave, tipo, periodo);
                db.SaveChanges();
                return i;
            }
            try
            {
                // The order of these four rows matches the checks on linhas[0] to linhas[3] below.
                int[] ids = { Pendente(24, preliminar.PreliminarId, null, new DateTime(2024, 3, 1)), Pendente(12, funcionario, 1, folha.PeriodoInicial),
                    Pendente(15, funcionario, 1, folha.PeriodoInicial), Pendente(36, funcionario + 1, null, rescisao.PeriodoInicial) };
                using (var painel = AbrirPainel())
                {
                    var vistos = Enviar(painel, ids);
                    // On failure, the message shows each row's stored message and return XML.
                    Assert.True(vistos.SequenceEqual(new[] { "Processar" }), string.Join(" | ", ids.Select(i => Ler(i).Mensagem + Ler(i).XmlRetorno)));
                }
                var linhas = ids.Select(Ler).ToArray();
                foreach (var linha in linhas)
                {
                    Assert.Contains("<Signature xmlns=\"http://www.w3.org/2000/09/xmldsig#\"", linha.XmlEnvio);
                    Assert.Matches(@"^1\.2\.\d{19}$", linha.NumeroRecibo);
                    Assert.Contains("<nrRecibo>" + linha.NumeroRecibo + "</nrRecibo>", linha.XmlConsultaRetorno);
                }
                void Contem(ESocialControle linha, params string[] trechos) => Assert.All(trechos, t => Assert.Contains(t, linha.XmlEnvio));
                // CPF and CBO are sent as digits only, and the salary of 3500.5 is written with
                // two decimals.
                Contem(linhas[0], "<cpfTrab>52998224725</cpfTrab>", "<dtAdm>2024-03-04</dtAdm>", "<matricula>PRE-0001</matricula>", "<CBOCargo>212405</CBOCargo>", "<vrSalFx>3500.50</vrSalFx>");
                // The lotação code is the tomador's id. Quantity and value come from the
                // allocation, not from the full salary line.
                Contem(linhas[1], "<cpfTrab>39053344705</cpfTrab>", "<perApur>2024-03</perApur>", "<codLotacao>" + tomador.TomadorId + "</codLotacao>", "<matricula>MAT-ATIVO</matricula>",
                    "<ideTabRubr>1</ideTabRubr><qtdRubr>18.00</qtdRubr>", "<vrRubr>1800.25</vrRubr>");
                // Each agreement holds only the period of its own statement.
                Contem(linhas[1], "<tpAcConv>A</tpAcConv><dsc>ACORDO A</dsc><remunSuc>N</remunSuc><idePeriodo><perRef>2024-01</perRef>",
                    "<tpAcConv>B</tpAcConv><dsc>ACORDO B</dsc><remunSuc>N</remunSuc><idePeriodo><perRef>2024-02</perRef>");
                // Two idePeriodo elements confirm that neither agreement took the other's
                // statement.
                Assert.Equal(2, Regex.Matches(linhas[1].XmlEnvio, "<idePeriodo>").Count);
                Contem(linhas[2], "<cpfBenef>39053344705</cpfBenef><infoPgto><dtPgto>2024-03-28</dtPgto>", "<vrLiq>1800.25</vrLiq>");
                // The payslip id is "0001", the worker number padded to five digits, and the
                // termination type's Sigla.
                Contem(linhas[3], "<cpfTrab>11144477735</cpfTrab><matricula>MAT-DEMITIDO</matricula>", "<mtvDeslig>02</mtvDeslig><dtDeslig>2024-04-15</dtDeslig>",
                    "<ideDmDev>0001" + (funcionario + 1).ToString("00000") + db.Set<DemonstrativoTipo>().Find(3).Sigla + "</ideDmDev>", "<qtdRubr>15.00</qtdRubr>", "<vrRubr>1500.75</vrRubr>");
                // The consult keeps the S-2190 receipt on the preliminary admission; sending left the working worker without a dismissal date.
                using (var lido = new EntitiesContext())
                {
                    // The preliminary admission keeps the receipt from the consult. The active
                    // worker still has no dismissal date.
                    Assert.Equal(linhas[0].NumeroRecibo, lido.Set<Preliminar>().Find(preliminar.PreliminarId).NumeroRecibo);
                    Assert.Null(lido.Set<Trabalhador>().Find(ativo.TrabalhadorIdBanco).DataDemissao);
                }
            }
            finally
            {
                // Agreements and difference statements are removed before the payslips they
                // reference. The types are deleted only when this test created them.
                db.RemoveRange(diferencas.Select(d => d.Dissidio));
                db.RemoveRange(diferencas);
                db.RemoveRange(baixa, folha, rescisao, ativo, demitido, tomador, preliminar, cbo);
                if (tipoDissidio)
                    db.Remove(db.Set<DemonstrativoTipo>().Find(5));
                if (tipoRescisao)
                    db.Remove(db.Set<DemonstrativoTipo>().Find(3));
                db.SaveChanges();
                db.Dispose();
            }
        }
    }
}

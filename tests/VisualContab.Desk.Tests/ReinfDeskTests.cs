/*
 * Runs the Reinf desk form end to end against a real database and the web service at Url. The
 * constructor clears every control row of company 1 and of the company without a certificate,
 * inserts three pending rows and keeps their ids in order, then builds the form from the desk's
 * service registrations and shows it. Each test works the form through its controls, answers the
 * dialogs it opens through Responder, and reads rows back through fresh contexts. Helpers send a
 * row without the form, point a row at a lot that will be rejected, add control rows and seed
 * invoices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using Drararel.VisualContab.DataAccess.Context;
using Drararel.VisualContab.Domain.EscritaFiscal;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.EscritaFiscal;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DomainModel.Reinf.Controle;
using Drararel.VisualContab.Reinf;
using Drararel.VisualContab.Services;
using Drararel.VisualContab.Services.EscritaFiscal;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Sped.Reinf.Interfaces;
using Drararel.VisualContab.Services.Sped.Reinf.Transmissao;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace VisualContab.Desk.Tests
{
    /// <summary>
    /// The EFD-Reinf desk: the real FormReinf from the desk's ConfigureServices, the stand-in
    /// database and web services (VISUALCONTAB_WEBSERVICES_URL); its dialogs are answered from a timer.
    /// </summary>
    public class ReinfDeskTests : IDisposable
    {
        /// <summary>
        /// The event numbers are ReinfTipoEventoId values for new rows and filters; SemCertificado
        /// is the second company's id, and Produtor keys every invoice, person, product and account
        /// row Notas seeds, with Produtor + 1 and Produtor + 2 for the second ones.
        /// </summary>
        const int R1000 = 1, R2020 = 4, R2060 = 8, R2099 = 10, R2055 = 15, R4010 = 16, R4020 = 17, SemCertificado = 920010, Produtor = 920055;
        /// <summary>
        /// Read once for the class; if the variable is unset it is null, and every call built from
        /// it fails.
        /// </summary>
        static readonly string Url = Environment.GetEnvironmentVariable("VISUALCONTAB_WEBSERVICES_URL");
        readonly ServiceProvider provedor;
        readonly IServiceScope escopo;
        readonly FormReinf form;
        /// <summary>
        /// ReinfControleId of the three constructor rows in insertion order: ids[0] is R-1000 and
        /// ids[1] R-2099 of company 1, ids[2] R-2099 of the company without a certificate.
        /// </summary>
        readonly int[] ids;

        public ReinfDeskTests()
        {
            // Test rows, pending: R-1000 and R-2099 of the seed company, R-2099 of a company with no certificate.
            using (var db = new EntitiesContext())
            {
                // Clearing both companies' rows, including those NovaLinha added in earlier tests,
                // leaves exactly these three rows, so the exact Ids() comparisons hold.
                db.RemoveRange(db.Set<ReinfControle>().Where(r => r.EmpresaId == 1 || r.EmpresaId == SemCertificado));
                // The company is added only on the first run; later runs find it.
                if (db.Set<Empresa>().Find(SemCertificado) == null)
                    db.Add(new Empresa { EmpresaId = SemCertificado, Nome = "SEM CERTIFICADO", Ativo = 1, TipoInscricaoId = 1, Cnpj = "11222333000262", MunicipioId = 1 });
                var periodo = new DateTime(2020, 1, 1);
                var linhas = new[] { (1, R1000), (1, R2099), (SemCertificado, R2099) }.Select(e => new ReinfControle
                { EmpresaId = e.Item1, ReinfTipoEventoId = e.Item2, Periodo = periodo, DataEvento = periodo, Acao = "I", TipoAmbiente = 1 }).ToList();
                db.AddRange(linhas);
                db.SaveChanges();
                // Read after SaveChanges, since the database assigns the ids on insert.
                ids = linhas.Select(l => l.ReinfControleId).ToArray();
            }
            var servicos = new ServiceCollection();
            // The same registrations the desk uses, so the form gets its real services and
            // database.
            Program.ConfigureServices(servicos);
            provedor = servicos.BuildServiceProvider();
            // Enviar resolves its services from this same scope, so the form and the helper share
            // the scope's registrations.
            escopo = provedor.CreateScope();
            form = escopo.ServiceProvider.GetRequiredService<FormReinf>();
            // Show raises Load and makes the controls visible; PerformClick does nothing on a
            // button that cannot be selected.
            form.Show();
        }

        public void Dispose()
        {
            // The form is disposed first because it was resolved from the scope, which in turn
            // belongs to the provider.
            form.Dispose();
            escopo.Dispose();
            provedor.Dispose();
        }

        [Fact]
        public void Abrir_MostraAmbienteEmpresasETiposDeEvento()
        {
            Assert.Equal("PRÉ-PRODUÇÃO (Homologação)", C<Label>("lbAmbiente").Text);
            Assert.Contains(C<ComboBox>("cbEmpresa").Items.Cast<Empresa>(), e => e.EmpresaId == 1);
            Assert.Contains(C<ComboBox>("cbTipoEvento").Items.Cast<ReinfTipoEvento>(), t => t.Descricao == "R-1000");
        }

        [Fact]
        public void Filtrar_PendentesDaEmpresaEDoTipo()
        {
            // Value 1 is the seed company: its two rows are listed, the third company's row is
            // not.
            C<ComboBox>("cbEmpresa").SelectedValue = 1;
            Filtrar("rbPendente");
            Assert.Equal(ids.Take(2), Ids());
            // Narrowing to R-1000 leaves only ids[0]; none of the rows is approved, so rbAprovado
            // lists nothing.
            C<ComboBox>("cbTipoEvento").SelectedValue = R1000;
            Filtrar("rbPendente");
            Assert.Equal(ids.Take(1), Ids());
            Filtrar("rbAprovado");
            Assert.Empty(Ids());
        }

        [Fact]
        public void Enviar_AssinaPostaEGuardaProtocolo_SemCertificadoFalhaEORestoSegue()
        {
            // No company is chosen here, and all three pending rows are listed; checking column 0
            // marks each for sending.
            Filtrar("rbPendente");
            foreach (var id in ids) Grid.Rows[Linha(id)].Cells[0].Value = true;

            // Two dialogs are answered in order; neither is an XML or occurrences window, so their
            // titles are returned. The "Erro" one comes from the row whose company cannot sign.
            Assert.Equal(new[] { "Processar", "Erro" }, Responder(() => Clicar("btnEnviar")));
            // Both company 1 rows are stored signed with the protocol the service returned.
            foreach (var enviado in ids.Take(2).Select(Ler))
            {
                Assert.Contains("<Signature", enviado.XmlEnvio);
                Assert.StartsWith("1.2.", enviado.ProtocoloEnvio);
            }
            // The failed row keeps no protocol and gets exactly one occurrence; it is then the
            // only row still listed.
            Assert.Null(Ler(ids[2]).ProtocoloEnvio);
            Assert.StartsWith("Não foi possível assinar o XML. Verifique o certificado!", Ler(ids[2]).Ocorrencias.Single().Descricao);
            Assert.Equal(ids.Skip(2), Ids());
        }

        [Fact]
        public void Consultar_BotaoETimer_AprovamComOReciboDoServico()
        {
            // The helper leaves out the consult, so both rows stay awaiting return.
            Enviar(ids[0]);
            Enviar(ids[1]);
            Filtrar("rbAguardandoRetorno");
            Assert.Equal(ids.Take(2), Ids());

            // Only ids[0] is checked, so the button consults only it and ids[1] still has no
            // receipt; the form's timer handler is then run by reflection instead of waiting for
            // its interval, and it approves ids[1].
            Grid.Rows[Linha(ids[0])].Cells[0].Value = true;
            Clicar("btnConsultar");
            Assert.Null(Ler(ids[1]).NumeroRecibo);
            typeof(FormReinf).GetMethod("timer1_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });

            // Each stored receipt must match the service's own answer for that protocol;
            // afterwards neither row is awaiting return.
            foreach (var aprovado in ids.Take(2).Select(Ler))
                Assert.Contains($"<nrRecArqBase>{aprovado.NumeroRecibo}<", new WebClient().DownloadString($"{Url}/consulta/lotes/{aprovado.ProtocoloEnvio}"));
            Assert.Empty(Ids());
        }

        [Fact]
        public void Grade_SelecionarTodosXmlOcorrenciasEExcluir()
        {
            // ids[1] waits on the unsigned lot and ids[0] on a real send; selecting all and
            // consulting approves ids[0] and rejects ids[1], which returns to pending with its
            // occurrences. ids[2] stays pending throughout.
            AguardarLoteRejeitado(ids[1]);
            Enviar(ids[0]);
            Filtrar("rbAguardandoRetorno");
            C<CheckBox>("CkbSelecionarTodos").Checked = true;
            Clicar("btnConsultar");

            Filtrar("rbAprovado");
            // The XML cells open FormReinfXML: the sent XML holds the signature, the returned one
            // the receipt stored on the row.
            Assert.Contains("<Signature", Responder(() => Clicar(ids[0], "ColXMLEnvio")).Single());
            Assert.Contains(Ler(ids[0]).NumeroRecibo, Responder(() => Clicar(ids[0], "ColXMLRetorno")).Single());
            Filtrar("rbPendente");
            // The link text counts the rejected row's occurrences; its window shows the two codes,
            // sorted by Responder.
            Assert.Equal("Erros (2)", Grid.Rows[Linha(ids[1])].Cells["ColLnkErros"].Value);
            Assert.Equal(new[] { "MS0030 MS0031" }, Responder(() => Clicar(ids[1], "ColLnkErros")));
            // Deleting asks for confirmation and then shows a second dialog with an empty title;
            // only ids[1] is left pending.
            Assert.Equal(new[] { "Exclusão", "" }, Responder(() => Clicar(ids[2], "ColExcluir")));
            Assert.Equal(ids.Skip(1).Take(1), Ids());
        }

        [Fact]
        public void EnviarEventosComNotas_ItensFicamXmlLevaOsFiltradosECadaUmTemRecibo()
        {
            // The item values before sending, compared after it to show the events leave the
            // invoices as they were.
            var itens = Notas();
            // ChaveSecundaria and Tipo as each event needs: R-2055 and R-4010 keyed by Produtor,
            // R-4020 by the client company Produtor + 2, R-2020 with that company as Tipo; ids[0]
            // is the constructor's R-1000.
            int[] enviados = { ids[0], NovaLinha(R2060, null), NovaLinha(R2055, Produtor), NovaLinha(R2020, null, Produtor + 2), NovaLinha(R4020, Produtor + 2),
                NovaLinha(R4010, Produtor, 1) }; // R-4010 of a partner: Tipo 1, TomadorPF
            Filtrar("rbPendente");
            foreach (var id in enviados) Grid.Rows[Linha(id)].Cells[0].Value = true;
            // Enviar consults the lots it has just sent.
            Responder(() => Clicar("btnEnviar"));

            // Notas(false) only reads, so the rows are not seeded again.
            Assert.Equal(itens, Notas(false));
            var lidos = enviados.Select(Ler).ToList();
            // Six distinct receipts prove every one of the six events was accepted and consulted.
            Assert.Equal(6, lidos.Select(l => l.NumeroRecibo).Where(r => r != null).Distinct().Count());
            // Events built in one second differ by the Id's last five digits, its sequence.
            Assert.Equal(6, lidos.Select(l => Regex.Match(l.XmlEnvio, @"Id=""ID1112223330{6}\d{14}(\d{5})""").Groups[1].Value).Where(v => v != "").Distinct().Count());
            // R-2060: the sale's and the service's CPRB items (1000 + 300); R-2055: the producer's purchase item of account 11.
            Assert.Contains("<vlrRecBrutaAtiv>1300.00</vlrRecBrutaAtiv>", lidos[1].XmlEnvio);
            // The entry's total of 750 and its other account's 50 are left out.
            Assert.Contains("<vlrBruto>700.00</vlrBruto>", lidos[2].XmlEnvio);
            // R-2020 and R-4020: the taker's service and the supplier's service purchase, whose first items have no withholding recorded.
            Assert.Contains("<vlrTotalRetPrinc>55.00</vlrTotalRetPrinc>", lidos[3].XmlEnvio);
            // 15.00 is the IrpjST of the service purchase's single item; the R-2020 value 55.00
            // above is item 2's InssST, item 1 (400) has none.
            Assert.Contains("<vlrIR>15.00</vlrIR>", lidos[4].XmlEnvio);
            // R-4010: each of the partner's two health plan lines with its own value.
            Assert.Contains("<vlrSaude>120.00</vlrSaude>", lidos[5].XmlEnvio);
            // Both values must appear on their own; a single 200.00 for the partner would fail
            // here.
            Assert.Contains("<vlrSaude>80.00</vlrSaude>", lidos[5].XmlEnvio);
        }

        /// <summary>
        /// Looked up anew on each use, through the recursive search in C.
        /// </summary>
        DataGridView Grid => C<DataGridView>("GridReinf");

        /// <summary>
        /// Searches the whole form by name; Single throws when the name is missing or repeated.
        /// </summary>
        T C<T>(string nome) where T : Control => Janelas.Controle<T>(form, nome);

        /// <summary>
        /// Raises the button's Click on this thread and returns only when the handler does, so any
        /// dialog it opens needs Responder around the call.
        /// </summary>
        void Clicar(string botao) => C<Button>(botao).PerformClick();

        void Clicar(int id, string coluna) => Janelas.ClicarCelula(Grid, coluna, Linha(id));

        /// <summary>
        /// The radio only sets the situation; the grid reloads when btnFiltrar is clicked.
        /// </summary>
        void Filtrar(string situacao)
        {
            C<RadioButton>(situacao).Checked = true;
            Clicar("btnFiltrar");
        }

        /// <summary>
        /// Sorted, so assertions do not depend on grid order; the expected lists from ids must be
        /// ascending too.
        /// </summary>
        int[] Ids() => Grid.Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells["ColId"].Value).OrderBy(i => i).ToArray();

        /// <summary>
        /// First throws when the row is not in the current filter, which makes a missing row fail
        /// the test at once.
        /// </summary>
        int Linha(int id) => Grid.Rows.Cast<DataGridViewRow>().First(r => (int)r.Cells["ColId"].Value == id).Index;

        /// <summary>Sends the row as the desk's Enviar does, without its consult that follows: the row waits for its return.</summary>
        void Enviar(int id)
        {
            // Resolves from the form's scope rather than the root provider, which could refuse
            // scoped services.
            T S<T>() => escopo.ServiceProvider.GetRequiredService<T>();
            new Transmissao(S<IEscritaFiscalService>(), S<IGeralService>(), S<IReinfService>(), S<IFolhaPagamentoService>())
                .Processar(S<IReinfService>().GetReinfControleById(id));
        }

        /// <summary>Answers the dialogs the action opens; returns what each showed: the XML, the occurrence codes, or the title.</summary>
        static List<string> Responder(Action acao) => Janelas.Responder(acao, f => f is FormReinfXML x ? x.textBox1.Text
            : f is FormReinfOcorrencias o ? string.Join(" ", o.GridOcorrencias.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ColCodigo"].Value).OrderBy(c => c))
            : null);

        /// <summary>Test data: the row waits on a lot the stand-in received and will reject (its event is not signed).</summary>
        static void AguardarLoteRejeitado(int id)
        {
            // The event carries no signature, so the consult later rejects the lot; test 174
            // expects two occurrences from it.
            var lote = "<Reinf><envioLoteEventos><ideContribuinte><tpInsc>1</tpInsc><nrInsc>11222333</nrInsc></ideContribuinte>"
                     + "<eventos><evento Id=\"ID1\"><Reinf><evtInfoContri id=\"ID1\"/></Reinf></evento></eventos></envioLoteEventos></Reinf>";
            // The receipt is matched by local name, so the response's namespace does not matter.
            var recibo = XElement.Parse(new WebClient().UploadString(Url + "/recepcao/lotes", lote));
            using (var db = new EntitiesContext())
            {
                // Setting protocol, date and XML directly makes the row count as awaiting return
                // without the desk sending it.
                var linha = db.Set<ReinfControle>().Find(id);
                linha.ProtocoloEnvio = recibo.Descendants().Single(e => e.Name.LocalName == "protocoloEnvio").Value;
                linha.DataEnvio = DateTime.Now;
                linha.XmlEnvio = lote;
                db.SaveChanges();
            }
        }

        /// <summary>
        /// A pending row of company 1 in the constructor's period; the next constructor deletes it
        /// with the rest.
        /// </summary>
        int NovaLinha(int tipo, long? chave, int? cliente = null)
        {
            using (var db = new EntitiesContext())
            {
                var linha = new ReinfControle { EmpresaId = 1, ReinfTipoEventoId = tipo, ChaveSecundaria = chave, Tipo = cliente, Periodo = new DateTime(2020, 1, 1), DataEvento = new DateTime(2020, 1, 1), Acao = "I", TipoAmbiente = 1 };
                db.Add(linha);
                db.SaveChanges();
                return linha.ReinfControleId;
            }
        }

        /// <summary>
        /// Test data (with novas, made anew): a sale, a service and a rural producer's purchase of the rows' period, each
        /// with an item of a CPRB account or of account 11 and items of another account, and a company's service taken and
        /// service purchase, each with an item without withholding before one with it, and a partner's two health plan lines;
        /// returns the first four's item rows' values.
        /// </summary>
        static List<string> Notas(bool novas = true)
        {
            // The same period as the control rows, so the events find these invoices.
            var periodo = new DateTime(2020, 1, 1);
            using (var db = new EntitiesContext())
            {
                // With novas false nothing is written and only the item values are returned.
                if (novas)
                {
                    // The previous run's invoices and health plan values are deleted first, so the
                    // sums do not grow with each run.
                    db.RemoveRange(db.Set<ItemSaida>().Where(i => i.Lancamento == Produtor));
                    db.RemoveRange(db.Set<ItemServico>().Where(i => i.Lancamento == Produtor));
                    db.RemoveRange(db.Set<ItemEntrada>().Where(i => i.Lancamento == Produtor));
                    db.RemoveRange(db.Set<Saida>().Where(i => i.Lancamento == Produtor));
                    db.RemoveRange(db.Set<Servico>().Where(i => i.Lancamento == Produtor));
                    db.RemoveRange(db.Set<ItemServico>().Where(i => i.Lancamento == Produtor + 1));
                    db.RemoveRange(db.Set<Servico>().Where(i => i.Lancamento == Produtor + 1));
                    db.RemoveRange(db.Set<ItemEntradaServico>().Where(i => i.Lancamento == Produtor));
                    db.RemoveRange(db.Set<EntradaServico>().Where(i => i.Lancamento == Produtor));
                    db.RemoveRange(db.Set<PlanoSaudeValor>().Where(v => v.SocioId == Produtor));
                    db.RemoveRange(db.Set<Entrada>().Where(i => i.Lancamento == Produtor));
                    // The producer stands for the shared rows: if it exists, the product, partilha
                    // and accounts are not added again.
                    if (db.Set<ClienteFornecedor>().Find(Produtor) == null)
                    {
                        db.Add(new ClienteFornecedor { ClienteFornecedorId = Produtor, Nome = "PRODUTOR RURAL", TipoInscricaoId = 2, CpfProdutorRural = "11144477735" });
                        db.Add(new Produto { ProdutoId = Produtor, EmpresaId = 1, Descricao = "PRODUTO", CaeId = "12345678" });
                        db.Add(new PartilhaSimples { PartilhaId = Produtor, Descricao = "PARTILHA" });
                        // The CPRB account: the sale's 1000 and the service's 300 on it give
                        // R-2060's 1300.00, while the other account's items are left out.
                        db.Add(new Contabil { ContabilId = Produtor, Descricao = "CPRB", Faturamento = 1, Cprb = 1, AliquotaCPRB = 4.5 });
                        db.Add(new Contabil { ContabilId = Produtor + 1, Descricao = "OUTRA" });
                        // Account 11 may already exist apart from the producer, so it is checked
                        // on its own.
                        if (db.Set<Contabil>().Find(11) == null) db.Add(new Contabil { ContabilId = 11, Descricao = "COMPRA PRODUTOR RURAL" });
                    }
                    db.Add(new Saida { EmpresaId = 1, Periodo = periodo, Lancamento = Produtor, DataEmissao = periodo, ClienteFornecedorId = Produtor, ValorTotal = 1500, ItensSaida = new List<ItemSaida> {
                        new ItemSaida { Item = 1, ContabilId = Produtor, ValorContabil = 1000, ProdutoId = Produtor },
                        new ItemSaida { Item = 2, ContabilId = Produtor + 1, ValorContabil = 500, ProdutoId = Produtor } } });
                    db.Add(new Servico { EmpresaId = 1, Periodo = periodo, Lancamento = Produtor, DataEmissao = periodo, ClienteFornecedorId = Produtor, ValorTotal = 600, ItensServico = new List<ItemServico> {
                        new ItemServico { Item = 1, ContabilId = Produtor, ValorContabil = 300, ProdutoId = Produtor },
                        new ItemServico { Item = 2, ContabilId = Produtor + 1, ValorContabil = 200, ProdutoId = Produtor },
                        new ItemServico { Item = 3, ContabilId = Produtor + 1, ValorContabil = 100, ProdutoId = Produtor } } });
                    db.Add(new Entrada { EmpresaId = 1, Periodo = periodo, Lancamento = Produtor, DataEntrada = periodo, DataEmissao = periodo, ClienteFornecedorId = Produtor, ValorTotal = 750, ItensEntrada = new List<ItemEntrada> {
                        new ItemEntrada { Item = 1, ContabilId = 11, PartilhaId = Produtor, ValorContabil = 700, ProdutoId = Produtor },
                        new ItemEntrada { Item = 2, ContabilId = Produtor + 1, PartilhaId = Produtor, ValorContabil = 50, ProdutoId = Produtor } } });
                    // The client company and the income nature are guarded separately from the
                    // producer.
                    if (db.Set<ClienteFornecedor>().Find(Produtor + 2) == null)
                    {
                        db.Add(new ClienteFornecedor { ClienteFornecedorId = Produtor + 2, Nome = "EMPRESA CLIENTE", TipoInscricaoId = 1, Cnpj = "11222333000181" });
                        db.Add(new NaturezaRendimentoReceita { NaturezaRendimentoReceitaId = Produtor, CodigoNaturezaRendimento = 17001, CodigoReceita = 1708 });
                    }
                    // The partner and plan are added once; their two value rows are removed above
                    // and added again below.
                    if (db.Set<PlanoSaude>().Find(Produtor) == null)
                    {
                        db.Add(new Trabalhador { EmpresaId = 1, SocioId = Produtor, Nome = "SÓCIO", CPF = "52998224725" });
                        db.Add(new PlanoSaude { PlanoSaudeId = Produtor, Nome = "PLANO", CNPJ = "11444777000161", RegistroANS = "123456" });
                    }
                    // Two value rows with their own ids, 120 and 80, for the same partner, plan
                    // and period.
                    foreach (var (id, valor) in new[] { (Produtor, 120), (Produtor + 1, 80) })
                        db.Add(new PlanoSaudeValor { PlanoSaudeValorId = id, EmpresaId = 1, SocioId = Produtor, Periodo = periodo, PlanoSaudeId = Produtor, Valor = valor });
                    // The service to the client company, Lancamento Produtor + 1 so it stays apart
                    // from the producer's service; only item 2 has INSS withheld, 55.
                    db.Add(new Servico { EmpresaId = 1, Periodo = periodo, Lancamento = Produtor + 1, DataEmissao = periodo, ClienteFornecedorId = Produtor + 2, ValorTotal = 1000, ItensServico = new List<ItemServico> {
                        new ItemServico { Item = 1, ContabilId = Produtor + 1, ValorContabil = 400, ProdutoId = Produtor },
                        new ItemServico { Item = 2, ContabilId = Produtor + 1, ValorContabil = 600, ProdutoId = Produtor, BaseInssST = 500, InssST = 55 } } });
                    // The service purchase: IrpjST 15 on an income nature, the source of R-4020's
                    // vlrIR.
                    db.Add(new EntradaServico { EmpresaId = 1, Periodo = periodo, Lancamento = Produtor, DataEmissao = periodo, ClienteFornecedorId = Produtor + 2, ValorTotal = 1000, ItensEntradaServico = new List<ItemEntradaServico> {
                        new ItemEntradaServico { Item = 1, ContabilId = Produtor + 1, ValorContabil = 1000, ProdutoId = Produtor, NaturezaRendimentoReceitaId = Produtor, BaseIrpjST = 1000, IrpjST = 15 } } });
                    db.SaveChanges();
                }
                // Only the producer's sale, service and entry items are returned, as text sorted
                // so the result does not depend on read order.
                return db.Set<ItemSaida>().Where(i => i.Lancamento == Produtor).AsEnumerable().Select(i => $"saída {i.Item}: {i.ValorContabil}")
                    .Concat(db.Set<ItemServico>().Where(i => i.Lancamento == Produtor).AsEnumerable().Select(i => $"serviço {i.Item}: {i.ValorContabil}"))
                    .Concat(db.Set<ItemEntrada>().Where(i => i.Lancamento == Produtor).AsEnumerable().Select(i => $"entrada {i.Item}: {i.ValorContabil}")).OrderBy(i => i).ToList();
            }
        }

        /// <summary>
        /// A new untracked context each call, so it sees what the desk saved; Include loads the
        /// occurrences the tests check.
        /// </summary>
        static ReinfControle Ler(int id)
        {
            using (var db = new EntitiesContext())
                return db.Set<ReinfControle>().AsNoTracking().Include(r => r.Ocorrencias).Single(r => r.ReinfControleId == id);
        }
    }
}

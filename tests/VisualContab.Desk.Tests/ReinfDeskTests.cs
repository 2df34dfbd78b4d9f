using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Drararel.VisualContab.DataAccess.Context;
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
    /// The EFD-Reinf desk (jobs 35-39): the real FormReinf from the desk's ConfigureServices, the stand-in
    /// database and web services (VISUALCONTAB_WEBSERVICES_URL); its dialogs are answered from a timer.
    /// </summary>
    public class ReinfDeskTests : IDisposable
    {
        const int R1000 = 1, R2099 = 10, SemCertificado = 920010;
        static readonly string Url = Environment.GetEnvironmentVariable("VISUALCONTAB_WEBSERVICES_URL");
        readonly ServiceProvider provedor;
        readonly IServiceScope escopo;
        readonly FormReinf form;
        readonly int[] ids;

        public ReinfDeskTests()
        {
            // Test rows, pending: R-1000 and R-2099 of the seed company, R-2099 of a company with no certificate.
            using (var db = new EntitiesContext())
            {
                db.RemoveRange(db.Set<ReinfControle>().Where(r => r.EmpresaId == 1 || r.EmpresaId == SemCertificado));
                if (db.Set<Empresa>().Find(SemCertificado) == null)
                    db.Add(new Empresa { EmpresaId = SemCertificado, Nome = "SEM CERTIFICADO", Ativo = 1, TipoInscricaoId = 1, Cnpj = "11222333000262", MunicipioId = 1 });
                var periodo = new DateTime(2020, 1, 1);
                var linhas = new[] { (1, R1000), (1, R2099), (SemCertificado, R2099) }.Select(e => new ReinfControle
                { EmpresaId = e.Item1, ReinfTipoEventoId = e.Item2, Periodo = periodo, DataEvento = periodo, Acao = "I", TipoAmbiente = 1 }).ToList();
                db.AddRange(linhas);
                db.SaveChanges();
                ids = linhas.Select(l => l.ReinfControleId).ToArray();
            }
            var servicos = new ServiceCollection();
            Program.ConfigureServices(servicos);
            provedor = servicos.BuildServiceProvider();
            escopo = provedor.CreateScope();
            form = escopo.ServiceProvider.GetRequiredService<FormReinf>();
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
            escopo.Dispose();
            provedor.Dispose();
        }

        [Fact]
        public void Job35_Abrir_MostraAmbienteEmpresasETiposDeEvento()
        {
            Assert.Equal("PRÉ-PRODUÇÃO (Homologação)", C<Label>("lbAmbiente").Text);
            Assert.Contains(C<ComboBox>("cbEmpresa").Items.Cast<Empresa>(), e => e.EmpresaId == 1);
            Assert.Contains(C<ComboBox>("cbTipoEvento").Items.Cast<ReinfTipoEvento>(), t => t.Descricao == "R-1000");
        }

        [Fact]
        public void Job36_Filtrar_PendentesDaEmpresaEDoTipo()
        {
            C<ComboBox>("cbEmpresa").SelectedValue = 1;
            Filtrar("rbPendente");
            Assert.Equal(ids.Take(2), Ids());
            C<ComboBox>("cbTipoEvento").SelectedValue = R1000;
            Filtrar("rbPendente");
            Assert.Equal(ids.Take(1), Ids());
            Filtrar("rbAprovado");
            Assert.Empty(Ids());
        }

        [Fact]
        public void Job37_Enviar_AssinaPostaEGuardaProtocolo_SemCertificadoFalhaEORestoSegue()
        {
            Filtrar("rbPendente");
            foreach (var id in ids) Grid.Rows[Linha(id)].Cells[0].Value = true;

            Assert.Equal(new[] { "Processar", "Erro" }, Responder(() => Clicar("btnEnviar")));
            foreach (var enviado in ids.Take(2).Select(Ler))
            {
                Assert.Contains("<Signature", enviado.XmlEnvio);
                Assert.StartsWith("1.2.", enviado.ProtocoloEnvio);
            }
            Assert.Null(Ler(ids[2]).ProtocoloEnvio);
            Assert.StartsWith("Não foi possível assinar o XML. Verifique o certificado!", Ler(ids[2]).Ocorrencias.Single().Descricao);
            Assert.Equal(ids.Skip(2), Ids());
        }

        [Fact]
        public void Job38_Consultar_BotaoETimer_AprovamComOReciboDoServico()
        {
            Enviar(ids[0]);
            Thread.Sleep(1000); // the event Id carries the second it was made in
            Enviar(ids[1]);
            Filtrar("rbAguardandoRetorno");
            Assert.Equal(ids.Take(2), Ids());

            Grid.Rows[Linha(ids[0])].Cells[0].Value = true;
            Clicar("btnConsultar");
            Assert.Null(Ler(ids[1]).NumeroRecibo);
            typeof(FormReinf).GetMethod("timer1_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });

            foreach (var aprovado in ids.Take(2).Select(Ler))
                Assert.Contains($"<nrRecArqBase>{aprovado.NumeroRecibo}<", new WebClient().DownloadString($"{Url}/consulta/lotes/{aprovado.ProtocoloEnvio}"));
            Assert.Empty(Ids());
        }

        [Fact]
        public void Job39_Grade_SelecionarTodosXmlOcorrenciasEExcluir()
        {
            AguardarLoteRejeitado(ids[1]);
            Enviar(ids[0]);
            Filtrar("rbAguardandoRetorno");
            C<CheckBox>("CkbSelecionarTodos").Checked = true;
            Clicar("btnConsultar");

            Filtrar("rbAprovado");
            Assert.Contains("<Signature", Responder(() => Clicar(ids[0], "ColXMLEnvio")).Single());
            Assert.Contains(Ler(ids[0]).NumeroRecibo, Responder(() => Clicar(ids[0], "ColXMLRetorno")).Single());
            Filtrar("rbPendente");
            Assert.Equal("Erros (2)", Grid.Rows[Linha(ids[1])].Cells["ColLnkErros"].Value);
            Assert.Equal(new[] { "MS0030 MS0031" }, Responder(() => Clicar(ids[1], "ColLnkErros")));
            Assert.Equal(new[] { "Exclusão", "" }, Responder(() => Clicar(ids[2], "ColExcluir")));
            Assert.Equal(ids.Skip(1).Take(1), Ids());
        }

        DataGridView Grid => C<DataGridView>("GridReinf");

        T C<T>(string nome) where T : Control => Janelas.Controle<T>(form, nome);

        void Clicar(string botao) => C<Button>(botao).PerformClick();

        void Clicar(int id, string coluna) => Janelas.ClicarCelula(Grid, coluna, Linha(id));

        void Filtrar(string situacao)
        {
            C<RadioButton>(situacao).Checked = true;
            Clicar("btnFiltrar");
        }

        int[] Ids() => Grid.Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells["ColId"].Value).OrderBy(i => i).ToArray();

        int Linha(int id) => Grid.Rows.Cast<DataGridViewRow>().First(r => (int)r.Cells["ColId"].Value == id).Index;

        /// <summary>Sends the row as the desk's Enviar does, without its consult that follows: the row waits for its return.</summary>
        void Enviar(int id)
        {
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
            var lote = "<Reinf><envioLoteEventos><ideContribuinte><tpInsc>1</tpInsc><nrInsc>11222333</nrInsc></ideContribuinte>"
                     + "<eventos><evento Id=\"ID1\"><Reinf><evtInfoContri id=\"ID1\"/></Reinf></evento></eventos></envioLoteEventos></Reinf>";
            var recibo = XElement.Parse(new WebClient().UploadString(Url + "/recepcao/lotes", lote));
            using (var db = new EntitiesContext())
            {
                var linha = db.Set<ReinfControle>().Find(id);
                linha.ProtocoloEnvio = recibo.Descendants().Single(e => e.Name.LocalName == "protocoloEnvio").Value;
                linha.DataEnvio = DateTime.Now;
                linha.XmlEnvio = lote;
                db.SaveChanges();
            }
        }

        static ReinfControle Ler(int id)
        {
            using (var db = new EntitiesContext())
                return db.Set<ReinfControle>().AsNoTracking().Include(r => r.Ocorrencias).Single(r => r.ReinfControleId == id);
        }
    }
}

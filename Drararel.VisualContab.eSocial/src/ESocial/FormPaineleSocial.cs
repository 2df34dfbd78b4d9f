/*
 * Lists the eSocial control rows of the configured environment, filtered by company, event type,
 * situation and month range, and lets the user send, consult, inspect and delete them. The
 * constructor checks the database and reads the environment type before any data loads, and a
 * failed check ends the whole process. Filtrar binds the rows from the service and runs again
 * after sending, consulting and deleting, so the grid shows what is stored. Enviar picks a
 * transmission object for each ticked row by its event type, then consults the same ids after a
 * one-second pause. The grid handlers stop rows with a receipt from being ticked and turn each
 * row's state into an icon, a count and colours.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Drararel.Framework.Core.Extender;
using Drararel.Framework.Core.Helpers;
using Drararel.Framework.Core.XML;
using Drararel.Framework.Utils;
using Drararel.VisualContab.DomainModel.ControleAcesso;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.eSocial.Factory;
using Drararel.VisualContab.eSocial.Properties;
using Drararel.VisualContab.Services;
using Drararel.VisualContab.Services.EscritaFiscal;
using Drararel.VisualContab.Services.FolhaPagamento;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Sped.eSocial;
using Drararel.VisualContab.Services.Sped.eSocial.Factory;
using Drararel.VisualContab.Services.Sped.eSocial.Interfaces;
using Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Consulta;

namespace Drararel.VisualContab.eSocial.ESocial
{
    /// <summary>
    /// eSocial counterpart of FormReinf: lists the ESocialControle rows of the environment in the
    /// parameters, sends the ticked ones (FactoryTransmissao), consults their lots
    /// (ConsultaEnvioLoteESocial), shows their XML and occurrences and deletes a row. It takes the
    /// services those two need.
    /// </summary>
    public partial class FormPaineleSocial : Form
    {
        /// <summary>
        /// Passed unchanged to FactoryTransmissao on every send; eSocialService also serves
        /// filtering, single-row reads and deletion.
        /// </summary>
        readonly IESocialService eSocialService;
        readonly IGeralService geralService;
        readonly IFolhaPagamentoService folhaService;
        readonly IEscritaFiscalService escritaService;
        readonly IControleService controleService;
        readonly IExameToxicologicoService exameToxicologicoService;
        readonly Usuario usuario;

        /// <summary>
        /// Static, so each image is created once and reused by every CellFormatting call instead of
        /// once per cell.
        /// </summary>
        static readonly Image imgAprovado = Resources.check_circle_green_256_zUR_icon;
        static readonly Image imgOcorrencias = Resources.Alert1.ToBitmap();
        static readonly Image imgAguardando = Resources.Clock.ToBitmap();
        static readonly Image imgPendente = Resources.Informacao.ToBitmap();

        public FormPaineleSocial(
            IESocialService eSocialService,
            IGeralService geralService,
            IFolhaPagamentoService folhaService,
            IEscritaFiscalService escritaService,
            IControleService controleService,
            IExameToxicologicoService exameToxicologicoService,
            Usuario usuario)
        {
            this.eSocialService = eSocialService;
            this.geralService = geralService;
            this.folhaService = folhaService;
            this.escritaService = escritaService;
            this.controleService = controleService;
            this.exameToxicologicoService = exameToxicologicoService;
            this.usuario = usuario;
            InitializeComponent();
            // ChecarBanco also sets tipoAmbiente, so it must run before the label and header
            // colours below read it; an empty string means every check passed.
            string vRetorno = ChecarBanco();
            if (vRetorno != "")
            {
                MessageBox.Show(this, vRetorno, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                // Environment.Exit ends the process at once with exit code 0, so nothing after it
                // runs.
                Environment.Exit(0);
                return;
            }
            lblUsuario.Text = "Usuário: " + usuario.Nome;
            // The senders pick the restricted-production address for environment 1 and production for
            // any other value: the label and the header colour say which one rows are sent to.
            Color vCor = tipoAmbiente == 1 ? Color.Orange : Color.Green;
            lbAmbiente.Text = tipoAmbiente == 1 ? "PRÉ-PRODUÇÃO (Produção restrita)" : "PRODUÇÃO";
            GridESocial.ColumnHeadersDefaultCellStyle.BackColor = vCor;
            GridESocial.ColumnHeadersDefaultCellStyle.SelectionBackColor = vCor;
            GridESocial.RowHeadersDefaultCellStyle.BackColor = vCor;
            GridESocial.RowHeadersDefaultCellStyle.SelectionBackColor = vCor;
            CarregarCombos();
        }

        /// <summary>
        /// Starts at 1 (restricted production) and keeps that value if ChecarBanco throws before
        /// reading the parameter.
        /// </summary>
        int tipoAmbiente = 1;
        /// <summary>
        /// Returns an error text, or an empty string on success. Any exception, including one from
        /// GetControle before the database check, is reported by its inner message; the
        /// missing-user check runs only once the database checks have passed.
        /// </summary>
        string ChecarBanco()
        {
            try
            {
                var vControle = controleService.GetControle();
                if (!controleService.ChecaBanco())
                    return "Banco de dados não encontrado!";
                if (vControle == null)
                    return "Nao foi possivel encontrar a tabela de controle";
                tipoAmbiente = controleService.GetParametro().TipoAmbiente;
            }
            catch (Exception ex)
            {
                return ex.GetInnerMessage();
            }
            // Program passes null when /Usuario=N names no user.
            return usuario == null ? "Usuário não encontrado!" : "";
        }

        /// <summary>The user's companies when access is controlled by company; null means all.</summary>
        int[] EmpresasPermitidas()
        {
            // Example: with the company-control flag at 1 and access to companies 3 and 7 this
            // returns [3, 7]; with any other flag value it returns null.
            return usuario.ControleAcessoPorEmpresa == 1 ? usuario.AcessoEmpresas?.Select(a => a.EmpresaId).ToArray() : null;
        }

        /// <summary>
        /// Fills both filter combos once from the constructor; a failure shows a message and leaves
        /// the combos as they were.
        /// </summary>
        void CarregarCombos()
        {
            try
            {
                int[] vPermitidas = EmpresasPermitidas();
                // The active companies are narrowed in memory to the permitted ids; a null list
                // keeps every one.
                var lstEmpresa = geralService.GetListEmpresaAtiva().Where(w => vPermitidas == null || vPermitidas.Contains(w.EmpresaId)).ToList();
                cbEmpresa.DisplayMember = "IdNome";
                cbEmpresa.ValueMember = "EmpresaId";
                cbEmpresa.DataSource = lstEmpresa;
                // Set after binding so that no company shows as chosen, which makes Filtrar read a
                // null SelectedItem.
                cbEmpresa.SelectedIndex = -1;

                var lstTipoEvento = eSocialService.GetAllTipoEvento();
                cbTipoEvento.DisplayMember = "DescricaoCompleta";
                cbTipoEvento.ValueMember = "TipoEventoId";
                cbTipoEvento.DataSource = lstTipoEvento;
                // Same as for companies: no event type is preselected.
                cbTipoEvento.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Erro: " + ex.GetInnerMessage(), "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads every filter control, asks the service for the matching rows and binds them;
        /// errors are shown and the cursor is always restored.
        /// </summary>
        void Filtrar()
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Null when no company is selected; the event type below works the same way.
                int? empId = ((Empresa)cbEmpresa.SelectedItem)?.EmpresaId;
                int? tipoEventoId = ((TipoEvento)cbTipoEvento.SelectedItem)?.TipoEventoId;
                // "A" approved (with receipt), "R" waiting for the lot's return, "P" pending.
                string situacao = rbAprovado.Checked ? "A" : rbAguardandoRetorno.Checked ? "R" : "P";
                DateTime? vPeriodoIni = null;
                DateTime? vPeriodoFim = null;
                if (dtInicio.Checked)
                {
                    // Both bounds are moved to day 1 of their month, so the range works by month.
                    // With the start unchecked both bounds stay null whatever the end picker says,
                    // and an unchecked end gives a fixed far month as the upper bound.
                    vPeriodoIni = new DateTime(dtInicio.Value.Year, dtInicio.Value.Month, 1);
                    vPeriodoFim = dtFim.Checked ? new DateTime(dtFim.Value.Year, dtFim.Value.Month, 1) : new DateTime(2099, 12, 1);
                }
                // The permitted companies are passed as well, so access control holds even when no
                // company is chosen.
                var lstControle = eSocialService.GetAllESocialFiltros(situacao, empId, tipoEventoId, vPeriodoIni, vPeriodoFim, tipoAmbiente, null, EmpresasPermitidas());
                // With AutoGenerateColumns off, only the designer's columns show, each bound by
                // its DataPropertyName.
                GridESocial.AutoGenerateColumns = false;
                GridESocial.DataSource = lstControle;
                // The selection checkbox is the only column left editable.
                foreach (DataGridViewColumn coluna in GridESocial.Columns)
                    coluna.ReadOnly = coluna.Index != ColSelecionar.Index;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Erro: " + ex.GetInnerMessage(), "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        void Limpar()
        {
            // Only the grid and the two combos are cleared; the situation buttons and date pickers
            // keep their state.
            GridESocial.DataSource = null;
            cbEmpresa.SelectedIndex = -1;
            cbTipoEvento.SelectedIndex = -1;
        }

        bool TemRecibo(int row)
        {
            // A null cell value or empty text counts as no receipt.
            return !string.IsNullOrEmpty(GridESocial.Rows[row].Cells["ColRecibo"].Value?.ToString());
        }

        List<int> GetSelecionados(bool somenteComProtocolo = false)
        {
            // EndEdit commits a checkbox still being edited so its tick is counted below.
            GridESocial.EndEdit();
            List<int> lstSelecionados = new List<int>();
            foreach (DataGridViewRow linha in GridESocial.Rows)
            {
                // Example: ticked ids 4 and 9 where only 9 has a lot protocol give [4, 9] normally
                // and [9] with somenteComProtocolo.
                if (linha.Cells[ColSelecionar.Index].Value.ToBoolean()
                    && (!somenteComProtocolo || !string.IsNullOrEmpty(linha.Cells["ColProtocoloEnvio"].Value?.ToString())))
                    lstSelecionados.Add(linha.Cells["ColId"].Value.ToInt32());
            }
            return lstSelecionados;
        }

        /// <summary>
        /// Sends each ticked row one by one after a confirmation, collects the failures into one
        /// message, then consults the sent ids and reloads the grid.
        /// </summary>
        void Enviar()
        {
            List<int> lstSelecionados = GetSelecionados();
            if (lstSelecionados.Count == 0)
            {
                MessageBox.Show(this, "Nenhum registro selecionado ou válido para enviar!", "Processar", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show(this, $"Deseja processar os {lstSelecionados.Count} registros selecionados?", "Processar", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            List<string> lstErros = new List<string>();
            // The bar moves one step per selected id.
            progressBar1.Value = 0;
            progressBar1.Maximum = lstSelecionados.Count;
            progressBar1.Visible = true;
            this.Cursor = Cursors.WaitCursor;
            foreach (var vId in lstSelecionados)
            {
                ESocialControle vControle = null;
                ITransmissao vTransmissao = null;
                try
                {
                    // The row is read again from the service rather than taken from the grid, and
                    // the factory picks the sender by the row's event type.
                    vControle = eSocialService.GetESocialControleById(vId);
                    vTransmissao = FactoryTransmissao.GetTransmissao(vControle.TipoEventoId, eSocialService, geralService, folhaService, escritaService, controleService, exameToxicologicoService);
                    // Processar is awaited (it runs to its end on this thread) so its failures come here.
                    vTransmissao.Processar(vControle).GetAwaiter().GetResult();
                }
                catch (Exception ex)
                {
                    // A failing event is recorded on its row and the others are still sent.
                    lstErros.Add($"{vId}: {ex.GetInnerMessage()}");
                    // vTransmissao is still null when the read or the factory threw; such an error
                    // is only listed, otherwise its message also goes to TratarRetorno with true.
                    if (vTransmissao != null)
                        vTransmissao.TratarRetorno(vControle, ex.GetInnerMessage(), true);
                }
                finally
                {
                    // In finally so failed ids also move the bar, which always ends at Maximum.
                    progressBar1.Value++;
                }
            }
            progressBar1.Visible = false;
            this.Cursor = Cursors.Default;
            if (lstErros.Count > 0)
                MessageBox.Show(this, "Processamento terminado com erros!" + Environment.NewLine + string.Join(Environment.NewLine, lstErros), "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // As in FormReinf: a pause, then the lots just sent are consulted.
            System.Threading.Thread.Sleep(1000);
            // The sent ids are passed on, so Consultar skips reading the ticks; each id is
            // consulted only if its stored row now has a protocol.
            Consultar(lstSelecionados);
            // Reloads the rows so their new situations and icons show.
            Filtrar();
        }

        /// <summary>
        /// Consults the lot of each given id, or of the ticked rows when none are given; each id
        /// fails on its own.
        /// </summary>
        void Consultar(List<int> lstSelecionados = null)
        {
            // A null or empty list falls back to the ticked rows that show a lot protocol in the
            // grid.
            List<int> lstConsulta = lstSelecionados != null && lstSelecionados.Count > 0 ? lstSelecionados : GetSelecionados(true);
            progressBar1.Value = 0;
            progressBar1.Maximum = lstConsulta.Count;
            progressBar1.Visible = true;
            this.Cursor = Cursors.WaitCursor;
            foreach (var vId in lstConsulta)
            {
                try
                {
                    // The protocol is checked again on this fresh read, because a passed id may
                    // come from a send that failed.
                    ESocialControle vControle = eSocialService.GetESocialControleById(vId);
                    // Only rows with a lot protocol can be consulted.
                    if (!string.IsNullOrEmpty(vControle.ProtocoloEnvio))
                        new ConsultaEnvioLoteESocial(eSocialService, folhaService, geralService).Consultar(vControle);
                }
                catch (Exception ex)
                {
                    // Each failure gets its own message box, and the loop goes on with the next
                    // id.
                    MessageBox.Show(this, $"{vId}: {ex.GetInnerMessage()}", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Runs after the catch, which handles every exception, so each id still moves the
                // bar.
                progressBar1.Value++;
            }
            progressBar1.Visible = false;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// envio chooses between the stored sent XML and the returned XML; the title names which
        /// one and the row's id.
        /// </summary>
        void GetXml(int row, bool envio)
        {
            // The grid's rows do not carry the XML: the row is read whole.
            ESocialControle vControle = eSocialService.GetESocialControleById(GridESocial.Rows[row].Cells["ColId"].Value.ToInt32());
            FormESocialXML vFrmXml = new FormFactory().CreateFormXML();
            vFrmXml.Text = (envio ? "XML Envio - " : "XML Retorno - ") + vControle.ESocialControleId;
            // XmlUtils.FormatXml lays the stored XML out for reading before it is shown.
            vFrmXml.textBox1.Text = XmlUtils.FormatXml(envio ? vControle.XmlEnvio : vControle.XmlRetorno);
            vFrmXml.ShowDialog(this);
        }

        /// <summary>
        /// Shows the occurrences of one row, read fresh from the service, in a dialog owned by this
        /// form.
        /// </summary>
        void GetOcorrencias(int row)
        {
            ESocialControle vControle = eSocialService.GetESocialControleById(GridESocial.Rows[row].Cells["ColId"].Value.ToInt32());
            new FormFactory().CreateFormOcorrencias(vControle.Ocorrencias.ToList()).ShowDialog(this);
        }

        void Excluir(int row)
        {
            // The id comes from the grid and the full row is loaded only after the user confirms.
            int id = GridESocial.Rows[row].Cells["ColId"].Value.ToInt32();
            if (MessageBox.Show(this, "Deseja realmente excluir o registro " + id + " ?", "Exclusão", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            ESocialControle vControle = eSocialService.GetESocialControleById(id);
            // RemoveEsocialControle removes the row's Ocorrencias and Contribuicoes first; the read
            // above does not load Contribuicoes.
            vControle.Contribuicoes ??= new List<ESocialContribuicao>();
            eSocialService.RemoveEsocialControle(vControle);
            MessageBox.Show(this, "Excluído " + id + " com sucesso!", "Exclusão", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Reloads the grid so the deleted row disappears.
            Filtrar();
        }

        void Sair()
        {
            // Application.Exit closes every open form, but only after the user answers Yes.
            if (MessageBox.Show(this, "Deseja realmente sair do sistema?", "Sair", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                System.Windows.Forms.Application.Exit();
        }

        private void btnFiltrar_Click(object sender, EventArgs e) => Filtrar();
        private void btnEnviar_Click(object sender, EventArgs e) => Enviar();
        /// <summary>
        /// Consults first, then reloads so the returned results show in the grid.
        /// </summary>
        private void btnConsultar_Click(object sender, EventArgs e) { Consultar(); Filtrar(); }
        private void btnLimpar_Click(object sender, EventArgs e) => Limpar();
        private void btnSair_Click(object sender, EventArgs e) => Sair();

        private void CkbSelecionarTodos_CheckedChanged(object sender, EventArgs e)
        {
            // Commits any pending edit before the loop overwrites every row's checkbox.
            GridESocial.EndEdit();
            // Rows that already have a receipt cannot be ticked.
            foreach (DataGridViewRow linha in GridESocial.Rows)
                linha.Cells[ColSelecionar.Index].Value = CkbSelecionarTodos.Checked && !TemRecibo(linha.Index);
        }

        private void GridESocial_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Any edit on a row with a receipt is cancelled, which keeps its checkbox from being
            // ticked by hand.
            e.Cancel = TemRecibo(e.RowIndex);
        }

        private void GridESocial_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A ticked box counts at once, not only when the cell is left.
            if (GridESocial.IsCurrentCellDirty)
                GridESocial.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void GridESocial_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks come with row index -1 and are ignored.
            if (e.RowIndex < 0)
                return;
            // The click is routed by column name, and clicks on any other column do nothing; an
            // exception from a viewer or from deletion ends in one message box.
            string coluna = GridESocial.Columns[e.ColumnIndex].Name;
            try
            {
                if (coluna == ColOcorrencias.Name)
                    GetOcorrencias(e.RowIndex);
                else if (coluna == ColXMLEnvio.Name)
                    GetXml(e.RowIndex, true);
                else if (coluna == ColXMLRetorno.Name)
                    GetXml(e.RowIndex, false);
                else if (coluna == ColExcluir.Name)
                    Excluir(e.RowIndex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Erro: " + ex.GetInnerMessage(), "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void GridESocial_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Rows that are not bound to an ESocialControle are left as the grid formats them.
            if (e.RowIndex < 0 || !(GridESocial.Rows[e.RowIndex].DataBoundItem is ESocialControle vControle))
                return;
            // The situation icon is chosen in order: receipt, then occurrences, then a protocol
            // with no return date, then pending. A row with both a receipt and occurrences shows
            // the approved icon, and a row with a protocol, no return and no occurrences shows the
            // clock.
            DataGridViewColumn coluna = GridESocial.Columns[e.ColumnIndex];
            // Columns bound to a dotted path such as "Empresa.Nome" are read by hand.
            if (coluna.DataPropertyName.Contains("."))
                e.Value = BindingHelper.BindProperty(vControle, coluna.DataPropertyName);
            else if (coluna == ColSituacao)
                e.Value = vControle.NumeroRecibo != null ? imgAprovado
                    : vControle.Ocorrencias?.Count > 0 ? imgOcorrencias
                    : vControle.ProtocoloEnvio != null && vControle.DataRetorno == null ? imgAguardando
                    : imgPendente;
            else if (coluna == ColOcorrencias)
                e.Value = vControle.Ocorrencias?.Count > 0 ? vControle.Ocorrencias.Count.ToString() : "";
            else if (coluna is DataGridViewLinkColumn vLink)
                // Mono's grid does not show the column text by itself (UseColumnTextForLinkValue).
                e.Value = vLink.Text;
            else if (coluna == ColAcao && e.Value != null)
            {
                switch (e.Value.ToString().Substring(0, 1))
                {
                    case "I": e.CellStyle.ForeColor = e.CellStyle.SelectionForeColor = Color.Green; break;
                    case "A": e.CellStyle.ForeColor = e.CellStyle.SelectionForeColor = Color.Orange; break;
                    case "E": e.CellStyle.ForeColor = e.CellStyle.SelectionForeColor = Color.Red; break;
                }
            }
        }
    }
}

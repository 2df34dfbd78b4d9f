/*
 * Shows Reinf control records in a grid, filtered by status, company, event type and month range,
 * and lets the user send ticked records and query their return status. The constructor runs
 * ChecarBanco first, which sets tipoAmbiente; that field picks the grid colours and is passed to
 * every listing, so one screen only ever shows one environment. Filtrar rebinds the grid and runs
 * again after a send, after a delete, and on each timer tick while the waiting-for-return filter
 * is active. Enviar turns the timer off, sends each record through Transmissao, pauses, queries
 * the same ids through Consultar and ConsultaEnvioLoteReinf, and turns the timer back on. Grid
 * events block edits on receipted rows and resolve dotted binding paths.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Drararel.Framework.Core.Convert;
using Drararel.Framework.Core.Extender;
using Drararel.Framework.Core.Helpers;
using Drararel.Framework.Core.Interfaces;
using Drararel.Framework.Core.XML;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DomainModel.Reinf;
using Drararel.VisualContab.DomainModel.Reinf.Configuracao;
using Drararel.VisualContab.DomainModel.Reinf.Controle;
using Drararel.VisualContab.Reinf.Factory;
using Drararel.VisualContab.Services;
using Drararel.VisualContab.Services.EscritaFiscal;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Notificacao;
using Drararel.VisualContab.Services.Sped.Reinf.Interfaces;
using Drararel.VisualContab.Services.Sped.Reinf.Transmissao;
using Drararel.VisualContab.Services.Sped.Reinf.Transmissao.Consulta;
using static Drararel.Framework.Core.Extender.ExceptionExtender;


namespace Drararel.VisualContab.Reinf
{
    public partial class FormReinf : Form
    {
        /// <summary>
        /// The five services are received once by the constructor and kept for the life of the
        /// form; the send and query helpers are built from them again for each record.
        /// </summary>
        readonly IReinfService reinfService;
        readonly IGeralService geralService;
        readonly IControleService controleService;
        readonly IEscritaFiscalService escritaService;
        readonly IFolhaPagamentoService folhaService;
        public FormReinf(
            IReinfService reinfService,
            IGeralService geralService,
            IControleService controleService,
            IEscritaFiscalService escritaService,
            IFolhaPagamentoService folhaService
            )
        {
            this.reinfService = reinfService;
            this.geralService = geralService;
            this.controleService = controleService;
            this.escritaService = escritaService;
            this.folhaService = folhaService;
            // InitializeComponent must run before the database check, because the error path shows
            // a MessageBox owned by this form. It must also run before the styling below, which
            // touches GridReinf.
            InitializeComponent();
            // Besides returning a message, ChecarBanco sets tipoAmbiente, which the colour choice
            // just below reads, so the check has to come first.
            string vRetorno = ChecarBanco();
            // Any non-empty message from the database check ends the whole process before the grid
            // or the combos are loaded.
            if (vRetorno != "")
            {
                MessageBox.Show(this, vRetorno ?? "", "Erro", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                // The process ends with exit code 0 even on this error path; the form is closed
                // first so it does not stay on screen.
                Environment.Exit(0);
                return;
            }
            // The grid font is given in pixel units (11 px), matching the cell styles set in
            // InitializeComponent.
            this.GridReinf.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.GridReinf.AllowUserToAddRows = false;
            // Environment 2 is shown as production with green headers; any other value is shown as
            // pre-production in orange, so the two are hard to confuse.
            if (tipoAmbiente == 2)
            {
                GridReinf.ColumnHeadersDefaultCellStyle.BackColor = Color.Green;
                GridReinf.ColumnHeadersDefaultCellStyle.SelectionBackColor = Color.Green;
                GridReinf.DefaultCellStyle.SelectionBackColor = Color.Green;
                GridReinf.RowHeadersDefaultCellStyle.BackColor = Color.Green;
                GridReinf.RowHeadersDefaultCellStyle.SelectionBackColor = Color.Green;
                this.lbAmbiente.Text = "PRODUÇÃO";
            }
            else
            {
                GridReinf.ColumnHeadersDefaultCellStyle.BackColor = Color.Orange;
                GridReinf.ColumnHeadersDefaultCellStyle.SelectionBackColor = Color.Orange;
                GridReinf.DefaultCellStyle.SelectionBackColor = Color.Orange;
                GridReinf.RowHeadersDefaultCellStyle.BackColor = Color.Orange;
                GridReinf.RowHeadersDefaultCellStyle.SelectionBackColor = Color.Orange;
                this.lbAmbiente.Text = "PRÉ-PRODUÇÃO (Homologação)";
            }
            // Only the two combos are filled here; the grid stays empty until Filtrar runs.
            CarregarComboEmpresa();
        }
        /// <summary>
        /// Stays 1 unless ChecarBanco succeeds and reads the environment from the parameters.
        /// </summary>
        int tipoAmbiente = 1;
        /// <summary>
        /// Returns an empty string when every check passes; otherwise it returns the first failing
        /// message, which the constructor treats as fatal.
        /// </summary>
        string ChecarBanco()
        {
            string vRetorno = "";
            Controle vControle = null;
            try
            {
                // GetControle is the first database access, so connection problems surface here as
                // exceptions rather than as a false result from ChecaBanco.
                vControle = controleService.GetControle();
            }
            catch (Exception ex)
            {
                // This error from the Firebird client is recognised by its message text only, so a
                // change in the client wording would send it down the general error path.
                if (ex.GetInnerMessage().Contains("Incompatible wire encryption levels requested on client and server"))
                {
                    vRetorno = "Banco de dados não configurado corretamente. Execute este mesmo procedimento diretamente do servidor para configurá-lo automaticamente.";
                    return vRetorno;
                }
                else
                    return ex.Message;
            }
            // Checked only after the control record has been read without error; each failure
            // returns its own message and the environment is read last.
            if (!controleService.ChecaBanco())
            {
                vRetorno = "Banco de dados não encontrado!";
                return vRetorno;
            }
            if (vControle == null)
            {
                vRetorno = "Nao foi possivel encontrar a tabela de controle";
                return vRetorno;
            }
            // TipoAmbiente from the parameter record replaces the default of 1; the constructor
            // reads it for the colours, and Filtrar and ConsultarAutomatico pass it to the
            // service.
            tipoAmbiente = controleService.GetParametro().TipoAmbiente;
            return vRetorno;
        }

        /// <summary>
        /// Rebinds the grid from the controls on screen. Company and event type are passed as null
        /// when their combo has no selection, as after startup or Limpar.
        /// </summary>
        void Filtrar()
        {

            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            // With SelectedIndex at -1, SelectedItem is null, and the null-conditional turns that
            // into a null id instead of throwing.
            int? empId = ((Empresa)cbEmpresa.SelectedItem)?.EmpresaId;
            int? tipoEventoId = ((ReinfTipoEvento)cbTipoEvento.SelectedItem)?.TipoEventoId;
            string situacao = "P";

            // The status code is "A" for approved, "R" for waiting for a return, and "P" for
            // pending in every other case, matching the code ConsultarAutomatico passes.
            if (rbAprovado.Checked)
                situacao = "A";
            else if (rbAguardandoRetorno.Checked)
                situacao = "R";
            else
                situacao = "P";

            // Both dates stay null while the start box is unchecked, so no period is sent to the
            // service.
            DateTime? vDataEmissãoIni = null;
            DateTime? vDataEmissãoFim = null;

            if (dtInicio.Checked)
            {
                // Both period bounds are cut to the first day of their month; for example
                // 17/03/2024 to 05/06/2024 becomes 01/03/2024 to 01/06/2024.
                vDataEmissãoIni = new DateTime(dtInicio.Value.Year, dtInicio.Value.Month, 1);
                // The end date counts only when the start is set; a start alone runs open-ended to
                // 01/12/2099, and an end alone is ignored.
                if (dtFim.Checked)
                    vDataEmissãoFim = new DateTime(dtFim.Value.Year, dtFim.Value.Month, 1);
                else
                    vDataEmissãoFim = new DateTime(2099, 12, 1);
            }

            // The environment read at startup is always passed, so production and pre-production
            // records are never mixed in one list.
            var lstControle = reinfService.GetAllReinfFiltros(situacao, empId, tipoEventoId, vDataEmissãoIni, vDataEmissãoFim, tipoAmbiente);
            // Turning automatic columns off keeps only the designer columns, so the other
            // properties of the records add no columns to the grid.
            this.GridReinf.AutoGenerateColumns = false;
            GridReinf.DataSource = lstControle;
            // Column widths are fitted to the new content after each rebind.
            GridReinf.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            GridReinf.AllowUserToOrderColumns = true;

            foreach (DataGridViewColumn coluna in this.GridReinf.Columns)
            {
                // Only column 0, the selection checkbox, stays editable; every other column is
                // made read-only after each rebind.
                if (coluna.Index != 0)
                    coluna.ReadOnly = true;
            }
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        private void btnFiltrar_Click(object sender, EventArgs e)
        {
            Filtrar();
        }
        /// <summary>
        /// Only the grid and the two combos are cleared; the status radio buttons and dates keep
        /// their values for the next Filtrar.
        /// </summary>
        void Limpar()
        {
            this.GridReinf.DataSource = null;
            this.cbEmpresa.SelectedIndex = -1;
            this.cbTipoEvento.SelectedIndex = -1;
        }

        private void btnLimpar_Click(object sender, EventArgs e)
        {
            Limpar();
        }

        /// <summary>
        /// Collects the ColId values of ticked rows that carry a send protocol, in grid order.
        /// </summary>
        List<int> GetSelecionadosConsulta()
        {
            List<int> lstSelecionados = new List<int>();
            foreach (DataGridViewRow linha in GridReinf.Rows)
            {
                // A row is queried only when it is ticked and has a send protocol; rows never sent
                // are skipped here, though GetSelecionados for sending takes every ticked row.
                if (linha.Cells[0].Value != null && linha.Cells[0].Value.ToBoolean() == true && !String.IsNullOrEmpty(linha.Cells["ColProtocoloEnvio"].Value.ToString(""))) // coluna selecionar
                {
                    // ColId is bound to ReinfControleId, so this is the record key passed to the
                    // service.
                    lstSelecionados.Add(Convert.ToInt32(linha.Cells["ColId"].Value));//coluna id
                }
            }
            return lstSelecionados;
        }

        /// <summary>
        /// Queries the return of each id one at a time. Each record is read again from the service,
        /// so the query uses the protocol stored now, not the one shown in the grid.
        /// </summary>
        void Consultar(List<int> lstSelecionados = null)
        {
            List<int> lstSelecionadosEnvio;
            // An empty list is treated like no list, so passing zero ids falls back to the rows
            // ticked in the grid instead of querying nothing.
            if (lstSelecionados != null && lstSelecionados.Count() > 0)
                lstSelecionadosEnvio = lstSelecionados;
            else
                lstSelecionadosEnvio = GetSelecionadosConsulta();

            progressBar1.Value = 0;
            // The maximum is the number of ids; with zero ids the loop below does not run and the
            // bar is shown and hidden at once.
            progressBar1.Maximum = lstSelecionadosEnvio.Count();
            progressBar1.Visible = true;

            foreach (var vIdReinfControle in lstSelecionadosEnvio)
            {
                ReinfControle vReinfControle = reinfService.GetReinfControleById(vIdReinfControle);
                // Records without a send protocol are skipped but still advance the progress bar,
                // so it always ends at the number of ids given.
                if (!String.IsNullOrEmpty(vReinfControle.ProtocoloEnvio))
                {
                    // A new query object is built for every record.
                    ConsultaEnvioLoteReinf vConsulta = new ConsultaEnvioLoteReinf(reinfService, geralService);
                    vConsulta.Consultar(vReinfControle);
                }
                progressBar1.Value++;
            }
            progressBar1.Visible = false;
        }

        private void btnConsultar_Click(object sender, EventArgs e)
        {
            Consultar();
        }

        /// <summary>
        /// Because Consultar treats an empty list like no list, a tick with no records waiting for
        /// a return falls back to querying the ticked grid rows that have a protocol.
        /// </summary>
        void ConsultarAutomatico() {
            //consulta somente aqueles com situação Aguardando Retorno.
            var lstRegs = reinfService.GetAllReinfFiltros("R", null, null, null, null, tipoAmbiente);
            // Only the ids are taken from the listing; Consultar reloads each record by id.
            Consultar(lstRegs.Select(w => w.ReinfControleId).ToList());
        }
        void CarregarComboEmpresa()
        {
            try
            {
                IList<Empresa> lstGeral = geralService.GetListEmpresaAtiva();
                cbEmpresa.DisplayMember = "IdNome";
                cbEmpresa.ValueMember = "EmpresaId";
                // Setting SelectedValue before DataSource has no effect; the index of -1
                // afterwards starts the combo with no company, which means no company filter.
                cbEmpresa.SelectedValue = lstGeral;
                cbEmpresa.DataSource = lstGeral;
                cbEmpresa.SelectedIndex = -1;
                cbEmpresa.AutoCompleteSource = AutoCompleteSource.ListItems;
                cbEmpresa.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Erro: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The event types are loaded outside the try block, so an error here propagates to the
            // constructor while a company error only shows a message.
            var vLstTipoEvento = reinfService.GetAllTipoEvento();
            cbTipoEvento.DisplayMember = "DescricaoCompleta";
            cbTipoEvento.ValueMember = "TipoEventoId";
            cbTipoEvento.SelectedValue = vLstTipoEvento;
            cbTipoEvento.DataSource = vLstTipoEvento;
            cbTipoEvento.SelectedIndex = -1;
            cbTipoEvento.AutoCompleteSource = AutoCompleteSource.ListItems;
            cbTipoEvento.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        }

        /// <summary>
        /// Returns true only when the row's ColRecibo value (NumeroRecibo) is non-null with
        /// non-empty text; for example, null or "" gives false and "123" gives true. CellBeginEdit
        /// uses true to cancel the edit.
        /// </summary>
        bool PodeSelecionar(int row)
        {
            if (GridReinf.Rows[row].Cells["ColRecibo"].Value != null)
            {
                if (GridReinf.Rows[row].Cells["ColRecibo"].Value.ToString() != "")
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Collects the ColId of every ticked row, whether or not it has a protocol or a receipt.
        /// </summary>
        List<int> GetSelecionados()
        {
            List<int> lstSelecionados = new List<int>();
            foreach (DataGridViewRow linha in GridReinf.Rows)
            {
                // Unbound checkbox cells hold null until first ticked, hence the null test before
                // ToBoolean.
                if (linha.Cells[0].Value != null && linha.Cells[0].Value.ToBoolean() == true) // coluna selecionar
                {
                    lstSelecionados.Add(Convert.ToInt32(linha.Cells["ColId"].Value));//coluna id
                }
            }
            return lstSelecionados;
        }

        void Enviar() {
            // The selection is read once, before the confirmation, and that same list is sent and
            // then queried.
            List<int> lstSelecionados = GetSelecionados();
            int countErro = 0;
            if (lstSelecionados.Count() > 0)
            {
                // The timer stays off during sending so the automatic query cannot run in the
                // middle of a batch; it is turned back on only after the user confirms and the
                // batch is done, so answering No leaves it disabled.
                timer1.Enabled = false;
                // The prompt shows how many records will be sent; answering No sends nothing.
                if (MessageBox.Show(this, $"Deseja processar os registros  {lstSelecionados.Count()} selecionados?", "Processar", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    progressBar1.Value = 0;
                    progressBar1.Maximum = lstSelecionados.Count();
                    progressBar1.Visible = true;
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    foreach (var vIdReinfControle in lstSelecionados)
                    {
                        // Each record is reloaded by id, so the send uses the stored data, not the
                        // grid copy.
                        ReinfControle vReinfControle = reinfService.GetReinfControleById(vIdReinfControle);
                        // A new Transmissao is built for every record, with the folha service
                        // passed by name.
                        Transmissao vTransmissao = new Transmissao(escritaService, geralService, reinfService,folhaService: folhaService);
                        try
                        {
                            vTransmissao.Processar(vReinfControle);
                            // Each successful send is followed by a one second pause, so a batch
                            // of n events takes at least n seconds on the UI thread and the window
                            // does not repaint meanwhile.
                            System.Threading.Thread.Sleep(1000);
                        }
                        catch (Exception ex)
                        {
                            countErro++;
                            // A failing event does not stop the loop; its error message is
                            // recorded on that record, it counts as an error, and the remaining
                            // events are still sent.
                            vTransmissao.TratarRetorno(vReinfControle, ex.Message, true);
                        }
                        finally
                        {
                            // The bar advances in the finally block, so a batch of five with two
                            // failures still ends at 5 of 5.
                            progressBar1.Value++;
                        }
                    }
                    if (countErro > 0)
                        MessageBox.Show(this, "Processamento terminado com erros!", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    progressBar1.Visible = false;
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    // The one second pause runs before querying the batch just sent, so the status
                    // query does not collide with the send.
                    System.Threading.Thread.Sleep(1000);//apenas para aguardar a consulta não colidir com o envio
                    // The list passed here is non-empty, so Consultar queries exactly the sent ids
                    // and does not fall back to the ticked rows.
                    Consultar(lstSelecionados);
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    // From here on, timer1 polls once a minute (Interval 60000) through
                    // timer1_Tick.
                    timer1.Enabled = true;
                    // Filtrar runs last so the grid reflects the records after both sending and
                    // querying.
                    Filtrar();
                }
            }
            else
                MessageBox.Show(this, $"Nenhum registro selecionado ou válido para enviar!", "Processar", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void btnEnviar_Click(object sender, EventArgs e)
        {
            Enviar();
        }

        /// <summary>
        /// Opens the XML window with the formatted send or return XML of the current row, read from
        /// the hidden bound column. Any other TipoXML value leaves the text box empty, but the
        /// window still opens.
        /// </summary>
        void GetXml(Drararel.Framework.Core.Enumerador.Enumeradores.TipoXML tipoXML) {
            FormReinfXML vFrmXml = new FormFactory().CreateFormXML();
            if (tipoXML == Drararel.Framework.Core.Enumerador.Enumeradores.TipoXML.XMLEnvio)
                vFrmXml.textBox1.Text = XmlUtils.FormatXml(GridReinf.Rows[GridReinf.CurrentRow.Index].Cells["XmlEnvio"].Value?.ToString());
            else
                if(tipoXML == Drararel.Framework.Core.Enumerador.Enumeradores.TipoXML.XmlRetorno)
                    vFrmXml.textBox1.Text = XmlUtils.FormatXml(GridReinf.Rows[GridReinf.CurrentRow.Index].Cells["XmlRetorno"].Value?.ToString());
            
            // The window is modal, so the main form waits until it is closed.
            vFrmXml.ShowDialog();
        }

      

        /// <summary>
        /// Ticks every 60000 ms, one minute, as set in InitializeComponent.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer is paused while the query runs and the finally block re-enables it
                // even when the query throws, so ticks never overlap and polling never stops after
                // an error.
                timer1.Enabled = false;
                // Every minute this queries all records waiting for a return in the current
                // environment, whatever filters are on screen; the grid is refreshed only when
                // that status is the one being viewed.
                ConsultarAutomatico();
                if (rbAguardandoRetorno.Checked)
                {
                    Filtrar();
                }
                
            }
            finally
            {
                timer1.Enabled = true;
            }
        }

        private void GridReinf_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Cancel is true when the row already has a receipt, so the Selecionar checkbox cannot
            // be changed on rows the authority has already receipted.
            e.Cancel = PodeSelecionar(e.RowIndex);
        }

        /// <summary>
        /// Runs for every cell as it is painted, so the work here repeats on scrolling and
        /// repainting.
        /// </summary>
        private void GridReinf_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Columns bound to a dotted path such as "Empresa.Nome" are resolved by hand, since
            // the grid's own binding reads only direct properties.
            if (GridReinf.Rows[e.RowIndex].DataBoundItem != null && GridReinf.Columns[e.ColumnIndex].DataPropertyName.Contains("."))
                e.Value = BindingHelper.BindProperty(GridReinf.Rows[e.RowIndex].DataBoundItem, GridReinf.Columns[e.ColumnIndex].DataPropertyName);
            // The action cell is coloured by its first character: a value starting with "I" is
            // green, "A" is orange (orange-red when selected), "E" is red, and any other letter
            // keeps the default style.
            if (e.ColumnIndex == GridReinf.Columns["ColAcao"].Index && e.Value != null)
            {
                var vAcao = e.Value.ToString().Substring(0, 1);
                switch (vAcao)
                {
                    case "I": e.CellStyle.SelectionForeColor = Color.Green; e.CellStyle.ForeColor = Color.Green; break;
                    case "A": e.CellStyle.SelectionForeColor = Color.OrangeRed; e.CellStyle.ForeColor = Color.Orange; break;
                    case "E": e.CellStyle.SelectionForeColor = Color.Red; e.CellStyle.ForeColor = Color.Red; break;
                }
            }
        }

        /// <summary>
        /// Deletes the record with the given id only after the user confirms; answering No changes
        /// nothing.
        /// </summary>
        void Excluir(int id) {
            if (MessageBox.Show(this, "Deseja realmente excluir o registro " + id.ToString() + " ?", "Exclusão", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                var vControle = reinfService.GetReinfControleById(id);
                // After removal the grid is filtered again, so the deleted row disappears with the
                // current filters kept.
                reinfService.RemoveReinfControle(vControle);
                // This message has no owner window, unlike the other dialogs in the form.
                MessageBox.Show(" Excluído " + id.ToString() + " com sucesso!");
                Filtrar();
            }
        }

        /// <summary>
        /// Opens a modal window listing the occurrences of the current row's record.
        /// </summary>
        void GetOcorrencias() {
            // An id of 0 means no record, and then no window opens.
            int id = this.GridReinf.Rows[this.GridReinf.CurrentRow.Index].Cells["ColId"].Value.ToInt32();
            if (id != 0)
            {
                ReinfControle vReinfControle = reinfService.GetReinfControleById(id);
                    // The occurrences are copied into a list before the window gets them.
                    var vOcorrencias = vReinfControle.Ocorrencias.ToList();
                new FormFactory().CreateFormReinfOcorrencias(vOcorrencias).ShowDialog();
            }
        
        }

        private void button4_Click(object sender, EventArgs e)
        {
            Sair();
        }
        /// <summary>
        /// Application.Exit closes every open form of the application, not only this one.
        /// </summary>
        void Sair() {
            if (MessageBox.Show(this, "Deseja realmente sair do sistema?", "Sair", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                System.Windows.Forms.Application.Exit();
        }

        /// <summary>
        /// Only the send XML is opened from this button.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            GetXml(Drararel.Framework.Core.Enumerador.Enumeradores.TipoXML.XMLEnvio);
        }

        private void button1_Click_1(object sender, EventArgs e)
        {

        }

        private void label5_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns timer1, so disposing the form also disposes the timer and stops
            // further ticks.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds the three top panels, the filled grid, its columns and the event wiring. The grid
        /// code reads column 0 as the selection checkbox and finds ColId, ColProtocoloEnvio,
        /// ColRecibo, ColAcao and the hidden XML columns by name, so reordering or renaming columns
        /// here changes that behaviour.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReinf));
            panel1 = new Panel();
            lbAmbiente = new Label();
            label5 = new Label();
            pictureBox2 = new PictureBox();
            panel2 = new Panel();
            lblUsuario = new Label();
            pictureBox1 = new PictureBox();
            button4 = new Button();
            btnLimpar = new Button();
            btnConsultar = new Button();
            btnEnviar = new Button();
            btnFiltrar = new Button();
            panel3 = new Panel();
            CkbSelecionarTodos = new CheckBox();
            progressBar1 = new ProgressBar();
            label4 = new Label();
            label3 = new Label();
            rbAguardandoRetorno = new RadioButton();
            rbAprovado = new RadioButton();
            rbPendente = new RadioButton();
            label2 = new Label();
            label1 = new Label();
            dtFim = new DateTimePicker();
            dtInicio = new DateTimePicker();
            cbTipoEvento = new ComboBox();
            cbEmpresa = new ComboBox();
            chkConsultaAutomatica = new CheckBox();
            GridReinf = new DataGridView();
            ColSelecionar = new DataGridViewCheckBoxColumn();
            ColLnkErros = new DataGridViewLinkColumn();
            ColSituacao = new DataGridViewImageColumn();
            ColId = new DataGridViewTextBoxColumn();
            ColPeriodo = new DataGridViewTextBoxColumn();
            ColOcorrencias = new DataGridViewTextBoxColumn();
            ColEmpresa = new DataGridViewTextBoxColumn();
            ColTipoEvento = new DataGridViewTextBoxColumn();
            ColTipo = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            ColAcao = new DataGridViewTextBoxColumn();
            ColDescricao = new DataGridViewTextBoxColumn();
            ColDataEnvio = new DataGridViewTextBoxColumn();
            ColProtocoloEnvio = new DataGridViewTextBoxColumn();
            ColDataRetorno = new DataGridViewTextBoxColumn();
            ColRecibo = new DataGridViewTextBoxColumn();
            ColEventoExc = new DataGridViewTextBoxColumn();
            ColXMLEnvio = new DataGridViewLinkColumn();
            ColXMLRetorno = new DataGridViewLinkColumn();
            XMLEnvio = new DataGridViewTextBoxColumn();
            XmlRetorno = new DataGridViewTextBoxColumn();
            ColExcluir = new DataGridViewButtonColumn();
            timer1 = new System.Windows.Forms.Timer(components);
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)GridReinf).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = Color.White;
            panel1.Controls.Add(lbAmbiente);
            panel1.Controls.Add(label5);
            panel1.Controls.Add(pictureBox2);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(1112, 58);
            panel1.TabIndex = 6;
            // 
            // lbAmbiente
            // 
            lbAmbiente.Anchor = AnchorStyles.Right;
            lbAmbiente.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point);
            lbAmbiente.Location = new Point(787, 18);
            lbAmbiente.Name = "lbAmbiente";
            lbAmbiente.Size = new Size(313, 20);
            lbAmbiente.TabIndex = 22;
            lbAmbiente.Text = "Ambiente: ";
            lbAmbiente.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            label5.Dock = DockStyle.Left;
            label5.Font = new Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            label5.Location = new Point(0, 0);
            label5.Name = "label5";
            label5.Size = new Size(220, 58);
            label5.TabIndex = 2;
            label5.Text = "Central EFD-Reinf";
            label5.TextAlign = ContentAlignment.MiddleCenter;
            label5.Click += label5_Click;
            // 
            // pictureBox2
            // 
            pictureBox2.Image = Drararel.VisualContab.Reinf.Properties.Resources.VisualContabREINF;
            pictureBox2.Location = new Point(220, 1);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(183, 50);
            pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox2.TabIndex = 0;
            pictureBox2.TabStop = false;
            // 
            // panel2
            // 
            panel2.Controls.Add(lblUsuario);
            panel2.Controls.Add(pictureBox1);
            panel2.Controls.Add(button4);
            panel2.Controls.Add(btnLimpar);
            panel2.Controls.Add(btnConsultar);
            panel2.Controls.Add(btnEnviar);
            panel2.Controls.Add(btnFiltrar);
            panel2.Dock = DockStyle.Top;
            panel2.Location = new Point(0, 58);
            panel2.Name = "panel2";
            panel2.Size = new Size(1112, 41);
            panel2.TabIndex = 7;
            // 
            // lblUsuario
            // 
            lblUsuario.Anchor = AnchorStyles.Right;
            lblUsuario.Font = new Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            lblUsuario.Location = new Point(2368, -51);
            lblUsuario.Name = "lblUsuario";
            lblUsuario.Size = new Size(246, 20);
            lblUsuario.TabIndex = 11;
            lblUsuario.Text = "Usuário: Teste";
            lblUsuario.TextAlign = ContentAlignment.MiddleRight;
            // 
            // pictureBox1
            // 
            pictureBox1.Dock = DockStyle.Right;
            pictureBox1.Location = new Point(952, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(50, 41);
            pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBox1.TabIndex = 10;
            pictureBox1.TabStop = false;
            // 
            // button4
            // 
            button4.Dock = DockStyle.Right;
            button4.Location = new Point(1002, 0);
            button4.Name = "button4";
            button4.Size = new Size(110, 41);
            button4.TabIndex = 8;
            button4.Text = "Logout/Sair";
            button4.UseVisualStyleBackColor = true;
            button4.Click += button4_Click;
            // 
            // btnLimpar
            // 
            btnLimpar.Dock = DockStyle.Left;
            btnLimpar.Location = new Point(330, 0);
            btnLimpar.Name = "btnLimpar";
            btnLimpar.Size = new Size(110, 41);
            btnLimpar.TabIndex = 7;
            btnLimpar.Text = "Limpar";
            btnLimpar.UseVisualStyleBackColor = true;
            btnLimpar.Click += btnLimpar_Click;
            // 
            // btnConsultar
            // 
            btnConsultar.Dock = DockStyle.Left;
            btnConsultar.Location = new Point(220, 0);
            btnConsultar.Name = "btnConsultar";
            btnConsultar.Size = new Size(110, 41);
            btnConsultar.TabIndex = 6;
            btnConsultar.Text = "Consultar";
            btnConsultar.UseVisualStyleBackColor = true;
            btnConsultar.Click += btnConsultar_Click;
            // 
            // btnEnviar
            // 
            btnEnviar.Dock = DockStyle.Left;
            btnEnviar.Location = new Point(110, 0);
            btnEnviar.Name = "btnEnviar";
            btnEnviar.Size = new Size(110, 41);
            btnEnviar.TabIndex = 5;
            btnEnviar.Text = "Enviar";
            btnEnviar.UseVisualStyleBackColor = true;
            btnEnviar.Click += btnEnviar_Click;
            // 
            // btnFiltrar
            // 
            btnFiltrar.Dock = DockStyle.Left;
            btnFiltrar.Location = new Point(0, 0);
            btnFiltrar.Name = "btnFiltrar";
            btnFiltrar.Size = new Size(110, 41);
            btnFiltrar.TabIndex = 4;
            btnFiltrar.Text = "Filtrar";
            btnFiltrar.UseVisualStyleBackColor = true;
            btnFiltrar.Click += btnFiltrar_Click;
            // 
            // panel3
            // 
            panel3.Controls.Add(CkbSelecionarTodos);
            panel3.Controls.Add(progressBar1);
            panel3.Controls.Add(label4);
            panel3.Controls.Add(label3);
            panel3.Controls.Add(rbAguardandoRetorno);
            panel3.Controls.Add(rbAprovado);
            panel3.Controls.Add(rbPendente);
            panel3.Controls.Add(label2);
            panel3.Controls.Add(label1);
            panel3.Controls.Add(dtFim);
            panel3.Controls.Add(dtInicio);
            panel3.Controls.Add(cbTipoEvento);
            panel3.Controls.Add(cbEmpresa);
            panel3.Dock = DockStyle.Top;
            panel3.Location = new Point(0, 99);
            panel3.Name = "panel3";
            panel3.Size = new Size(1112, 149);
            panel3.TabIndex = 8;
            // 
            // CkbSelecionarTodos
            // 
            CkbSelecionarTodos.Location = new Point(3, 129);
            CkbSelecionarTodos.Name = "CkbSelecionarTodos";
            CkbSelecionarTodos.Size = new Size(113, 17);
            CkbSelecionarTodos.TabIndex = 21;
            CkbSelecionarTodos.Text = "Selecionar todos";
            CkbSelecionarTodos.UseVisualStyleBackColor = true;
            CkbSelecionarTodos.CheckedChanged += CkbSelecionarTodos_CheckedChanged;
            // 
            // progressBar1
            // 
            progressBar1.Dock = DockStyle.Bottom;
            progressBar1.Location = new Point(0, 126);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new Size(1112, 23);
            progressBar1.TabIndex = 18;
            progressBar1.Visible = false;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(343, 71);
            label4.Name = "label4";
            label4.Size = new Size(69, 15);
            label4.TabIndex = 12;
            label4.Text = "Tipo Evento";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(11, 71);
            label3.Name = "label3";
            label3.Size = new Size(52, 15);
            label3.TabIndex = 11;
            label3.Text = "Situação";
            // 
            // rbAguardandoRetorno
            // 
            rbAguardandoRetorno.AutoSize = true;
            rbAguardandoRetorno.Location = new Point(190, 93);
            rbAguardandoRetorno.Name = "rbAguardandoRetorno";
            rbAguardandoRetorno.Size = new Size(136, 19);
            rbAguardandoRetorno.TabIndex = 10;
            rbAguardandoRetorno.Text = "Aguardando Retorno";
            rbAguardandoRetorno.UseVisualStyleBackColor = true;
            // 
            // rbAprovado
            // 
            rbAprovado.AutoSize = true;
            rbAprovado.Location = new Point(102, 93);
            rbAprovado.Name = "rbAprovado";
            rbAprovado.Size = new Size(82, 19);
            rbAprovado.TabIndex = 9;
            rbAprovado.Text = "Aprovados";
            rbAprovado.UseVisualStyleBackColor = true;
            // 
            // rbPendente
            // 
            rbPendente.AutoSize = true;
            rbPendente.Checked = true;
            rbPendente.Location = new Point(16, 93);
            rbPendente.Name = "rbPendente";
            rbPendente.Size = new Size(80, 19);
            rbPendente.TabIndex = 8;
            rbPendente.TabStop = true;
            rbPendente.Text = "Pendentes";
            rbPendente.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(239, 17);
            label2.Name = "label2";
            label2.Size = new Size(52, 15);
            label2.TabIndex = 7;
            label2.Text = "Empresa";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(11, 15);
            label1.Name = "label1";
            label1.Size = new Size(105, 15);
            label1.TabIndex = 6;
            label1.Text = "Período (opcional)";
            // 
            // dtFim
            // 
            dtFim.Checked = false;
            dtFim.CustomFormat = "MM/yyyy";
            dtFim.Format = DateTimePickerFormat.Custom;
            dtFim.Location = new Point(129, 37);
            dtFim.Name = "dtFim";
            dtFim.ShowCheckBox = true;
            dtFim.Size = new Size(101, 23);
            dtFim.TabIndex = 5;
            // 
            // dtInicio
            // 
            dtInicio.Checked = false;
            dtInicio.CustomFormat = "MM/yyyy";
            dtInicio.Format = DateTimePickerFormat.Custom;
            dtInicio.Location = new Point(13, 37);
            dtInicio.Name = "dtInicio";
            dtInicio.ShowCheckBox = true;
            dtInicio.Size = new Size(104, 23);
            dtInicio.TabIndex = 3;
            // 
            // cbTipoEvento
            // 
            cbTipoEvento.FormattingEnabled = true;
            cbTipoEvento.Location = new Point(344, 89);
            cbTipoEvento.Name = "cbTipoEvento";
            cbTipoEvento.Size = new Size(346, 23);
            cbTipoEvento.TabIndex = 2;
            // 
            // cbEmpresa
            // 
            cbEmpresa.FormattingEnabled = true;
            cbEmpresa.Location = new Point(238, 37);
            cbEmpresa.Name = "cbEmpresa";
            cbEmpresa.Size = new Size(452, 23);
            cbEmpresa.TabIndex = 0;
            // 
            // chkConsultaAutomatica
            // 
            chkConsultaAutomatica.Location = new Point(0, 0);
            chkConsultaAutomatica.Name = "chkConsultaAutomatica";
            chkConsultaAutomatica.Size = new Size(104, 24);
            chkConsultaAutomatica.TabIndex = 0;
            // 
            // GridReinf
            // 
            GridReinf.AllowUserToAddRows = false;
            GridReinf.AllowUserToDeleteRows = false;
            GridReinf.AllowUserToOrderColumns = true;
            GridReinf.AllowUserToResizeColumns = false;
            GridReinf.AllowUserToResizeRows = false;
            GridReinf.BackgroundColor = Color.White;
            GridReinf.CellBorderStyle = DataGridViewCellBorderStyle.None;
            GridReinf.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(0, 192, 0);
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = Color.White;
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle1.SelectionForeColor = Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.GridReinf.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            GridReinf.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GridReinf.Columns.AddRange(new DataGridViewColumn[] { ColSelecionar, ColLnkErros, ColSituacao, ColId, ColPeriodo, ColOcorrencias, ColEmpresa, ColTipoEvento, ColTipo, dataGridViewTextBoxColumn1, ColAcao, ColDescricao, ColDataEnvio, ColProtocoloEnvio, ColDataRetorno, ColRecibo, ColEventoExc, ColXMLEnvio, ColXMLRetorno, XMLEnvio, XmlRetorno, ColExcluir });
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = Color.FromArgb(136, 136, 136);
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle2.SelectionForeColor = Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.GridReinf.DefaultCellStyle = dataGridViewCellStyle2;
            GridReinf.Dock = DockStyle.Fill;
            GridReinf.EnableHeadersVisualStyles = false;
            GridReinf.Location = new Point(0, 248);
            GridReinf.Name = "GridReinf";
            GridReinf.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.FromArgb(0, 174, 219);
            dataGridViewCellStyle3.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = Color.White;
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle3.SelectionForeColor = Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.GridReinf.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            GridReinf.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            GridReinf.RowTemplate.Height = 25;
            GridReinf.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.GridReinf.Size = new Size(1112, 503);
            this.GridReinf.TabIndex = 9;
            this.GridReinf.CellBeginEdit += GridReinf_CellBeginEdit;
            this.GridReinf.CellContentClick += GridReinf_CellContentClick;
            this.GridReinf.CellFormatting += GridReinf_CellFormatting;
            this.GridReinf.DataBindingComplete += GridReinf_DataBindingComplete;
            // 
            // ColSelecionar
            // 
            this.ColSelecionar.HeaderText = "Selecionar";
            this.ColSelecionar.Name = "ColSelecionar";
            // 
            // ColLnkErros
            // 
            this.ColLnkErros.HeaderText = "Erro";
            this.ColLnkErros.Name = "ColLnkErros";
            // 
            // ColSituacao
            // 
            this.ColSituacao.HeaderText = "Situação";
            this.ColSituacao.Name = "ColSituacao";
            this.ColSituacao.Resizable = DataGridViewTriState.True;
            // 
            // ColId
            // 
            this.ColId.DataPropertyName = "ReinfControleId";
            this.ColId.HeaderText = "Id";
            this.ColId.Name = "ColId";
            // 
            // ColPeriodo
            // 
            this.ColPeriodo.DataPropertyName = "Periodo";
            this.ColPeriodo.HeaderText = "Período";
            this.ColPeriodo.Name = "ColPeriodo";
            // 
            // ColOcorrencias
            // 
            this.ColOcorrencias.DataPropertyName = "Ocorrencias";
            this.ColOcorrencias.HeaderText = "Ocorrências";
            this.ColOcorrencias.Name = "ColOcorrencias";
            // 
            // ColEmpresa
            // 
            this.ColEmpresa.DataPropertyName = "Empresa.Nome";
            this.ColEmpresa.HeaderText = "Empresa";
            this.ColEmpresa.Name = "ColEmpresa";
            // 
            // ColTipoEvento
            // 
            this.ColTipoEvento.DataPropertyName = "ReinfTipoEvento.Descricao";
            this.ColTipoEvento.HeaderText = "Tipo Evento";
            this.ColTipoEvento.Name = "ColTipoEvento";
            // 
            // ColTipo
            // 
            this.ColTipo.DataPropertyName = "Tipo";
            this.ColTipo.HeaderText = "Tipo";
            this.ColTipo.Name = "ColTipo";
            this.ColTipo.Visible = false;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "TipoEvento.Descricao";
            this.dataGridViewTextBoxColumn1.HeaderText = "Tipo Evento";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // ColAcao
            // 
            this.ColAcao.DataPropertyName = "Acao";
            this.ColAcao.HeaderText = "Ação";
            this.ColAcao.Name = "ColAcao";
            // 
            // ColDescricao
            // 
            this.ColDescricao.DataPropertyName = "ObjetoSecundario.CodigoDescricao";
            this.ColDescricao.HeaderText = "Descrição";
            this.ColDescricao.Name = "ColDescricao";
            // 
            // ColDataEnvio
            // 
            this.ColDataEnvio.DataPropertyName = "DataEnvio";
            this.ColDataEnvio.HeaderText = "Data Envio";
            this.ColDataEnvio.Name = "ColDataEnvio";
            // 
            // ColProtocoloEnvio
            // 
            this.ColProtocoloEnvio.DataPropertyName = "ProtocoloEnvio";
            this.ColProtocoloEnvio.HeaderText = "Protocolo";
            this.ColProtocoloEnvio.Name = "ColProtocoloEnvio";
            // 
            // ColDataRetorno
            // 
            this.ColDataRetorno.DataPropertyName = "DataRetorno";
            this.ColDataRetorno.HeaderText = "DataRetorno";
            this.ColDataRetorno.Name = "ColDataRetorno";
            // 
            // ColRecibo
            // 
            this.ColRecibo.DataPropertyName = "NumeroRecibo";
            this.ColRecibo.HeaderText = "Recibo";
            this.ColRecibo.Name = "ColRecibo";
            // 
            // ColEventoExc
            // 
            this.ColEventoExc.DataPropertyName = "TipoEventoExcluir.Descricao";
            dataGridViewCellStyle4.ForeColor = Color.FromArgb(192, 0, 0);
            this.ColEventoExc.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColEventoExc.HeaderText = "Evento Exc";
            this.ColEventoExc.Name = "ColEventoExc";
            // 
            // ColXMLEnvio
            // 
            this.ColXMLEnvio.HeaderText = "XML Env.";
            this.ColXMLEnvio.Name = "ColXMLEnvio";
            this.ColXMLEnvio.Resizable = DataGridViewTriState.True;
            this.ColXMLEnvio.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // ColXMLRetorno
            // 
            this.ColXMLRetorno.HeaderText = "XML Ret.";
            this.ColXMLRetorno.Name = "ColXMLRetorno";
            // 
            // XMLEnvio
            // 
            this.XMLEnvio.DataPropertyName = "XmlEnvio";
            this.XMLEnvio.HeaderText = "XMLEnvio";
            this.XMLEnvio.Name = "XMLEnvio";
            this.XMLEnvio.Visible = false;
            // 
            // XmlRetorno
            // 
            this.XmlRetorno.DataPropertyName = "XmlRetorno";
            this.XmlRetorno.HeaderText = "XML Retorno";
            this.XmlRetorno.Name = "XmlRetorno";
            this.XmlRetorno.Visible = false;
            // 
            // ColExcluir
            // 
            this.ColExcluir.HeaderText = "Excluir";
            this.ColExcluir.Name = "ColExcluir";
            this.ColExcluir.Visible = false;
            // 
            // timer1
            // 
            timer1.Interval = 60000;
            timer1.Tick += timer1_Tick;
            // 
            // FormReinf
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(1112, 751);
            this.Controls.Add(GridReinf);
            this.Controls.Add(panel3);
            this.Controls.Add(panel2);
            this.Controls.Add(panel1);
            this.Icon = Drararel.VisualContab.Reinf.Properties.Resources.VisualContabREINFIcon;
            this.MinimumSize = new Size(800, 600);
            this.Name = "FormReinf";
            Text = "Central Reinf";
            this.WindowState = FormWindowState.Maximized;
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
            panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)GridReinf).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Container that owns timer1 and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Panel panel2;
        private Label lblUsuario;
        private PictureBox pictureBox1;
        private Button button4;
        private Button btnLimpar;
        private Button btnConsultar;
        private Button btnEnviar;
        private Button btnFiltrar;
        private Panel panel3;
        private CheckBox CkbSelecionarTodos;
        private Label lblAmbiente;
        private CheckBox chkConsultaAutomatica;
        private ProgressBar progressBar1;
        private CheckBox chkValidaDependencia;
        private Label label4;
        private Label label3;
        private RadioButton rbAguardandoRetorno;
        private RadioButton rbAprovado;
        private RadioButton rbPendente;
        private Label label2;
        private Label label1;
        private DateTimePicker dtFim;
        private DateTimePicker dtInicio;
        private ComboBox cbTipoEvento;
        private ComboBox cbEmpresa;
        /// <summary>
        /// Column 0 is ColSelecionar; Filtrar leaves only that column editable.
        /// </summary>
        private DataGridView GridReinf;
        /// <summary>
        /// Drives ConsultarAutomatico each minute once it is enabled.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private PictureBox pictureBox2;
        private Label label5;
        private Label lbAmbiente;
        /// <summary>
        /// Unbound checkbox read by both selection methods; its value is lost on every rebind.
        /// </summary>
        private DataGridViewCheckBoxColumn ColSelecionar;
        private DataGridViewLinkColumn ColLnkErros;
        private DataGridViewImageColumn ColSituacao;
        /// <summary>
        /// Bound to ReinfControleId; read by name wherever the code needs the record key of a row.
        /// </summary>
        private DataGridViewTextBoxColumn ColId;
        private DataGridViewTextBoxColumn ColPeriodo;
        private DataGridViewTextBoxColumn ColOcorrencias;
        private DataGridViewTextBoxColumn ColEmpresa;
        private DataGridViewTextBoxColumn ColTipoEvento;
        private DataGridViewTextBoxColumn ColTipo;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        /// <summary>
        /// Bound to Acao; coloured by its first character in GridReinf_CellFormatting.
        /// </summary>
        private DataGridViewTextBoxColumn ColAcao;
        private DataGridViewTextBoxColumn ColDescricao;
        private DataGridViewTextBoxColumn ColDataEnvio;
        /// <summary>
        /// Bound to ProtocoloEnvio; an empty value keeps a ticked row out of
        /// GetSelecionadosConsulta.
        /// </summary>
        private DataGridViewTextBoxColumn ColProtocoloEnvio;
        private DataGridViewTextBoxColumn ColDataRetorno;
        /// <summary>
        /// Bound to NumeroRecibo; PodeSelecionar reads it to block edits on receipted rows.
        /// </summary>
        private DataGridViewTextBoxColumn ColRecibo;
        private DataGridViewTextBoxColumn ColEventoExc;
        private DataGridViewLinkColumn ColXMLEnvio;
        private DataGridViewLinkColumn ColXMLRetorno;
        /// <summary>
        /// Hidden column bound to XmlEnvio, read by GetXml for the send XML.
        /// </summary>
        private DataGridViewTextBoxColumn XMLEnvio;
        /// <summary>
        /// Hidden column bound to XmlRetorno, read by GetXml for the return XML.
        /// </summary>
        private DataGridViewTextBoxColumn XmlRetorno;
        private DataGridViewButtonColumn ColExcluir;
    }
}

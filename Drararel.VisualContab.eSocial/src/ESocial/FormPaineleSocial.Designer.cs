namespace Drararel.VisualContab.eSocial.ESocial
{
    partial class FormPaineleSocial
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            panel1 = new Panel();
            lbAmbiente = new Label();
            pictureBox2 = new PictureBox();
            label5 = new Label();
            panel2 = new Panel();
            lblUsuario = new Label();
            btnSair = new Button();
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
            GridESocial = new DataGridView();
            ColSelecionar = new DataGridViewCheckBoxColumn();
            ColSituacao = new DataGridViewImageColumn();
            ColOcorrencias = new DataGridViewLinkColumn();
            ColId = new DataGridViewTextBoxColumn();
            ColPeriodo = new DataGridViewTextBoxColumn();
            ColEmpresa = new DataGridViewTextBoxColumn();
            ColTipoEvento = new DataGridViewTextBoxColumn();
            ColAcao = new DataGridViewTextBoxColumn();
            ColDescricao = new DataGridViewTextBoxColumn();
            ColDataEnvio = new DataGridViewTextBoxColumn();
            ColProtocoloEnvio = new DataGridViewTextBoxColumn();
            ColDataRetorno = new DataGridViewTextBoxColumn();
            ColRecibo = new DataGridViewTextBoxColumn();
            ColMensagem = new DataGridViewTextBoxColumn();
            ColEventoExc = new DataGridViewTextBoxColumn();
            ColXMLEnvio = new DataGridViewLinkColumn();
            ColXMLRetorno = new DataGridViewLinkColumn();
            ColExcluir = new DataGridViewButtonColumn();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
            panel2.SuspendLayout();
            panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)GridESocial).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = Color.White;
            panel1.Controls.Add(lbAmbiente);
            panel1.Controls.Add(pictureBox2);
            panel1.Controls.Add(label5);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(1112, 58);
            panel1.TabIndex = 6;
            // 
            // lbAmbiente
            // 
            lbAmbiente.Dock = DockStyle.Right;
            lbAmbiente.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point);
            lbAmbiente.Location = new Point(762, 0);
            lbAmbiente.Name = "lbAmbiente";
            lbAmbiente.Size = new Size(350, 58);
            lbAmbiente.TabIndex = 22;
            lbAmbiente.Text = "Ambiente: ";
            lbAmbiente.TextAlign = ContentAlignment.MiddleRight;
            // 
            // pictureBox2
            // 
            pictureBox2.Image = Drararel.VisualContab.eSocial.Properties.Resources.esocial_vertical;
            pictureBox2.Location = new Point(220, 4);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(50, 50);
            pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox2.TabIndex = 0;
            pictureBox2.TabStop = false;
            // 
            // label5
            // 
            label5.Dock = DockStyle.Left;
            label5.Font = new Font("Segoe UI", 18F, FontStyle.Regular, GraphicsUnit.Point);
            label5.Location = new Point(0, 0);
            label5.Name = "label5";
            label5.Size = new Size(220, 58);
            label5.TabIndex = 2;
            label5.Text = "Central eSocial";
            label5.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel2
            // 
            panel2.Controls.Add(lblUsuario);
            panel2.Controls.Add(btnSair);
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
            lblUsuario.Dock = DockStyle.Right;
            lblUsuario.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point);
            lblUsuario.Location = new Point(756, 0);
            lblUsuario.Name = "lblUsuario";
            lblUsuario.Size = new Size(246, 41);
            lblUsuario.TabIndex = 11;
            lblUsuario.Text = "Usuário: ";
            lblUsuario.TextAlign = ContentAlignment.MiddleRight;
            // 
            // btnSair
            // 
            btnSair.Dock = DockStyle.Right;
            btnSair.Location = new Point(1002, 0);
            btnSair.Name = "btnSair";
            btnSair.Size = new Size(110, 41);
            btnSair.TabIndex = 8;
            btnSair.Text = "Logout/Sair";
            btnSair.UseVisualStyleBackColor = true;
            btnSair.Click += btnSair_Click;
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
            CkbSelecionarTodos.Location = new Point(3, 124);
            CkbSelecionarTodos.Name = "CkbSelecionarTodos";
            CkbSelecionarTodos.Size = new Size(130, 20);
            CkbSelecionarTodos.TabIndex = 21;
            CkbSelecionarTodos.Text = "Selecionar todos";
            CkbSelecionarTodos.UseVisualStyleBackColor = true;
            CkbSelecionarTodos.CheckedChanged += CkbSelecionarTodos_CheckedChanged;
            // 
            // progressBar1
            // 
            progressBar1.Location = new Point(238, 124);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new Size(452, 20);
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
            cbTipoEvento.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cbTipoEvento.AutoCompleteSource = AutoCompleteSource.ListItems;
            cbTipoEvento.FormattingEnabled = true;
            cbTipoEvento.Location = new Point(344, 89);
            cbTipoEvento.Name = "cbTipoEvento";
            cbTipoEvento.Size = new Size(346, 23);
            cbTipoEvento.TabIndex = 2;
            // 
            // cbEmpresa
            // 
            cbEmpresa.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cbEmpresa.AutoCompleteSource = AutoCompleteSource.ListItems;
            cbEmpresa.FormattingEnabled = true;
            cbEmpresa.Location = new Point(238, 37);
            cbEmpresa.Name = "cbEmpresa";
            cbEmpresa.Size = new Size(452, 23);
            cbEmpresa.TabIndex = 0;
            // 
            // GridESocial
            // 
            GridESocial.AllowUserToAddRows = false;
            GridESocial.AllowUserToDeleteRows = false;
            GridESocial.AllowUserToOrderColumns = true;
            GridESocial.AllowUserToResizeRows = false;
            GridESocial.BackgroundColor = Color.White;
            GridESocial.CellBorderStyle = DataGridViewCellBorderStyle.None;
            GridESocial.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(0, 192, 0);
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = Color.White;
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle1.SelectionForeColor = Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            GridESocial.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            GridESocial.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GridESocial.Columns.AddRange(new DataGridViewColumn[] { ColSelecionar, ColSituacao, ColOcorrencias, ColId, ColPeriodo, ColEmpresa, ColTipoEvento, ColAcao, ColDescricao, ColDataEnvio, ColProtocoloEnvio, ColDataRetorno, ColRecibo, ColMensagem, ColEventoExc, ColXMLEnvio, ColXMLRetorno, ColExcluir });
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = Color.FromArgb(64, 64, 64);
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle2.SelectionForeColor = Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            GridESocial.DefaultCellStyle = dataGridViewCellStyle2;
            GridESocial.Dock = DockStyle.Fill;
            GridESocial.EnableHeadersVisualStyles = false;
            GridESocial.Location = new Point(0, 248);
            GridESocial.Name = "GridESocial";
            GridESocial.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.FromArgb(0, 174, 219);
            dataGridViewCellStyle3.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = Color.White;
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle3.SelectionForeColor = Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            GridESocial.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            GridESocial.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            GridESocial.RowHeadersWidth = 24;
            GridESocial.RowTemplate.Height = 25;
            GridESocial.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GridESocial.Size = new Size(1112, 503);
            GridESocial.TabIndex = 9;
            GridESocial.CellBeginEdit += GridESocial_CellBeginEdit;
            GridESocial.CellContentClick += GridESocial_CellContentClick;
            GridESocial.CellFormatting += GridESocial_CellFormatting;
            GridESocial.CurrentCellDirtyStateChanged += GridESocial_CurrentCellDirtyStateChanged;
            // 
            // ColSelecionar
            // 
            ColSelecionar.HeaderText = "Selecionar";
            ColSelecionar.Name = "ColSelecionar";
            ColSelecionar.Width = 70;
            // 
            // ColSituacao
            // 
            ColSituacao.HeaderText = "Situação";
            ColSituacao.ImageLayout = DataGridViewImageCellLayout.Zoom;
            ColSituacao.Name = "ColSituacao";
            ColSituacao.Width = 60;
            // 
            // ColOcorrencias
            // 
            ColOcorrencias.HeaderText = "Ocorrências";
            ColOcorrencias.Name = "ColOcorrencias";
            ColOcorrencias.Width = 80;
            // 
            // ColId
            // 
            ColId.DataPropertyName = "ESocialControleId";
            ColId.HeaderText = "Id";
            ColId.Name = "ColId";
            ColId.Width = 60;
            // 
            // ColPeriodo
            // 
            ColPeriodo.DataPropertyName = "Periodo";
            dataGridViewCellStyle4.Format = "MM/yyyy";
            ColPeriodo.DefaultCellStyle = dataGridViewCellStyle4;
            ColPeriodo.HeaderText = "Período";
            ColPeriodo.Name = "ColPeriodo";
            ColPeriodo.Width = 70;
            // 
            // ColEmpresa
            // 
            ColEmpresa.DataPropertyName = "Empresa.Nome";
            ColEmpresa.HeaderText = "Empresa";
            ColEmpresa.Name = "ColEmpresa";
            ColEmpresa.Width = 180;
            // 
            // ColTipoEvento
            // 
            ColTipoEvento.DataPropertyName = "TipoEvento.DescricaoCompleta";
            ColTipoEvento.HeaderText = "Tipo Evento";
            ColTipoEvento.Name = "ColTipoEvento";
            ColTipoEvento.Width = 220;
            // 
            // ColAcao
            // 
            ColAcao.DataPropertyName = "Acao";
            ColAcao.HeaderText = "Ação";
            ColAcao.Name = "ColAcao";
            ColAcao.Width = 50;
            // 
            // ColDescricao
            // 
            ColDescricao.DataPropertyName = "ObjetoSecundario.CodigoDescricao";
            ColDescricao.HeaderText = "Descrição";
            ColDescricao.Name = "ColDescricao";
            ColDescricao.Width = 180;
            // 
            // ColDataEnvio
            // 
            ColDataEnvio.DataPropertyName = "DataEnvio";
            ColDataEnvio.HeaderText = "Data Envio";
            ColDataEnvio.Name = "ColDataEnvio";
            ColDataEnvio.Width = 130;
            // 
            // ColProtocoloEnvio
            // 
            ColProtocoloEnvio.DataPropertyName = "ProtocoloEnvio";
            ColProtocoloEnvio.HeaderText = "Protocolo";
            ColProtocoloEnvio.Name = "ColProtocoloEnvio";
            ColProtocoloEnvio.Width = 160;
            // 
            // ColDataRetorno
            // 
            ColDataRetorno.DataPropertyName = "DataRetorno";
            ColDataRetorno.HeaderText = "Data Retorno";
            ColDataRetorno.Name = "ColDataRetorno";
            ColDataRetorno.Width = 130;
            // 
            // ColRecibo
            // 
            ColRecibo.DataPropertyName = "NumeroRecibo";
            ColRecibo.HeaderText = "Recibo";
            ColRecibo.Name = "ColRecibo";
            ColRecibo.Width = 160;
            // 
            // ColMensagem
            // 
            ColMensagem.DataPropertyName = "Mensagem";
            ColMensagem.HeaderText = "Mensagem";
            ColMensagem.Name = "ColMensagem";
            ColMensagem.Width = 200;
            // 
            // ColEventoExc
            // 
            ColEventoExc.DataPropertyName = "TipoEventoExcluir.Descricao";
            ColEventoExc.HeaderText = "Evento Exc";
            ColEventoExc.Name = "ColEventoExc";
            ColEventoExc.Width = 80;
            // 
            // ColXMLEnvio
            // 
            ColXMLEnvio.HeaderText = "XML Env.";
            ColXMLEnvio.Name = "ColXMLEnvio";
            ColXMLEnvio.Text = "XML";
            ColXMLEnvio.UseColumnTextForLinkValue = true;
            ColXMLEnvio.Width = 60;
            // 
            // ColXMLRetorno
            // 
            ColXMLRetorno.HeaderText = "XML Ret.";
            ColXMLRetorno.Name = "ColXMLRetorno";
            ColXMLRetorno.Text = "XML";
            ColXMLRetorno.UseColumnTextForLinkValue = true;
            ColXMLRetorno.Width = 60;
            // 
            // ColExcluir
            // 
            ColExcluir.HeaderText = "Excluir";
            ColExcluir.Name = "ColExcluir";
            ColExcluir.Text = "Excluir";
            ColExcluir.UseColumnTextForButtonValue = true;
            ColExcluir.Width = 70;
            // 
            // FormPaineleSocial
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(1112, 751);
            this.Controls.Add(GridESocial);
            this.Controls.Add(panel3);
            this.Controls.Add(panel2);
            this.Controls.Add(panel1);
            this.Icon = Drararel.VisualContab.eSocial.Properties.Resources.VCeSocial;
            this.MinimumSize = new Size(800, 600);
            this.Name = "FormPaineleSocial";
            this.Text = "Central eSocial";
            this.WindowState = FormWindowState.Maximized;
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
            panel2.ResumeLayout(false);
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)GridESocial).EndInit();
            this.ResumeLayout(false);
        }

        private Panel panel1;
        private Label lbAmbiente;
        private PictureBox pictureBox2;
        private Label label5;
        private Panel panel2;
        private Label lblUsuario;
        private Button btnSair;
        private Button btnLimpar;
        private Button btnConsultar;
        private Button btnEnviar;
        private Button btnFiltrar;
        private Panel panel3;
        private CheckBox CkbSelecionarTodos;
        private ProgressBar progressBar1;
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
        private DataGridView GridESocial;
        private DataGridViewCheckBoxColumn ColSelecionar;
        private DataGridViewImageColumn ColSituacao;
        private DataGridViewLinkColumn ColOcorrencias;
        private DataGridViewTextBoxColumn ColId;
        private DataGridViewTextBoxColumn ColPeriodo;
        private DataGridViewTextBoxColumn ColEmpresa;
        private DataGridViewTextBoxColumn ColTipoEvento;
        private DataGridViewTextBoxColumn ColAcao;
        private DataGridViewTextBoxColumn ColDescricao;
        private DataGridViewTextBoxColumn ColDataEnvio;
        private DataGridViewTextBoxColumn ColProtocoloEnvio;
        private DataGridViewTextBoxColumn ColDataRetorno;
        private DataGridViewTextBoxColumn ColRecibo;
        private DataGridViewTextBoxColumn ColMensagem;
        private DataGridViewTextBoxColumn ColEventoExc;
        private DataGridViewLinkColumn ColXMLEnvio;
        private DataGridViewLinkColumn ColXMLRetorno;
        private DataGridViewButtonColumn ColExcluir;
    }
}

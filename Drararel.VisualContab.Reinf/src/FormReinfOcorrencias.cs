/*
 * Read-only window listing one event's occurrences: the constructor binds the given list to three
 * fixed columns (Tipo, Codigo, Descricao), which InitializeComponent builds first, and Escape
 * closes it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Drararel.VisualContab.DomainModel.Reinf.ConsultaRetorno;

namespace Drararel.VisualContab.Reinf
{
    /// <summary>
    /// Lists the occurrences (errors and warnings) the authority returned for one event.
    /// </summary>
    public partial class FormReinfOcorrencias : Form
    {
        public FormReinfOcorrencias(List<ReinfOcorrencia> ocorrencias)
        {
            InitializeComponent();
            // Must come before DataSource is set; otherwise the grid adds a column per public
            // property.
            GridOcorrencias.AutoGenerateColumns = false;
            GridOcorrencias.DataSource = ocorrencias;
        }

        void InitializeComponent()
        {
            GridOcorrencias = new DataGridView();
            ColTipo = new DataGridViewTextBoxColumn();
            ColCodigo = new DataGridViewTextBoxColumn();
            ColDescricao = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)GridOcorrencias).BeginInit();
            this.SuspendLayout();
            // 
            // GridOcorrencias
            // 
            GridOcorrencias.AllowUserToAddRows = false;
            GridOcorrencias.AllowUserToDeleteRows = false;
            GridOcorrencias.BackgroundColor = Color.White;
            GridOcorrencias.Columns.AddRange(new DataGridViewColumn[] { ColTipo, ColCodigo, ColDescricao });
            GridOcorrencias.Dock = DockStyle.Fill;
            GridOcorrencias.Name = "GridOcorrencias";
            GridOcorrencias.ReadOnly = true;
            GridOcorrencias.RowHeadersVisible = false;
            GridOcorrencias.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GridOcorrencias.TabIndex = 0;
            // 
            // ColTipo
            // 
            ColTipo.DataPropertyName = "Tipo";
            ColTipo.HeaderText = "Tipo";
            ColTipo.Name = "ColTipo";
            ColTipo.Width = 50;
            // 
            // ColCodigo
            // 
            ColCodigo.DataPropertyName = "Codigo";
            ColCodigo.HeaderText = "Código";
            ColCodigo.Name = "ColCodigo";
            ColCodigo.Width = 90;
            // 
            // ColDescricao
            // 
            ColDescricao.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ColDescricao.DataPropertyName = "Descricao";
            ColDescricao.HeaderText = "Descrição";
            ColDescricao.Name = "ColDescricao";
            // 
            // FormReinfOcorrencias
            // 
            this.ClientSize = new Size(800, 400);
            this.Controls.Add(GridOcorrencias);
            this.Icon = Properties.Resources.VisualContabREINFIcon;
            this.KeyPreview = true;
            this.Name = "FormReinfOcorrencias";
            this.KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
            this.StartPosition = FormStartPosition.CenterParent;
            Text = "Ocorrências";
            ((System.ComponentModel.ISupportInitialize)GridOcorrencias).EndInit();
            this.ResumeLayout(false);
        }

        public DataGridView GridOcorrencias;
        private DataGridViewTextBoxColumn ColTipo;
        private DataGridViewTextBoxColumn ColCodigo;
        private DataGridViewTextBoxColumn ColDescricao;
    }
}

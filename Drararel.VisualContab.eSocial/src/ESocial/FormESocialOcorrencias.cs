/*
 * Builds the grid, then binds the given list. The four columns read Tipo, Codigo, Descricao and
 * Localizacao from each item by name, so those Ocorrencia members must keep these names.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Drararel.VisualContab.DomainModel.eSocial.Consulta;

namespace Drararel.VisualContab.eSocial.ESocial
{
    /// <summary>Lists the occurrences (errors and warnings) stored for one event.</summary>
    public class FormESocialOcorrencias : Form
    {
        public FormESocialOcorrencias(List<Ocorrencia> ocorrencias)
        {
            InitializeComponent();
            // Off, so only the four designer columns show and no extra column is generated for
            // other Ocorrencia members.
            GridOcorrencias.AutoGenerateColumns = false;
            // A null list binds as an empty grid instead of failing.
            GridOcorrencias.DataSource = ocorrencias ?? new List<Ocorrencia>();
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Esc closes the window.
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        void InitializeComponent()
        {
            GridOcorrencias = new DataGridView();
            ColTipo = new DataGridViewTextBoxColumn();
            ColCodigo = new DataGridViewTextBoxColumn();
            ColDescricao = new DataGridViewTextBoxColumn();
            ColLocalizacao = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)GridOcorrencias).BeginInit();
            this.SuspendLayout();
            // 
            // GridOcorrencias
            // 
            GridOcorrencias.AllowUserToAddRows = false;
            GridOcorrencias.AllowUserToDeleteRows = false;
            GridOcorrencias.BackgroundColor = Color.White;
            GridOcorrencias.Columns.AddRange(new DataGridViewColumn[] { ColTipo, ColCodigo, ColDescricao, ColLocalizacao });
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
            ColCodigo.Width = 70;
            // 
            // ColDescricao
            // 
            ColDescricao.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ColDescricao.DataPropertyName = "Descricao";
            ColDescricao.HeaderText = "Descrição";
            ColDescricao.Name = "ColDescricao";
            // 
            // ColLocalizacao
            // 
            ColLocalizacao.DataPropertyName = "Localizacao";
            ColLocalizacao.HeaderText = "Localização";
            ColLocalizacao.Name = "ColLocalizacao";
            ColLocalizacao.Width = 200;
            // 
            // FormESocialOcorrencias
            // 
            this.ClientSize = new Size(900, 400);
            this.Controls.Add(GridOcorrencias);
            this.Icon = Drararel.VisualContab.eSocial.Properties.Resources.VCeSocial;
            this.Name = "FormESocialOcorrencias";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Ocorrências";
            ((System.ComponentModel.ISupportInitialize)GridOcorrencias).EndInit();
            this.ResumeLayout(false);
        }

        private DataGridView GridOcorrencias;
        private DataGridViewTextBoxColumn ColTipo;
        private DataGridViewTextBoxColumn ColCodigo;
        private DataGridViewTextBoxColumn ColDescricao;
        private DataGridViewTextBoxColumn ColLocalizacao;
    }
}

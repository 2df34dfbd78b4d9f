using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Drararel.VisualContab.DomainModel.Reinf.ConsultaRetorno;
using Drararel.VisualContab.DomainModel.Reinf.Controle;
using static Drararel.Framework.Core.Enumerador.Enumeradores;

namespace Drararel.VisualContab.Reinf
{
    /// <summary>
    /// Grid handlers that InitializeComponent wires: select all, the link/button columns and the
    /// per-row display after each bind.
    /// </summary>
    public partial class FormReinf
    {
        /// <summary>
        /// Ticks (or unticks) every row that may be ticked: PodeSelecionar is true for rows that
        /// already have a receipt, and those stay as they are, as in GridReinf_CellBeginEdit.
        /// </summary>
        private void CkbSelecionarTodos_CheckedChanged(object sender, EventArgs e)
        {
            GridReinf.EndEdit();
            foreach (DataGridViewRow linha in GridReinf.Rows)
            {
                if (!PodeSelecionar(linha.Index))
                    linha.Cells[0].Value = CkbSelecionarTodos.Checked;
            }
            GridReinf.RefreshEdit();
        }

        private void GridReinf_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            var coluna = GridReinf.Columns[e.ColumnIndex];
            if (coluna == ColLnkErros || coluna == ColOcorrencias)
                GetOcorrencias();
            else if (coluna == ColXMLEnvio)
                GetXml(TipoXML.XMLEnvio);
            else if (coluna == ColXMLRetorno)
                GetXml(TipoXML.XmlRetorno);
            else if (coluna == ColExcluir)
                Excluir(Convert.ToInt32(GridReinf.Rows[e.RowIndex].Cells["ColId"].Value));
        }

        /// <summary>
        /// Fills the unbound columns of each row: situation mark, error link, XML links and the
        /// delete button, which shows only for pending rows (the ones not yet receipted).
        /// </summary>
        private void GridReinf_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            CkbSelecionarTodos.Checked = false;
            ColExcluir.Visible = rbPendente.Checked;
            foreach (DataGridViewRow linha in GridReinf.Rows)
            {
                if (!(linha.DataBoundItem is ReinfControle controle))
                    continue;
                int ocorrencias = controle.Ocorrencias?.Count ?? 0;
                bool erro = ocorrencias > 0 || !String.IsNullOrEmpty(controle.Mensagem);
                Color cor = controle.NumeroRecibo != null ? Color.Green
                          : controle.DataEnvio != null && controle.DataRetorno == null && controle.ProtocoloEnvio != null ? Color.Orange
                          : erro ? Color.Red : Color.Gray;
                linha.Cells["ColSituacao"].Value = Marca(cor);
                linha.Cells["ColLnkErros"].Value = erro ? $"Erros ({ocorrencias})" : "";
                linha.Cells["ColLnkErros"].ToolTipText = controle.Mensagem ?? "";
                linha.Cells["ColXMLEnvio"].Value = String.IsNullOrEmpty(controle.XmlEnvio) ? "" : "XML";
                linha.Cells["ColXMLRetorno"].Value = String.IsNullOrEmpty(controle.XmlRetorno) ? "" : "XML";
                linha.Cells["ColExcluir"].Value = "Excluir";
            }
        }

        /// <summary>
        /// Bound to the occurrence collection, the Ocorrências column shows how many there are.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            GridReinf.CellFormatting += (s, a) =>
            {
                if (a.ColumnIndex == ColOcorrencias.Index && a.Value is ICollection<ReinfOcorrencia> lista)
                {
                    a.Value = lista.Count.ToString();
                    a.FormattingApplied = true;
                }
            };
            base.OnLoad(e);
        }

        static readonly Dictionary<Color, Bitmap> marcas = new Dictionary<Color, Bitmap>();

        /// <summary>A small filled circle of the situation's colour.</summary>
        static Bitmap Marca(Color cor)
        {
            if (!marcas.TryGetValue(cor, out var marca))
            {
                marca = new Bitmap(14, 14);
                using (var g = Graphics.FromImage(marca))
                using (var pincel = new SolidBrush(cor))
                {
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    g.FillEllipse(pincel, 1, 1, 12, 12);
                }
                marcas[cor] = marca;
            }
            return marca;
        }
    }
}

/*
 * Read-only, monospaced, unwrapped text window for one XML document; the caller fills textBox1,
 * and Escape closes it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Drararel.VisualContab.Reinf
{
    /// <summary>
    /// Shows one event's XML (sent or returned); FormReinf fills textBox1 before ShowDialog.
    /// </summary>
    public partial class FormReinfXML : Form
    {
        public FormReinfXML()
        {
            InitializeComponent();
        }

        void InitializeComponent()
        {
            textBox1 = new TextBox();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            textBox1.BackColor = SystemColors.Window;
            textBox1.Dock = DockStyle.Fill;
            textBox1.Font = new Font(FontFamily.GenericMonospace, 9F);
            textBox1.Multiline = true;
            textBox1.Name = "textBox1";
            textBox1.ReadOnly = true;
            textBox1.ScrollBars = ScrollBars.Both;
            textBox1.WordWrap = false;
            textBox1.TabIndex = 0;
            // 
            // FormReinfXML
            // 
            this.ClientSize = new Size(800, 600);
            this.Controls.Add(textBox1);
            this.Icon = Properties.Resources.VisualContabREINFIcon;
            this.KeyPreview = true;
            this.Name = "FormReinfXML";
            this.KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
            this.StartPosition = FormStartPosition.CenterParent;
            Text = "XML";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public TextBox textBox1;
    }
}

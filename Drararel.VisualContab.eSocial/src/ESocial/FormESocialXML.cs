/*
 * A read-only, unwrapped monospace text box fills the window; the caller sets textBox1 before
 * showing it, and OnShown then resets the caret.
 */
using System;
using System.Windows.Forms;

namespace Drararel.VisualContab.eSocial.ESocial
{
    /// <summary>Shows an event's XML (sent or returned); the panel fills textBox1.</summary>
    public class FormESocialXML : Form
    {
        public TextBox textBox1;

        public FormESocialXML()
        {
            InitializeComponent();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Opens at the top with nothing selected.
            textBox1.Select(0, 0);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Esc closes the window.
            if (keyData == Keys.Escape)
            {
                Close();
                // True marks Esc as handled so it goes no further.
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        void InitializeComponent()
        {
            textBox1 = new TextBox();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            textBox1.Dock = DockStyle.Fill;
            textBox1.Font = new Font("Courier New", 9F, FontStyle.Regular, GraphicsUnit.Point);
            textBox1.Multiline = true;
            textBox1.Name = "textBox1";
            textBox1.ReadOnly = true;
            textBox1.ScrollBars = ScrollBars.Both;
            textBox1.WordWrap = false;
            textBox1.TabIndex = 0;
            // 
            // FormESocialXML
            // 
            this.ClientSize = new Size(800, 600);
            this.Controls.Add(textBox1);
            this.Icon = Drararel.VisualContab.eSocial.Properties.Resources.VCeSocial;
            this.Name = "FormESocialXML";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "XML";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

namespace Drararel.VisualContab.eSocial.ControleAcesso
{
    partial class FormLogin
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
            pictureBox1 = new PictureBox();
            lblTitulo = new Label();
            label1 = new Label();
            txtUsuario = new TextBox();
            label2 = new Label();
            txtSenha = new TextBox();
            btnEntrar = new Button();
            btnCancelar = new Button();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Drararel.VisualContab.eSocial.Properties.Resources.user_img;
            pictureBox1.Location = new Point(20, 20);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(64, 64);
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            // 
            // lblTitulo
            // 
            lblTitulo.Font = new Font("Segoe UI", 15.75F, FontStyle.Regular, GraphicsUnit.Point);
            lblTitulo.Location = new Point(100, 20);
            lblTitulo.Name = "lblTitulo";
            lblTitulo.Size = new Size(220, 64);
            lblTitulo.TabIndex = 1;
            lblTitulo.Text = "Central eSocial";
            lblTitulo.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(20, 100);
            label1.Name = "label1";
            label1.Size = new Size(47, 15);
            label1.TabIndex = 2;
            label1.Text = "Usuário";
            // 
            // txtUsuario
            // 
            txtUsuario.Location = new Point(20, 118);
            txtUsuario.Name = "txtUsuario";
            txtUsuario.Size = new Size(300, 23);
            txtUsuario.TabIndex = 3;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(20, 150);
            label2.Name = "label2";
            label2.Size = new Size(39, 15);
            label2.TabIndex = 4;
            label2.Text = "Senha";
            // 
            // txtSenha
            // 
            txtSenha.Location = new Point(20, 168);
            txtSenha.Name = "txtSenha";
            txtSenha.PasswordChar = '*';
            txtSenha.Size = new Size(300, 23);
            txtSenha.TabIndex = 5;
            // 
            // btnEntrar
            // 
            btnEntrar.Location = new Point(130, 210);
            btnEntrar.Name = "btnEntrar";
            btnEntrar.Size = new Size(90, 30);
            btnEntrar.TabIndex = 6;
            btnEntrar.Text = "Entrar";
            btnEntrar.UseVisualStyleBackColor = true;
            btnEntrar.Click += btnEntrar_Click;
            // 
            // btnCancelar
            // 
            btnCancelar.Location = new Point(230, 210);
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new Size(90, 30);
            btnCancelar.TabIndex = 7;
            btnCancelar.Text = "Cancelar";
            btnCancelar.UseVisualStyleBackColor = true;
            btnCancelar.Click += btnCancelar_Click;
            // 
            // FormLogin
            // 
            this.AcceptButton = btnEntrar;
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = btnCancelar;
            this.ClientSize = new Size(344, 260);
            this.Controls.Add(pictureBox1);
            this.Controls.Add(lblTitulo);
            this.Controls.Add(label1);
            this.Controls.Add(txtUsuario);
            this.Controls.Add(label2);
            this.Controls.Add(txtSenha);
            this.Controls.Add(btnEntrar);
            this.Controls.Add(btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = Drararel.VisualContab.eSocial.Properties.Resources.VCeSocial;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLogin";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "VisualContab eSocial - Login";
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private PictureBox pictureBox1;
        private Label lblTitulo;
        private Label label1;
        private TextBox txtUsuario;
        private Label label2;
        private TextBox txtSenha;
        private Button btnEntrar;
        private Button btnCancelar;
    }
}

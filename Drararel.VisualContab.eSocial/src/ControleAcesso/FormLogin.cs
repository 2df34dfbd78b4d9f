using System;
using System.Windows.Forms;
using Drararel.Framework.Core.Extender;
using Drararel.VisualContab.DomainModel.ControleAcesso;
using Drararel.VisualContab.eSocial.Factory;
using Drararel.VisualContab.Services.ControleAcesso;

namespace Drararel.VisualContab.eSocial.ControleAcesso
{
    public partial class FormLogin : Form
    {
        readonly IControleAcessoService controleAcessoService;

        public FormLogin(IControleAcessoService controleAcessoService)
        {
            this.controleAcessoService = controleAcessoService;
            InitializeComponent();
        }

        void Entrar()
        {
            Usuario usuario;
            try
            {
                usuario = controleAcessoService.GetUsuarioByLogin(txtUsuario.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.GetInnerMessage(), "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // USUARIOS keeps the password as StringExtender.Criptografa leaves it, the form LoginService
            // compares; the typed one is put in that form before ValidarAcesso compares the two.
            if (usuario == null || usuario.Senha == null || !usuario.ValidarAcesso(usuario, txtSenha.Text.Criptografa()))
            {
                MessageBox.Show(this, "Usuário ou senha inválidos!", "Login", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtSenha.Clear();
                txtSenha.Focus();
                return;
            }
            // The login form is the one Application.Run holds: it is hidden while the panel is open
            // and closed with it, which ends the program.
            AbrirPainel(usuario);
        }

        void AbrirPainel(Usuario usuario)
        {
            var painel = new FormFactory().CreateFormPainel(usuario);
            painel.FormClosed += (s, e) => this.Close();
            this.Hide();
            painel.Show();
        }

        private void btnEntrar_Click(object sender, EventArgs e)
        {
            Entrar();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

using Drararel.VisualContab.DomainModel.ControleAcesso;

namespace Drararel.VisualContab.Services.ControleAcesso
{
    /// <summary>
    /// Classe contendo as regras de negócio para o módulo de Controle de acesso.
    /// </summary>
    public interface IControleAcessoService
    {
        #region Usuarios
        /// <summary>
        /// Retorna todos os usuários cadastrados
        /// </summary>
        /// <returns>Retorna uma coleção de usuários</returns>
        IList<Usuario> GetAllUsuario();

        /// <summary>
        /// Obtém um Usuário apartir do Id
        /// </summary>
        /// <param name="Id">Id do Usuario</param>
        /// <returns>Retorna um Usuario</returns>
        Usuario GetUsuarioById(int Id);

        /// <summary>
        /// Obtém um Usuário apartir do Login
        /// </summary>
        /// <param name="login">Login do Usuario</param>
        /// <returns>Retorna um Usuario</returns>
        Usuario GetUsuarioByLogin(string login);
        #endregion
    }
}

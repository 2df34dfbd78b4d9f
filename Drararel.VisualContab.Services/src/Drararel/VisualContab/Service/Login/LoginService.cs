/*
 * Checks a login by encrypting the given password and looking for a user, through the unit of
 * work's user repository, whose name equals the login and whose stored password equals the
 * encrypted value. A failed match adds an error to the injected validation dictionary, and
 * GetErrors hands that same dictionary back for callers to read after EfetuarLogin.
 */
using Drararel.Framework.Core.Extender;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Domain.Seguranca;
using Drararel.VisualContab.Service.Validate;

namespace Drararel.VisualContab.Service.Login
{
    public class LoginService : ILoginService
    {

        private IUnitOfWork unitOfWork;
        private readonly IValidationDictionary validationDictionary;

        public LoginService(IUnitOfWork unitOfWork, IValidationDictionary validationDictionary)
        {
            this.unitOfWork = unitOfWork;
            this.validationDictionary = validationDictionary;
        }

        public bool EfetuarLogin(Usuario loginDetalhes)
        {
            return ValidateLogin(loginDetalhes);
        }
        public bool ValidarLicenca(int id)
        {
            return true;
        }

        public IValidationDictionary GetErrors()
        {
            return validationDictionary;
        }


        protected bool ValidateLogin(Usuario loginDetalhes)
        {
            // The stored password is compared in encrypted form, so the input must be encrypted
            // the same way first.
            string senhaCriptografada = StringExtender.Criptografa(loginDetalhes.Senha);

            if (unitOfWork.UsuarioRepository.Get(w => w.Nome.Equals(loginDetalhes.Login) && w.Senha.Equals(senhaCriptografada), false) == null)
            {
                validationDictionary.AddError("Login", "Usuário/senha ou alias inválidos!");
            }
            // Gives the validity of the whole dictionary, not only of the check above.
            return validationDictionary.IsValid;
        }
    }
}

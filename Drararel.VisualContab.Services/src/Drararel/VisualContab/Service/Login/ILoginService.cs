/*
 * Contract for checking a license by id, logging in with user details, and reading validation
 * errors afterward.
 */
using Drararel.VisualContab.Domain.Seguranca;
using Drararel.VisualContab.Service.Validate;

namespace Drararel.VisualContab.Service.Login
{
    public interface ILoginService
    {
        bool ValidarLicenca(int id); 
        bool EfetuarLogin(Usuario loginDetalhes);
        IValidationDictionary GetErrors();
    }
}

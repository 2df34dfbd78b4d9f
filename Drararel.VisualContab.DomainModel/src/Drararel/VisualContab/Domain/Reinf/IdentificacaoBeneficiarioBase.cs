/*
 * Empty base type shared by the PF and PJ beneficiary identifications.
 */
namespace Drararel.VisualContab.Domain.Reinf
{
    public class IdentificacaoBeneficiarioBase
    {
    }
}

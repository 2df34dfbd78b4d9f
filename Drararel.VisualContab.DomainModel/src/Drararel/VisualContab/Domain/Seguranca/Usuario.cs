/*
 * Holds a user's Login and Senha, plus an optional Alias.
 */
namespace Drararel.VisualContab.Domain.Seguranca
{
    public class Usuario
    {
        public string Login { get; set; } = null!;
        public string Senha { get; set; } = null!;
        public string? Alias { get; set; }
    }
}

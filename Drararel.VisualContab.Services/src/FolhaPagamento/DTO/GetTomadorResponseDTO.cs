/*
 * Defines a three-field record of id, name and Cnpj, and a response type that closes GetBaseDTO
 * over it.
 */
using Drararel.VisualContab.Services.Base;

namespace Drararel.VisualContab.Services.FolhaPagamento.DTO
{
    public class GetTomadorResponseDTO : GetBaseDTO<TomadorDTO>
    {
    }
    public class TomadorDTO
    {
        public int TomadorId { get; set; }
        public string Nome { get; set; }
        public string Cnpj { get; set; }
    }
}

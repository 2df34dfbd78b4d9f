/*
 * Carries a unit of measure's string identifier and its description, as mapped from the
 * UnidadeMedida entity.
 */
using Drararel.VisualContab.Services.Base;

namespace Drararel.VisualContab.Services.EscritaFiscal.DTO
{
    public class UnidadeMedidaDTO
    {
        public string UnidadeMedidaId { get; set; }

        public string Descricao { get; set; }
    }
}

/*
 * Defines a tree node that nests itself: each node has a key and label, optional data and icon,
 * and its own list of child nodes.
 */
using System.Collections.Generic;

namespace Drararel.VisualContab.Services.FolhaPagamento.DTO
{
    public class DemonstrativoEventoLookupDTO
    {
        public string Key { get; set; }
        public string Label { get; set; }
        public string? Data { get; set; }
        public string? Icon { get; set; }
        /// <summary>
        /// This is not initialised here, so it is null until a caller assigns a list.
        /// </summary>
        public List<DemonstrativoEventoLookupDTO> Children { get; set; }
    }
}

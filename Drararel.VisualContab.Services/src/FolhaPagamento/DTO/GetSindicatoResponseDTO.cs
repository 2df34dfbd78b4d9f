/*
 * Defines a flat record of nine fields, all strings except the integer id, and a response type
 * that closes GetBaseDTO over it.
 */
using Drararel.VisualContab.Services.Base;

namespace Drararel.VisualContab.Services.FolhaPagamento.DTO
{
    public class GetSindicatoResponseDTO : GetBaseDTO<SindicatoDTO>
    {
    }
    public class SindicatoDTO
    {
        public int SindicatoId { get; set; }
        public string Nome { get; set; }
        /// <summary>
        /// Cnpj and Fone are plain strings, so no format or digit check is applied here.
        /// </summary>
        public string Cnpj { get; set; }
        public string Endereco { get; set; }
        public string Fone { get; set; }
        public string Natureza { get; set; }
        public string CodigoEntidade { get; set; }
        public string Email { get; set; }
        public string Contato { get; set; }
    }
}

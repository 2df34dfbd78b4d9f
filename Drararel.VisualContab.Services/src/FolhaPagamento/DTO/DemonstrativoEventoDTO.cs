/*
 * Extends the DemonstrativoEvento domain type with six string fields, so one object carries both
 * the inherited members and company, worker and event text.
 */
using Drararel.VisualContab.DomainModel.FolhaPagamento;

namespace Drararel.VisualContab.Services.FolhaPagamento.DTO
{
    public class DemonstrativoEventoDTO : DemonstrativoEvento
    {
        public string CnpjEmpresa { get; set; }
        public string CodigoNomeEmpresa { get; set; }
        public string EnderecoEmpresa { get; set; }
        public string CodigoNomeTrabalhador { get; set; }
        /// <summary>
        /// This is a string, not a DateTime, and nothing here parses or formats it.
        /// </summary>
        public string AdmissaoTrabalhador { get; set; }
        public string DescricaoEvento { get; set; }
    }
}

using System.Linq.Expressions;
using Drararel.Framework.Core.Extensions;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;

namespace Drararel.VisualContab.Services.FolhaPagamento.Relatorio
{
    /// <summary>
    /// Payslip export: the payslip lines chosen by a filter, as a page of rows or as a PDF.
    /// </summary>
    public class RelatorioService : IRelatorioService
    {
        private readonly IBaseRepository<DemonstrativoEvento> demonstrativoEventoRepository;

        public RelatorioService(IBaseRepository<DemonstrativoEvento> demonstrativoEventoRepository)
        {
            this.demonstrativoEventoRepository = demonstrativoEventoRepository;
        }

        /// <summary>
        /// filtro holds keys of the payslip tree (LookupService.RetornarViewDataDemonstrativoAgrupado)
        /// separated by commas: "1" is company 1, "1-25" worker 25 of it, "1-25-340" payslip 340 of
        /// that worker. The lines of every key are returned together; an empty filter returns all.
        /// </summary>
        public GetDemonstrativoEventoDTO DemonstrativoEventoData(string filtro, int? page, int? pageSize, string typeSort = "asc", string sort = "")
        {
            var itens = demonstrativoEventoRepository.GetAll(Filtrar(filtro), null, DemonstrativoEventoRelatorio.Incluir)
                .Select(DemonstrativoEventoRelatorio.ParaDTO);

            return DemonstrativoEventoRelatorio.Paginar(DemonstrativoEventoRelatorio.Ordenar(itens, sort, typeSort).ToList(), page, pageSize);
        }

        public MemoryStream DemonstrativoEventoReport(GetDemonstrativoEventoDTO data)
        {
            return DemonstrativoEventoRelatorio.Pdf(data);
        }

        /// <summary>
        /// One condition per key, joined with OR. A key that is not one to three numbers joined by
        /// "-" is rejected; brackets and quotes around the keys (a JSON list) are ignored.
        /// </summary>
        private static Expression<Func<DemonstrativoEvento, bool>> Filtrar(string filtro)
        {
            Expression<Func<DemonstrativoEvento, bool>> expression = model => model.DemonstrativoEventoId > 0;
            Expression<Func<DemonstrativoEvento, bool>> chaves = null;

            foreach (var item in (filtro ?? "").Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var chave = item.Trim('[', ']', '"', '\'');
                if (chave.Length == 0)
                    continue;

                var partes = chave.Split('-');
                if (partes.Length > 3 || !partes.All(p => int.TryParse(p, out _)))
                    throw new ArgumentException($"Filtro inválido: '{chave}'. Informe empresa, empresa-trabalhador ou empresa-trabalhador-demonstrativo.", nameof(filtro));

                int empresaId = int.Parse(partes[0]);
                int? trabalhadorId = partes.Length > 1 ? int.Parse(partes[1]) : (int?)null;
                int? demonstrativoFolhaId = partes.Length > 2 ? int.Parse(partes[2]) : (int?)null;

                Expression<Func<DemonstrativoEvento, bool>> exp = model => model.DemonstrativoFolha.EmpresaId == empresaId
                    && (trabalhadorId == null || model.FuncionarioId == trabalhadorId || model.SocioId == trabalhadorId)
                    && (demonstrativoFolhaId == null || model.DemonstrativoFolhaId == demonstrativoFolhaId);

                chaves = chaves == null ? exp : ExpressionExtension<DemonstrativoEvento>.OrElse(chaves, exp);
            }

            return chaves == null ? expression : ExpressionExtension<DemonstrativoEvento>.AndAlso(expression, chaves);
        }
    }
}

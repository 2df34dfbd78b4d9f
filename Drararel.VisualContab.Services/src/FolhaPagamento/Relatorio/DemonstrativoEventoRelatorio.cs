using System.Data;
using System.Reflection;
using Drararel.Framework.Core.Convert;
using Drararel.VisualContab.Api.Reports;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;
using FastReport.Export.PdfSimple;
using FastReport.Web;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;

namespace Drararel.VisualContab.Services.FolhaPagamento.Relatorio;

/// <summary>
/// What the payslip listing (DemonstrativoEventoService, RelatorioService) and its PDF share: the
/// navigations the display text needs, the DTO rows, their order and paging, and the rendering with
/// Reports/DemonstrativoEvento.frx.
/// </summary>
public static class DemonstrativoEventoRelatorio
{
    /// <summary>
    /// Template file name without extension, and the name of the table the template reads.
    /// </summary>
    public const string NomeReport = "DemonstrativoEvento";

    /// <summary>
    /// Loads the company (with its town), the worker as employee or partner, and the pay event.
    /// </summary>
    public static IIncludableQueryable<DemonstrativoEvento, object> Incluir(IQueryable<DemonstrativoEvento> query)
    {
        return query.Include(i => i.DemonstrativoFolha).ThenInclude(f => f.Empresa).ThenInclude(e => e.Municipio)
                    .Include(i => i.Funcionario)
                    .Include(i => i.Socio)
                    .Include(i => i.Evento);
    }

    /// <summary>
    /// Copies the line's own columns and adds the display text; the navigations stay unset so the
    /// row serializes flat. Example: company 1 "EMPRESA MODELO" gives "1 - EMPRESA MODELO", worker
    /// 25 "ANA" gives "25 - ANA".
    /// </summary>
    public static DemonstrativoEventoDTO ParaDTO(DemonstrativoEvento evento)
    {
        var empresa = evento.DemonstrativoFolha?.Empresa;
        var trabalhador = evento.Funcionario ?? evento.Socio;

        return new DemonstrativoEventoDTO
        {
            DemonstrativoEventoId = evento.DemonstrativoEventoId,
            DemonstrativoFolhaId = evento.DemonstrativoFolhaId,
            FuncionarioId = evento.FuncionarioId,
            SocioId = evento.SocioId,
            EventoId = evento.EventoId,
            Dia = evento.Dia,
            Valor = evento.Valor,
            Referencia = evento.Referencia,
            Provento = evento.Provento,
            Desconto = evento.Desconto,
            Data = evento.Data,
            UsuarioId = evento.UsuarioId,
            ValorInformativo = evento.ValorInformativo,
            CodigoNomeEmpresa = empresa == null ? "" : empresa.EmpresaId + " - " + empresa.Nome,
            CnpjEmpresa = empresa?.Cnpj,
            EnderecoEmpresa = empresa == null ? "" : $"{empresa.Endereco}, {empresa.Numero} {empresa.Complemento} - {empresa.Bairro} {empresa.Municipio?.Nome}-{empresa.Municipio?.UF}",
            CodigoNomeTrabalhador = trabalhador == null ? "" : trabalhador.TrabalhadorIdBanco + " - " + trabalhador.Nome,
            AdmissaoTrabalhador = trabalhador?.DataAdmissao.ToString("dd/MM/yyyy"),
            DescricaoEvento = evento.Evento?.Descricao
        };
    }

    /// <summary>
    /// Orders by the DTO property named in sort (any case), "desc" in typeSort reversing it. An
    /// empty, unknown or non-simple name (such as "trabalhadorId") orders by worker, payslip and
    /// event, which keeps each worker's lines together for the PDF's worker groups.
    /// </summary>
    public static IEnumerable<DemonstrativoEventoDTO> Ordenar(IEnumerable<DemonstrativoEventoDTO> itens, string sort, string typeSort)
    {
        var desc = string.Equals(typeSort, "desc", StringComparison.OrdinalIgnoreCase);
        var prop = string.IsNullOrEmpty(sort) ? null
            : typeof(DemonstrativoEventoDTO).GetProperty(sort, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
        var tipo = prop == null ? null : Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;

        if (tipo == null || !(tipo.IsPrimitive || tipo == typeof(string) || tipo == typeof(DateTime) || tipo == typeof(decimal)))
        {
            var porTrabalhador = desc ? itens.OrderByDescending(i => i.FuncionarioId ?? i.SocioId) : itens.OrderBy(i => i.FuncionarioId ?? i.SocioId);
            return porTrabalhador.ThenBy(i => i.DemonstrativoFolhaId).ThenBy(i => i.EventoId);
        }
        return desc ? itens.OrderByDescending(i => prop.GetValue(i)) : itens.OrderBy(i => prop.GetValue(i));
    }

    /// <summary>
    /// Page is zero-based; without page or size, page 0 of 10 rows is returned, as in the other
    /// listings. TotalPages counts a partial last page.
    /// </summary>
    public static GetDemonstrativoEventoDTO Paginar(IList<DemonstrativoEventoDTO> itens, int? page, int? pageSize)
    {
        if (!page.HasValue || !pageSize.HasValue || pageSize.Value <= 0)
        {
            page = 0;
            pageSize = 10;
        }
        var pular = (int)Math.Min((long)page.Value * pageSize.Value, int.MaxValue);

        return new GetDemonstrativoEventoDTO
        {
            PageIndex = page.Value,
            PageSize = pageSize.Value,
            TotalCount = itens.Count,
            TotalPages = (int)((itens.Count + (long)pageSize.Value - 1) / pageSize.Value),
            Items = itens.Skip(pular).Take(pageSize.Value).ToList()
        };
    }

    /// <summary>
    /// Renders the rows with Reports/DemonstrativoEvento.frx (one page per worker) and returns the
    /// PDF, positioned at its end like the other reports.
    /// </summary>
    public static MemoryStream Pdf(GetDemonstrativoEventoDTO data)
    {
        // The table name must match the template's data source.
        var dt = ConvertUtils.ToDataTable(data.Items.ToList(), NomeReport);

        var ds = new DataSet();
        ds.Tables.Add(dt);

        VisualizarRelatorioViewModel parameters = new VisualizarRelatorioViewModel()
        {
            WebReport = new WebReport()
        };

        parameters.WebReport.Report.Load(Path.Combine(RelatorioUtils.FindReportsFolder(NomeReport + ".frx"), NomeReport + ".frx"));
        parameters.WebReport.Report.RegisterData(ds);
        parameters.WebReport.Report.Prepare();

        var stream = new MemoryStream();
        new PDFSimpleExport().Export(parameters.WebReport.Report, stream);
        stream.Flush();

        return stream;
    }
}

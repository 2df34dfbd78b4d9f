/*
 * Builds the per-worker payment statement values for one eSocial control record. Builder loads the
 * payroll statements for the control's company and period, finds the worker records matching the
 * given CPF for each statement, and loads each worker's statement events. When those events are
 * linked to tomadores, one value record is produced per distinct tomador; otherwise one record per
 * worker comes from ObterDemonstrativoValorDevido. Identifiers, period data and remuneration
 * blocks are assembled by TransmissaoHelper, while folhaCorrente groups the events using the
 * configured complementary-payroll and 13th-salary event lists.
 */
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.eSocial.S1200;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.FolhaPagamento.Interfaces;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos;
using Drararel.Framework.Core.Extensions;
using Drararel.Framework.Utils;
using Microsoft.AspNetCore.Http;

namespace Drararel.VisualContab.Services.Sped.eSocial.Builder;
public class DemonstrativoPagamentoBuilder
{
    private readonly IFolhaPagamentoService folhaPagamentoService;
    private readonly IControleService controleService;
    private readonly IESocialService spedService;

    public DemonstrativoPagamentoBuilder(IFolhaPagamentoService businessFolhaPagamento, IControleService controleService, IESocialService spedService)
    {
        folhaPagamentoService = businessFolhaPagamento;
        this.controleService = controleService;
        this.spedService = spedService;
    }

    /// <summary>
    /// Copies any enumerable dynamic value into a List&lt;IFolha&gt;; each item is converted at
    /// runtime, so an item that is not an IFolha throws a RuntimeBinderException instead of failing
    /// at compile time.
    /// </summary>
    private List<IFolha> DynamicToList(dynamic listaEventos)
    {
        List<IFolha> retorno = new List<IFolha>();
        foreach (var item in listaEventos)
        {
            retorno.Add(item);
        }
        return retorno;
    }

    public List<DemonstrativoValorTrabalhador> Builder(ESocialControle eSocialControle, ITrabalhador trabalhadorCpfBase)
    {
        var demonstrativoValores = new List<DemonstrativoValorTrabalhador>();

        var itens = new List<DemonstrativoFolha>();
        // A single instance shared across every statement, worker and tomador; it is both the
        // receiver and an argument of each ObterEventosFolha call.
        var folhaCorrente = new DemonstrativoEvento();

        // The parameter must be a comma-separated list of integers, e.g. "1,2" gives [1, 2]; an
        // empty entry such as a trailing comma makes int.Parse throw FormatException and aborts
        // the whole build.
        int[] eventosFolhaComplementar = controleService.GetParametro().EventosFolhaComplementar
        .Split(',')
        .Select(int.Parse)
        .ToArray();

        int[] eventosDecimoTerceiro = controleService.GetParametro().EventosDecimoTerceiro
                 .Split(',')
                 .Select(int.Parse)
                 .ToArray();

        // The third argument is 2 when the control is of the 13th-salary periodic type and 1
        // otherwise.
        List<DemonstrativoFolha> demonstrativo = folhaPagamentoService.GetDemonstrativoFolha(eSocialControle.EmpresaId, eSocialControle.Periodo, eSocialControle.Tipo == (int)EnumESocialMensagemRetornoTipo.Eventos_Periodicos_13_Salario ? 2 : 1, true);

        string cpfFiltrado = trabalhadorCpfBase.CPF;

        foreach (DemonstrativoFolha demonstrativoFolha in demonstrativo)
        {
            List<Trabalhador> trabalhadores;

            // Statements with sigla "RET" look the worker up with false as the third argument; all
            // others pass true.
            if (demonstrativoFolha.DemonstrativoTipo.Sigla.Equals("RET"))
            {
                trabalhadores = folhaPagamentoService.GetTrabalhadorByCpf(demonstrativoFolha.EmpresaId, cpfFiltrado, false, eSocialControle.Periodo);
            }
            else
            {
                trabalhadores = folhaPagamentoService.GetTrabalhadorByCpf(demonstrativoFolha.EmpresaId, cpfFiltrado, true, eSocialControle.Periodo);
            }

            foreach (var trabalhador in trabalhadores)
            {
                List<DemonstrativoEvento> eventos = folhaPagamentoService.GetEventosDemonstrativo(demonstrativoFolha, trabalhador, true);

                if (eventos.Count > 0)
                {
                    // Keeps one link per TomadorId (the first found), so each tomador yields
                    // exactly one value record below.
                    var listaTomadores = eventos.SelectMany(t => t.DemonstrativosTomadores).GroupBy(g => g.TomadorId).Select(g => g.First());

                    if (listaTomadores.Count() > 0)
                    {
                        foreach (var tomador in listaTomadores)
                        {

                            var eventosPorTomador = eventos.SelectMany(t => t.DemonstrativosTomadores.Where(w => w.TomadorId == tomador.TomadorId));
                            Tomador itemTomador = folhaPagamentoService.GetTomadorById(tomador.TomadorId);

                            var eventosTomador = eventosPorTomador.Select(s => s.DemonstrativoEvento).ToList();

                            // Sums Referencia over the events with EventoId 1 or 2, e.g. 20 + 10
                            // gives 30, and passes it on as the normal quantity for the period
                            // data.
                            int qtdNormal = eventosTomador.Where(w => w.EventoId.In(1, 2)).Sum(s => s.Referencia).ToInt16();

                            var calc = folhaCorrente.ObterEventosFolha(eventosTomador, eventosFolhaComplementar, folhaCorrente, eventosDecimoTerceiro);

                            DemonstrativoValorTrabalhador itemValor = new DemonstrativoValorTrabalhador();
                            // The identifier suffix is the tomador id when positive, then the
                            // sigla, then "-" and the statement id when the statement has a
                            // PeriodoFolhaId or type 13; e.g. tomador 5, sigla "RET", statement 42
                            // gives "5RET-42".
                            itemValor.IdentificadorDemonstrativoValor = TransmissaoHelper.ObterIdentificadorDemonstrativo(eSocialControle, trabalhador, (tomador.TomadorId > 0 ? tomador.TomadorId.ToString() : "") + demonstrativoFolha.DemonstrativoTipo.Sigla + (demonstrativoFolha.PeriodoFolhaId.HasValue || demonstrativoFolha.DemonstrativoTipoId == 13 ? "-" + demonstrativoFolha.DemonstrativoFolhaId.ToString() : ""));
                            itemValor.CodigoCategoria = trabalhador.CategoriaESocialId.Value;
                            itemValor.InformacaoPeriodoApuracao = TransmissaoHelper.ObterInformacaoPeriodoApuracao(eSocialControle, itemTomador, qtdNormal);

                            itemValor.InformacaoPeriodoApuracao.IdentificacaoEstabelecimentoLotacao.RemuneracaoPeriodoApuracao = TransmissaoHelper.ObterRemuneracaoPeriodoTomador(eSocialControle, eventosPorTomador.ToList(), trabalhador, calc, demonstrativoFolha.IndicativoSimples);
                            itemValor.InformacaoPeriodoAnterior = TransmissaoHelper.ObterInformacaoPeriodoAnterior(eSocialControle, demonstrativoFolha, trabalhador);

                            demonstrativoValores.Add(itemValor);
                        }
                        // Moves on to the next worker, so a worker with tomador links never also
                        // gets the per-worker record built below.
                        continue;
                    }

                    // Type 9 statements without tomador links produce no record.
                    if (demonstrativoFolha.DemonstrativoTipoId != 9)
                    {
                        // Reloads the events with false as the last argument before grouping them
                        // for the per-worker record.
                        eventos = folhaPagamentoService.GetEventosDemonstrativo(demonstrativoFolha, trabalhador, false);
                        var calc = folhaCorrente.ObterEventosFolha(eventos, eventosFolhaComplementar, folhaCorrente, eventosDecimoTerceiro);
                        DemonstrativoValorTrabalhador demonstrativoValorTrabalhador = new DemonstrativoValorTrabalhador();
                        // For control type 9, the suffix ignores statement type 13, and passing
                        // false leaves InformacaoPeriodoApuracao null, so the record is kept only
                        // if previous-period data exists.
                        if (eSocialControle.Tipo == 9)
                        {
                            bool suprimeInformacaoPeriodoApuracao = false;
                            demonstrativoValorTrabalhador = ObterDemonstrativoValorDevido(eSocialControle, trabalhador, calc, demonstrativoFolha.DemonstrativoTipo.Sigla + (demonstrativoFolha.PeriodoFolhaId.HasValue ? "-" + demonstrativoFolha.DemonstrativoFolhaId.ToString() : ""), demonstrativoFolha.IndicativoSimples, suprimeInformacaoPeriodoApuracao);
                        }
                        else
                        {
                            demonstrativoValorTrabalhador = ObterDemonstrativoValorDevido(eSocialControle, trabalhador, calc, demonstrativoFolha.DemonstrativoTipo.Sigla + (demonstrativoFolha.PeriodoFolhaId.HasValue || demonstrativoFolha.DemonstrativoTipoId == 13 ? "-" + demonstrativoFolha.DemonstrativoFolhaId.ToString() : ""), demonstrativoFolha.IndicativoSimples);
                        }


                        demonstrativoValorTrabalhador.InformacaoPeriodoAnterior = TransmissaoHelper.ObterInformacaoPeriodoAnterior(eSocialControle, demonstrativoFolha, trabalhador);


                        // Defaults to true, so complementary contractual data can only be added
                        // for type "S" workers whose filter query with code 37 returns false.
                        var temFiltroCpfBase = true;

                        if (trabalhador.Tipo.Equals("S"))
                        {
                            temFiltroCpfBase = spedService.GetAllESocialFiltrosCnpjBase(eSocialControle, 37);
                        }

                        // Requires both an empty eSocial registration and no filter before
                        // complementary contractual data is attached.
                        if (String.IsNullOrEmpty(trabalhador.MatriculaESocial) && !temFiltroCpfBase)
                        {
                            demonstrativoValorTrabalhador.InformacaoComplementarContratutal = TransmissaoHelper.ObterInformacaoComplementarContratual(trabalhador);
                        }

                        // Drops records that carry neither current-period nor previous-period
                        // data.
                        if (demonstrativoValorTrabalhador.InformacaoPeriodoApuracao != null || demonstrativoValorTrabalhador.InformacaoPeriodoAnterior != null)
                        {
                            demonstrativoValores.Add(demonstrativoValorTrabalhador);
                        }
                    }
                }
            }
        }

        return demonstrativoValores;
    }

    /// <summary>
    /// Builds one per-worker value record from the already grouped events; the tipo string becomes
    /// the identifier suffix, and gerarInformacaoPeriodoApuracao controls whether the
    /// current-period block is filled at all.
    /// </summary>
    private DemonstrativoValorTrabalhador ObterDemonstrativoValorDevido(ESocialControle eSocialControle, ITrabalhador trabalhador, IList<DemonstrativoEvento> eventos, string tipo = "", int? indicativoSimples = null,
        bool gerarInformacaoPeriodoApuracao = true)
    {
        DemonstrativoValorTrabalhador itemValor = new DemonstrativoValorTrabalhador();
        itemValor.IdentificadorDemonstrativoValor = TransmissaoHelper.ObterIdentificadorDemonstrativo(eSocialControle, trabalhador, tipo);
        // CategoriaESocialId must be set; .Value throws InvalidOperationException when it is null.
        itemValor.CodigoCategoria = trabalhador.CategoriaESocialId.Value;
        if (gerarInformacaoPeriodoApuracao)
        {
            // Uses the worker-only overload, unlike the tomador path, which builds period data
            // from the tomador and normal quantity.
            itemValor.InformacaoPeriodoApuracao = TransmissaoHelper.ObterInformacaoPeriodoApuracao(trabalhador);
            itemValor.InformacaoPeriodoApuracao.IdentificacaoEstabelecimentoLotacao.RemuneracaoPeriodoApuracao = TransmissaoHelper.ObterRemuneracaoPeriodo(eSocialControle, eventos.ToList(), trabalhador, indicativoSimples);
        }
        return itemValor;
    }


}

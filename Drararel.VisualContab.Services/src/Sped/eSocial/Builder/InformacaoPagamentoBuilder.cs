/*
 * Builds the list of payment records (InformacaoPagamento) for one worker's CPF across every
 * payroll sheet the service returns for the company and period. Builder loads the sheets and, for
 * each worker matching the CPF, fetches the sheet's events. It then calls
 * ProcessarInformacaoPagamento either once per distinct tomador, when events carry tomador rows,
 * or once with the whole event list. Each call settles dismissal status, the demonstrative
 * identifier and the net value. Builder finally drops records that repeat the same payment date,
 * payment type and identifier.
 */
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.eSocial.S1210;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.FolhaPagamento.Interfaces;
using Drararel.VisualContab.Services.Geral;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Drararel.VisualContab.Services.Sped.eSocial.Builder
{
    public class InformacaoPagamentoBuilder
    {
        /// <summary>
        /// Payroll data access (sheets, workers, events, dismissal lookups) and the control
        /// parameters that hold the comma-separated event code lists.
        /// </summary>
        private readonly IFolhaPagamentoService folhaPagamentoService;
        private readonly IControleService controleService;

        public InformacaoPagamentoBuilder(
            IFolhaPagamentoService businessFolhaPagamento,
            IControleService controleService)
        {
            folhaPagamentoService = businessFolhaPagamento;
            this.controleService = controleService;
        }

        /// <summary>
        /// Enumerates any dynamic sequence and adds each item as IFolha, so an item that is not an
        /// IFolha fails at runtime when it is added.
        /// </summary>
        private List<IFolha> DynamicToList(dynamic listaEventos)
        {
            var listaConvertida = new List<IFolha>();

            foreach (var eventoAtual in listaEventos)
                listaConvertida.Add(eventoAtual);

            return listaConvertida;
        }

        /// <summary>
        /// Builder passes either the event list or the rows of a single tomador, never both, and
        /// the other argument is null. If neither yields anything to report, a default-constructed
        /// InformacaoPagamento is returned and Builder still adds it.
        /// </summary>
        private InformacaoPagamento ProcessarInformacaoPagamento(ESocialControle eSocialControle, ITrabalhador trabalhador, DateTime dataPagamento, DateTime periodo, List<DemonstrativoEvento> eventos, List<DemonstrativoTomador> alocacao, DemonstrativoFolha demonstrativoFolha, int? periodoFolhaId)
        {
            var infoPagamento = new InformacaoPagamento();

            // The parameter is split on commas and each part goes through int.Parse, so an empty
            // or non-numeric entry throws FormatException.
            int[] eventosFolhaComplementar = controleService.GetParametro().EventosFolhaComplementar.Split(',').Select(int.Parse).ToArray();
            var demonstrativoEvento = new DemonstrativoEvento();
            var tomador = new DemonstrativoTomador();

            bool trabalhadorDemitido = false;

            // For type "F" the dismissal comes from a service lookup at the payment date. Other
            // types compare DataDemissao with the last day of the period's month, so a February
            // period in a non-leap year uses day 28.
            if (trabalhador.Tipo.Equals("F"))
            {
                var trabalhadorLog = folhaPagamentoService
                    .GetDemitidoByEmpresaFuncionarioPeriodo(
                        trabalhador.EmpresaId,
                        trabalhador.TrabalhadorId,
                        dataPagamento);

                trabalhadorDemitido = trabalhadorLog != null;
            }
            else
            {
                var lastDayPeriodo = new DateTime(periodo.Year, periodo.Month, DateTime.DaysInMonth(periodo.Year, periodo.Month));
                trabalhadorDemitido = trabalhador.DataDemissao != null && trabalhador.DataDemissao <= lastDayPeriodo;
            }

            // Builder passes rows of only one tomador, so the first row's TomadorId stands for all
            // of them.
            var alocado = alocacao != null && alocacao.Count > 0;
            int? tomadorId = default(int?);

            if (alocado)
                tomadorId = alocacao.Select(s => s.TomadorId).FirstOrDefault();

            var dataInicioObrigatoriedadePeriodico = Transmissao.Eventos.TransmissaoHelper
                .ObterDataInicioObrigatoriedadePeriodico(eSocialControle.Empresa, eSocialControle.TipoAmbiente);

            // Events are filtered through ObterEventosFolha only when there is no tomador
            // allocation; allocated workers skip this check entirely.
            IList<DemonstrativoEvento> eventosCalculo = null;
            if (!alocado)
            {
                eventosCalculo = demonstrativoEvento.ObterEventosFolha(eventos,
                               eventosFolhaComplementar,
                               demonstrativoEvento,
                               null,
                               true,
                               true,
                               false
                               );
            }

            if ((eventosCalculo != null && eventosCalculo.Count > 0) || alocado)
            {
                infoPagamento = Transmissao.Eventos.TransmissaoHelper.ObterInformacaoPagamento(trabalhador, dataPagamento, periodo, demonstrativoFolha, trabalhadorDemitido);

                // The identifier is the tomador id when allocated and positive, then the type
                // sigla, then "-" and the sheet id when the sheet has a PeriodoFolhaId or type id
                // 13. For example, tomador 7, sigla "RET" and sheet 42 with a period give
                // "7RET-42".
                infoPagamento.IdentificacaoDemonstrativoValor = Transmissao.Eventos.TransmissaoHelper.ObterIdentificadorDemonstrativo(eSocialControle, trabalhador, (alocado ? (tomadorId > 0 ? tomadorId.ToString() : "") : "") + demonstrativoFolha.DemonstrativoTipo.Sigla + (demonstrativoFolha.PeriodoFolhaId != null || demonstrativoFolha.DemonstrativoTipoId == 13 ? "-" + demonstrativoFolha.DemonstrativoFolhaId : ""));

                if (alocado)
                {
                    infoPagamento.ValorLiquido = CalcularValorLiquido(alocacao);
                }
                else
                {
                    // The flag handed to the net calculation is true only when the sheet's initial
                    // period is earlier than the cutoff date fixed in code.
                    var consideraMultiplicadorPericiaMedica = demonstrativoFolha
                        .PeriodoInicial < new DateTime(2023, 04, 01);
                    
                    infoPagamento.ValorLiquido = demonstrativoEvento.CalcularValorLiquido(eventos, consideraMultiplicadorPericiaMedica ? true : false);
                }
            }

            return infoPagamento;
        }

        /// <summary>
        /// Net value is total Provento minus total Desconto over the given rows, rounded to two
        /// decimals. For example, proventos 1000 and 500 with one desconto of 120.5 give 1379.5. A
        /// null list throws.
        /// </summary>
        public double CalcularValorLiquido(IList<DemonstrativoTomador> alocacao)
        {
            return Math.Round(alocacao.Sum(a => a.Provento) - alocacao.Sum(a => a.Desconto), 2);
        }

        /// <summary>
        /// Produces one record per worker and tomador, or per worker when events have no tomador
        /// rows, for every sheet of the company in eSocialControle.Periodo, then removes
        /// duplicates.
        /// </summary>
        public List<InformacaoPagamento> Builder(ESocialControle eSocialControle, ITrabalhador trabalhadorCpfBase)
        {
            /* - Processar eventos da folha(mensal, julho, novembro, adiantamentos, recisão, ferias, comlementar)
             * 
             * 
             * 1. Obter folhas na data de pagamento
             * 2. Separar os eventos por CPF dos trabalhadores para verificar as informaçes do pagamento
             */
            int[] eventosFolhaComplementar = controleService.GetParametro().EventosFolhaComplementar.Split(',').Select(int.Parse).ToArray();
            // Parsed the same way as the complementary event list, so malformed entries throw here
            // as well.
            int[] eventosDecimoTerceiro = controleService.GetParametro().EventosDecimoTerceiro.Split(',').Select(int.Parse).ToArray();

            var infoPagamentos = new List<InformacaoPagamento>();

            /* - Obter folhas na data de pagamento */
            var folhas = folhaPagamentoService.GetDemonstrativoFolhaByDataPagto(eSocialControle.EmpresaId, eSocialControle.Periodo);

            /* - Separar os eventos por CPF dos trabalhadores para verificar as informaçes do pagamento */
            var cpfBase = trabalhadorCpfBase.CPF;

            foreach (var folha in folhas)
            {
                List<Domain.FolhaPagamento.Trabalhador> trabalhadores;

                // Sheets with sigla "RET" look up workers with the boolean argument false, and all
                // other sheets pass true.
                if (folha.DemonstrativoTipo.Sigla.Equals("RET"))
                    trabalhadores = folhaPagamentoService.GetTrabalhadorByCpf(folha.EmpresaId, cpfBase, false, eSocialControle.Periodo);
                else
                    trabalhadores = folhaPagamentoService.GetTrabalhadorByCpf(folha.EmpresaId, cpfBase, true, eSocialControle.Periodo);


                foreach (var trabalhador in trabalhadores)
                {
                    var eventos = folhaPagamentoService.GetEventosDemonstrativo(folha, trabalhador, true);

                    // Flattens every event's tomador rows. The allocation keeps only the first row
                    // of each TomadorId, so it serves as a distinct list of tomadores.
                    var tomadores = eventos.SelectMany(t => t.DemonstrativosTomadores);
                    var alocacao = tomadores
                        .GroupBy(g => g.TomadorId)
                        .Select(g => g.First());

                    var isAlocacao = tomadores.Count() > 0;

                    if (eventos.Count > 0)
                    {
                        var demonstrativoEvento = new DemonstrativoEvento();

                        if (isAlocacao)
                        {
                            foreach (var tomador in alocacao)
                            {
                                // Collects this tomador's rows across all of the worker's events.
                                // These rows, not the events, feed the net value through
                                // CalcularValorLiquido.
                                var eventosTomador = eventos.SelectMany(t => t.DemonstrativosTomadores.Where(w => w.TomadorId == tomador.TomadorId));

                                var infoPagamento = ProcessarInformacaoPagamento(eSocialControle, trabalhador, folha.DataPagamento, folha.PeriodoInicial, null, eventosTomador.ToList(), folha, folha.PeriodoFolhaId);

                                infoPagamentos.Add(infoPagamento);
                            }
                        }
                        else
                        {
                            var infoPagamento = ProcessarInformacaoPagamento(eSocialControle, trabalhador, folha.DataPagamento, folha.PeriodoInicial, eventos, null, folha, folha.PeriodoFolhaId);

                            infoPagamentos.Add(infoPagamento);
                        }
                    }
                }
            }

            var infoPagamentosFinais = new List<InformacaoPagamento>();

            // Groups by payment date, payment type and identifier and keeps the first record of
            // each group in insertion order. Later records with the same key are dropped even if
            // their net values differ.
            foreach (var item in infoPagamentos
                .GroupBy(g => new { g.DataPagamento, g.TipoPagamento, g.IdentificacaoDemonstrativoValor })
                .Select(s => s.First()))
            {
                var filtro = infoPagamentos.Where(w => w.DataPagamento == item.DataPagamento &&
                                             w.TipoPagamento == item.TipoPagamento).ToList();

                infoPagamentosFinais.Add(item);
            }

            return infoPagamentosFinais;
        }
    }
}

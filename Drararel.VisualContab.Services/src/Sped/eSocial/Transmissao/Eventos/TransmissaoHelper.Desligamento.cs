/*
 * Builds the termination information for a worker's termination event. ObterInformacaoDesligamento
 * reads the dismissal record or, when there is none, the worker's movement on the event date, and
 * fills in the reason, dates, notice, alimony, intermittent days, notes and successor employer.
 * For reasons outside a fixed list and dates after the obligation start, it then walks the
 * company's payroll statements for the dismissal month and builds amount-due statements: one per
 * service taker, or one for the whole payroll. The two ObterInformacaoPeriodoApuracaoDesligamento
 * overloads build the establishment block of each statement. Data is read through folhaService and
 * geralService.
 */
using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extender;
using Drararel.Framework.Core.Extensions;
using Drararel.Framework.Core.Utils;
using Drararel.Framework.Utils;
using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.eSocial.S2299;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Trabalhador = Drararel.VisualContab.Domain.FolhaPagamento.Trabalhador;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public partial class TransmissaoHelper
    {
        /// <summary>
        /// The dismissal branch and the movement branch are exclusive. The movement branch always
        /// sets reason "11" or "13", and both are on the exclusion list below, so the payroll
        /// amounts block only runs after the dismissal branch.
        /// </summary>
        public static InformacaoDesligamento ObterInformacaoDesligamento(Empresa empresa, Trabalhador funcionario, ESocialControle eSocialControle)
        {
            // A null result selects the movement branch. FuncionarioId must have a value, or
            // .Value throws.
            var demitido = folhaService.GetDemitidoById(funcionario.EmpresaId, funcionario.FuncionarioId.Value);

            // Only terminations strictly after this date get the payroll amounts block.
            DateTime periodo = ObterDataInicioObrigatoriedadePeriodico(empresa, eSocialControle.TipoAmbiente);

            var desligamento = new InformacaoDesligamento();

            if (demitido != null)
            {
                // The dismissal type's code becomes the reason string, which is later compared
                // against two-digit codes such as "36".
                desligamento.MotivoDesligamento = demitido.Demissao.ESocial.ToStringOrEmpty("00");
                desligamento.DataDesligamento = demitido.DataDemissao;
                // Any nonzero AvisoIndenizado counts as paid notice, so 1 or 2 give "S"; only 0
                // gives "N".
                desligamento.IndicativoPagamentoAvisoPrevio = demitido.AvisoIndenizado == 0 ? "N" : "S";
                desligamento.PensaoAlimenticia = demitido.PensaoAlimenticia;

                if (desligamento.IndicativoPagamentoAvisoPrevio.Equals("S"))
                {
                    // Paid notice requires DataBaixaCTPS to have a value, or .Value throws
                    // InvalidOperationException.
                    desligamento.DataProjetadaFimAvisoPrevio = demitido.DataBaixaCTPS.Value;
                }

                // Both fields take the same ValorPensao. Value 1 sets only the percentage, 2 sets
                // only the amount, 3 sets both to that one number, and 0 sets neither.
                if (desligamento.PensaoAlimenticia.In(1, 3))
                {
                    desligamento.PercentualPensaoAlimenticia = demitido.ValorPensao;
                }

                if (desligamento.PensaoAlimenticia.In(2, 3))
                {
                    desligamento.ValorPensaoAlimenticia = demitido.ValorPensao;
                }

                // Only category 111 collects day-by-day entries, limited to periods in the
                // dismissal month.
                if (demitido.Trabalhador.CategoriaESocialId == 111)
                {
                    // Any dismissal day maps to day 1 of its month, e.g. day 17 becomes day 1.
                    var periodoIntermitente = new DateTime(demitido.DataDemissao.Year, demitido.DataDemissao.Month, 1);

                    var intermitencias = folhaService.GetIntermitenteByEmpresaFuncionarioPeriodo(demitido.EmpresaId, demitido.FuncionarioId, periodoIntermitente);

                    foreach (var intermitente in intermitencias)
                    {
                        // Periods whose end precedes their start add no days.
                        if ((intermitente.DataFim - intermitente.DataInicio).TotalDays >= 0)
                        {
                            var diaInicio = intermitente.DataInicio.Date.Day;
                            var diaFim = intermitente.DataFim.Date.Day;

                            var informacaoIntermitente = new List<InformacaoIntermitente>();

                            // Only the day of the month is used, so a period from day 5 to day 8
                            // adds days 5, 6, 7 and 8. A period ending on day 2 of the next month
                            // after starting on day 28 passes the check above but adds nothing.
                            for (var dia = diaInicio; dia <= diaFim; dia++)
                            {
                                informacaoIntermitente.Add(new InformacaoIntermitente()
                                {
                                    Dia = dia
                                });
                            }

                            // Each qualifying intermittent period adds its days to the list, so
                            // every period with DataFim not before DataInicio supplies worked days.
                            desligamento.InformacaoIntermitente = (desligamento.InformacaoIntermitente ?? new List<InformacaoIntermitente>()).Concat(informacaoIntermitente).ToList();
                        }
                    }
                }

                // Reason "36" adds a new-CPF block holding only the digits of NovoCpf.
                if (desligamento.MotivoDesligamento.In("36"))
                {
                    desligamento.MudancaCPF = new MudancaCPFDesligamento()
                    {
                        NovoCpf = StringUtils.SomenteNumeros(demitido.NovoCpf)
                    };
                }

                if (!string.IsNullOrEmpty(demitido.NumeroProcesso))
                {
                    desligamento.NumeroProcessoTrabalhista = demitido.NumeroProcesso;
                }

                if (!string.IsNullOrEmpty(demitido.Observacao))
                {
                    // The note text gets an "Obs.:" prefix. The same prefix is used in the
                    // movement branch.
                    desligamento.Observacao = new Observacoes()
                    {
                        Observacao = "Obs.:" + demitido.Observacao
                    };
                }
            }
            else
            {
                // The movement found for the event date must have EmpresaCedenteId set, because
                // .Value throws otherwise.
                var movimentacao = folhaService.GetMovimentacaoById(funcionario.EmpresaId, funcionario.FuncionarioId.Value, eSocialControle.DataEvento);
                var empresaCedente = geralService.GetEmpresaById(movimentacao.EmpresaCedenteId.Value);

                // The reason depends on the ceding company's mapped inscription type: 2 gives
                // "13", and any other value gives "11".
                if (empresaCedente.TipoInscricaoId.ToTipoInscricaoESocial() == 2)
                {
                    desligamento.MotivoDesligamento = "13";
                }
                else
                {
                    desligamento.MotivoDesligamento = "11";
                }

                desligamento.DataDesligamento = movimentacao.DataAfastamento;
                // With notice "N" and alimony 0, no projected notice end, percentage or amount is
                // set in this branch.
                desligamento.IndicativoPagamentoAvisoPrevio = "N";
                desligamento.PensaoAlimenticia = 0;

                if (funcionario.CategoriaESocialId == 111)
                {
                    var periodoIntermitente = new DateTime(desligamento.DataDesligamento.Year, desligamento.DataDesligamento.Month, 1);

                    var intermitencias = folhaService.GetIntermitenteByEmpresaFuncionarioPeriodo(funcionario.EmpresaId, funcionario.FuncionarioId.Value, periodoIntermitente);

                    foreach (var intermitente in intermitencias)
                    {
                        // Unlike the dismissal branch, null entries in the returned sequence are
                        // skipped here.
                        if (intermitente != null)
                        {
                            if ((intermitente.DataFim - intermitente.DataInicio).TotalDays >= 0)
                            {
                                var diaInicio = intermitente.DataInicio.Date.Day;
                                var diaFim = intermitente.DataFim.Date.Day;

                                var informacaoIntermitente = new List<InformacaoIntermitente>();

                                for (var dia = diaInicio; dia <= diaFim; dia++)
                                {
                                    informacaoIntermitente.Add(new InformacaoIntermitente()
                                    {
                                        Dia = dia
                                    });
                                }

                                desligamento.InformacaoIntermitente = (desligamento.InformacaoIntermitente ?? new List<InformacaoIntermitente>()).Concat(informacaoIntermitente).ToList();
                            }
                        }
                    }
                }

                if (!string.IsNullOrEmpty(movimentacao.Observacao))
                {
                    desligamento.Observacao = new Observacoes()
                    {
                        Observacao = "Obs.:" + movimentacao.Observacao
                    };
                }

                // The ceding company is reported as the successor. The mapped type goes into
                // TipoInscricaoSucessora, but the number is chosen from the raw TipoInscricaoId: 2
                // takes the Cpf digits, and anything else takes the Cnpj digits.
                desligamento.SucessaoVinculo = new SucessaoVinculoDesligamento()
                {
                    TipoInscricaoSucessora = empresaCedente.TipoInscricaoId.ToTipoInscricaoESocial(),
                    CnpjSucessora = empresaCedente.TipoInscricaoId == 2 ? StringUtils.SomenteNumeros(empresaCedente.Cpf) : StringUtils.SomenteNumeros(empresaCedente.Cnpj),
                };
            }

            // Reasons on this list skip the amounts block entirely and leave VerbasRescisoria
            // null.
            if (!desligamento.MotivoDesligamento.In("11", "12", "13", "25", "28", "29", "30", "34", "36", "43", "44"))
            {
                if (desligamento.DataDesligamento > periodo)
                {
                    List<DemonstrativoValorDevido> demonstrativo = new List<DemonstrativoValorDevido>();

                    // The calculation month is the dismissal month, starting at its first day.
                    var periodoCalculo = new DateTime(demitido.DataDemissao.Year, demitido.DataDemissao.Month, 1);

                    var dadosFolha = folhaService.GetDemonstrativoFolha(demitido.EmpresaId, periodoCalculo, 1, false);

                    DemonstrativoEvento demonstrativoEvento = new DemonstrativoEvento();

                    var trabalhador = folhaService.GetTrabalhadorByFuncionarioId(demitido.FuncionarioId, demitido.EmpresaId);
                    // The dismissal date and id are set on the fetched worker before it is passed
                    // to the event lookup and the identifier builders.
                    trabalhador.DataDemissao = demitido.DataDemissao;
                    trabalhador.DemitidoId = demitido.DemitidoId;

                    foreach (var folhaTrabalhador in dadosFolha)
                    {
                        // Statements whose sigla is "RET" are never turned into amount-due
                        // entries.
                        if (!folhaTrabalhador.DemonstrativoTipo.Sigla.Equals("RET"))
                        {
                            List<DemonstrativoEvento> eventos = folhaService.GetDemonstrativoEventoByFuncionario(folhaTrabalhador.DemonstrativoFolhaId, trabalhador, true);

                            // A statement counts only if at least one event has a nonzero
                            // discount, earning or informative value.
                            if (eventos.Where(w => w.Desconto != 0 || w.Provento != 0 || w.ValorInformativo.GetValueOrDefault() != 0).Count() > 0)
                            {
                                var tomadores = eventos.SelectMany(t => t.DemonstrativosTomadores);

                                // Keeps one allocation per TomadorId, the first one seen, so each
                                // taker yields exactly one statement.
                                var tomadoresSelecionados = tomadores
                                    .GroupBy(g => g.TomadorId)
                                    .Select(g => g.First());

                                // With taker allocations, the statement is split per taker.
                                // Without any, one statement covers the whole payroll, unless it
                                // is a type-5 statement that has Dissidio set and no reference.
                                if (tomadores.Count() > 0)
                                {
                                    foreach (var tomador in tomadoresSelecionados)
                                    {
                                        var eventosTomador = eventos.SelectMany(t => t.DemonstrativosTomadores.Where(w => w.TomadorId == tomador.TomadorId));

                                        var tomadorEntity = folhaService.GetTomadorById(tomador.TomadorId);

                                        var folhaResult = eventosTomador.Select(s => s.DemonstrativoEvento).ToList();

                                        var eventosFolha = demonstrativoEvento.ObterEventosFolha(folhaResult, null, demonstrativoEvento, null, false, true, false);

                                        // The identifier suffix is the taker id (left out when not
                                        // positive), then the sigla, then "-" and the statement id
                                        // when PeriodoFolhaId has a value or the type is 13. For
                                        // example, taker 7, sigla X and statement 40 with a period
                                        // give "7X-40".
                                        DemonstrativoValorDevido demonstrativoValor = new DemonstrativoValorDevido()
                                        {
                                            IdentificadorDemonstrativoValor = ObterIdentificadorDemonstrativo(eSocialControle, trabalhador, $"{(tomador.TomadorId > 0 ? tomador.TomadorId.ToString() : "")}" + $"{folhaTrabalhador.DemonstrativoTipo.Sigla}" + (folhaTrabalhador.PeriodoFolhaId.HasValue || folhaTrabalhador.DemonstrativoTipoId == 13 ? "-" + folhaTrabalhador.DemonstrativoFolhaId.ToString() : "")),
                                            InformacaoPeriodoApuracao = ObterInformacaoPeriodoApuracaoDesligamento(eventosFolha.ToList(), eventosTomador.ToList(), tomadorEntity, trabalhador, eSocialControle, folhaTrabalhador.IndicativoSimples),
                                            InformacaoPeriodoAnterior = ObterInformacaoPeriodoAnteriorDesligamento(eSocialControle, folhaTrabalhador, trabalhador)
                                        };

                                        demonstrativo.Add(demonstrativoValor);
                                    }
                                }
                                else if (!(folhaTrabalhador.Dissidio != null && folhaTrabalhador.DemonstrativoTipoId == 5 && folhaTrabalhador.DemonstrativoReferenciaId == null))
                                {
                                    var folhaResult = eventos.ToList();

                                    var eventosFolha = demonstrativoEvento.ObterEventosFolha(folhaResult, null, demonstrativoEvento, null, false, true, false);

                                    // This builds the identifier and a default company-only
                                    // establishment block. The next lines replace that block with
                                    // the detailed one.
                                    DemonstrativoValorDevido demonstrativoValor = ObterDemonstrativoValorDevido(eSocialControle, trabalhador, eventosFolha, $"{folhaTrabalhador.DemonstrativoTipo.Sigla}" + (folhaTrabalhador.PeriodoFolhaId.HasValue || folhaTrabalhador.DemonstrativoTipoId == 13 ? "-" + folhaTrabalhador.DemonstrativoFolhaId.ToString() : ""));

                                    demonstrativoValor.InformacaoPeriodoApuracao = ObterInformacaoPeriodoApuracaoDesligamento(eventosFolha.ToList(), null, null, trabalhador, eSocialControle, folhaTrabalhador.IndicativoSimples);
                                    demonstrativoValor.InformacaoPeriodoAnterior = ObterInformacaoPeriodoAnteriorDesligamento(eSocialControle, folhaTrabalhador, trabalhador);

                                    demonstrativo.Add(demonstrativoValor);
                                }

                                // This runs for every qualifying statement, but the same list
                                // object is reassigned each time, so all statements end up in one
                                // list. The multiple-employment info is recomputed each time with
                                // the same arguments.
                                desligamento.VerbasRescisoria = new VerbasRescisoria();
                                desligamento.VerbasRescisoria.DemonstrativoValorDevido = demonstrativo;
                                desligamento.VerbasRescisoria.InformacaoMultiploVinculo = ObterInformacaoMultiploVinculoTrabalhador(demitido.Trabalhador, new DateTime(demitido.DataDemissao.Year, demitido.DataDemissao.Month, 1));
                            }
                        }
                    }
                }
            }

            return desligamento;
        }

        /// <summary>
        /// Pairs an identifier built from tipo with the company-only establishment block from the
        /// one-argument overload.
        /// </summary>
        public static DemonstrativoValorDevido ObterDemonstrativoValorDevido(ESocialControle eSocialControle, ITrabalhador trabalhador, IList<DemonstrativoEvento> eventos, string tipo = "")
        {
            DemonstrativoValorDevido demonstrativoValor = new DemonstrativoValorDevido()
            {
                IdentificadorDemonstrativoValor = ObterIdentificadorDemonstrativo(eSocialControle, trabalhador, tipo),
                InformacaoPeriodoApuracao = ObterInformacaoPeriodoApuracaoDesligamento(eSocialControle)
            };

            return demonstrativoValor;
        }

        /// <summary>
        /// Uses code "0" and the digits of the work-place inscription resolved from the control's
        /// company, with no amount details.
        /// </summary>
        public static InformacaoPeriodoApuracaoDesligamento ObterInformacaoPeriodoApuracaoDesligamento(ESocialControle eSocial)
        {
            InformacaoPeriodoApuracaoDesligamento periodoApuracao = new InformacaoPeriodoApuracaoDesligamento();

            IdentificacaoEmpregador local = ObterLocalTrabalho(eSocial.Empresa);

            periodoApuracao.IdentificacaoEstabelecimentoLotacao = new IdentificacaoEstabelecimentoLotacaoDesligamento();
            periodoApuracao.IdentificacaoEstabelecimentoLotacao.CodigoLotacao = "0";
            periodoApuracao.IdentificacaoEstabelecimentoLotacao.NumeroInscricao = StringUtils.SomenteNumeros(local.NumeroInscricao);
            periodoApuracao.IdentificacaoEstabelecimentoLotacao.TipoInscricao = local.TipoInscricao;

            return periodoApuracao;
        }

        /// <summary>
        /// Builds the establishment block of one statement: taker or company inscription, optional
        /// Simples info, itemised amounts and the worker's exposure grade.
        /// </summary>
        public static InformacaoPeriodoApuracaoDesligamento ObterInformacaoPeriodoApuracaoDesligamento(List<DemonstrativoEvento> folha, List<DemonstrativoTomador> alocacao, Tomador tomador, ITrabalhador trabalhador, ESocialControle eSocialControle, int? indicativoSimples)
        {
            IdentificacaoEstabelecimentoLotacaoDesligamento estabelecimentoLotacao = new IdentificacaoEstabelecimentoLotacaoDesligamento();

            // Without a taker the code is "0", matching the one-argument overload.
            estabelecimentoLotacao.CodigoLotacao = tomador?.TomadorId.ToString() ?? "0";

            // The taker's own Cnpj is used only when allocations exist and the taker has LotacaoId
            // 1 and TipoInscricaoId 4. Because tomador is dereferenced whenever alocacao is
            // non-empty, callers that pass allocations must also pass a taker.
            if (alocacao != null && alocacao.Count > 0 && tomador.LotacaoId.HasValue && tomador.LotacaoId == 1 && tomador.TipoInscricaoId == 4)
            {
                estabelecimentoLotacao.TipoInscricao = (Enumeradores.TipoInscricaoESocial)tomador.TipoInscricaoId.ToTipoInscricaoESocialEstabelecimento();
                estabelecimentoLotacao.NumeroInscricao = StringUtils.SomenteNumeros(tomador.Cnpj);
            }
            else
            {
                estabelecimentoLotacao.TipoInscricao = (Enumeradores.TipoInscricaoESocial)eSocialControle.Empresa.TipoInscricaoId.ToTipoInscricaoESocialEstabelecimento();

                // A raw inscription type of 2 takes the Caepf digits; every other type takes the
                // Cnpj digits.
                if (eSocialControle.Empresa.TipoInscricaoId == 2)
                {
                    estabelecimentoLotacao.NumeroInscricao = StringUtils.SomenteNumeros(eSocialControle.Empresa.Caepf);
                }
                else
                {
                    estabelecimentoLotacao.NumeroInscricao = StringUtils.SomenteNumeros(eSocialControle.Empresa.Cnpj);
                }
            }

            // Uses the latest tax classification at or before the control period; with none, no
            // Simples information is added.
            var enquadramento = eSocialControle.Empresa.Enquadramentos.Where(w => w.Periodo <= eSocialControle.Periodo).OrderByDescending(o => o.Periodo).FirstOrDefault();

            // Classification 3 requires indicativoSimples to have a value, or .Value throws.
            if (enquadramento?.ClassificacaoTributariaId == 3)
            {
                estabelecimentoLotacao.InformacaoSimples = new InformacaoSimples()
                {
                    IndicativoSimples = indicativoSimples.Value
                };
            }

            // Allocations are itemised per taker entry; without them the plain payroll events are
            // itemised. Both use the control period.
            if (alocacao != null && alocacao.Count > 0)
            {
                estabelecimentoLotacao.DetalhamentoVerbasRescisorias = ObterDetalhamentoVerbasRescisoriasTomador(alocacao, eSocialControle.Periodo);
            }
            else
            {
                estabelecimentoLotacao.DetalhamentoVerbasRescisorias = ObterDetalhamentoVerbasRescisorias(folha, eSocialControle.Periodo);
            }

            // The exposure grade always comes from the worker, whichever branch set the
            // inscription.
            estabelecimentoLotacao.InformacaoAgenteNocivo = new InformacaoAgenteNocivo()
            {
                GrauExposicao = trabalhador.GrauExposicao
            };

            InformacaoPeriodoApuracaoDesligamento periodoApuracao = new InformacaoPeriodoApuracaoDesligamento()
            {
                IdentificacaoEstabelecimentoLotacao = estabelecimentoLotacao
            };

            return periodoApuracao;
        }
    }
}

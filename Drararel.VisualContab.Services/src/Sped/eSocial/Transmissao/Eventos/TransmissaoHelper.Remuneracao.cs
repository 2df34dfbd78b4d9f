/*
 * Builds the remuneration parts of eSocial payroll data for a worker: the establishment and
 * lotação identification, employer union contributions, current-period remuneration, and
 * retroactive periods grouped by agreement. Data comes from ESocialControle, Tomador, statements
 * and their events, plus lookups through the class's geralService and folhaService members, and
 * ends up in DomainModel objects. ObterItensRemuneracao is the shared step that turns statement
 * events into item lines, for both current and earlier periods. Inscription data is always
 * resolved through ObterLocalTrabalho. All methods are static, and none depends on another being
 * called first.
 */
using Drararel.Framework.Core.Extensions;
using Drararel.Framework.Core.Utils;
using Drararel.Framework.Utils;
using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.eSocial.S1200;
using Drararel.VisualContab.DomainModel.eSocial.S1300;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.Services.Geral;
using System;
using System.Collections.Generic;
using System.Linq;
using ItensRemuneracao = Drararel.VisualContab.DomainModel.eSocial.ItensRemuneracao;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public partial class TransmissaoHelper
    {
        /// <summary>
        /// Monta os dados do Identificador do Local de Trabalho para Pagto.
        /// </summary>
        public static InformacaoPeriodoApuracao ObterInformacaoPeriodoApuracao(ESocialControle eSocial, Tomador tomador, int quantidadeDiasTrabalhosNoTomador)
        {
            // The lotação code starts as the tomador id and is replaced with "0" below when that
            // id is 0, so a company-level record always reports lotação "0".
            var result = new InformacaoPeriodoApuracao();
            result.IdentificacaoEstabelecimentoLotacao = new IdentificacaoEstabelecimentoLotacao();
            IdentificacaoEmpregador identificador = null;
            result.IdentificacaoEstabelecimentoLotacao.CodigoLotacao = tomador.TomadorId.ToString();

            // Only a tomador with LotacaoId 1 and TipoInscricaoId 4 supplies its own inscription;
            // every other case uses the company's. For example, LotacaoId 1 with TipoInscricaoId 2
            // falls back to eSocial.Empresa. A tomador with id 0 can still take this branch.
            if (tomador.LotacaoId != null && tomador.LotacaoId == 1 && tomador.TipoInscricaoId == 4)
            {
                identificador = ObterLocalTrabalho(tomador);
            }
            else
            {
                identificador = ObterLocalTrabalho(eSocial.Empresa);
            }

            if (tomador.TomadorId != 0)
            {
                // The day count is sent only for a real tomador whose LotacaoId is 8 or 9;
                // otherwise it keeps its default, whatever quantidadeDiasTrabalhosNoTomador holds.
                if (tomador.LotacaoId.In(8, 9))
                {
                    result.IdentificacaoEstabelecimentoLotacao.QuantidadeDiasAvulso = quantidadeDiasTrabalhosNoTomador;
                }
            }
            else
            {
                result.IdentificacaoEstabelecimentoLotacao.CodigoLotacao = "0";
            }

            // The number goes through SomenteNumeros and the type is copied as is, from whichever
            // source was chosen above.
            result.IdentificacaoEstabelecimentoLotacao.NumeroInscricao = identificador.NumeroInscricao.SomenteNumeros();
            result.IdentificacaoEstabelecimentoLotacao.TipoInscricao = identificador.TipoInscricao;

            return result;
        }

        /// <summary>
        /// Worker-only variant with no tomador: the lotação is always "0", and the inscription
        /// comes from the worker's company, loaded by EmpresaId through geralService on every call.
        /// </summary>
        public static InformacaoPeriodoApuracao ObterInformacaoPeriodoApuracao(ITrabalhador trabalhador)
        {
            var result = new InformacaoPeriodoApuracao();
            result.IdentificacaoEstabelecimentoLotacao = new IdentificacaoEstabelecimentoLotacao();
            IdentificacaoEmpregador identificador = null;
            result.IdentificacaoEstabelecimentoLotacao.CodigoLotacao = "0";
            identificador = ObterLocalTrabalho(geralService.GetEmpresaById(trabalhador.EmpresaId));

            result.IdentificacaoEstabelecimentoLotacao.NumeroInscricao = identificador.NumeroInscricao.SomenteNumeros();
            result.IdentificacaoEstabelecimentoLotacao.TipoInscricao = identificador.TipoInscricao;
            return result;
        }

        internal static List<ContribuicaoSindicalPatronal> ObterContribuicaoSindical(ESocialControle eSocialControle)
        {
            // The first valid enquadramento for the company and period must name a sindicato,
            // meaning a non-null, non-zero SindicatoId. Otherwise the method throws before any
            // contribution is read.
            var enquadramentoVigente = geralService.GetEnquadramentoValido(eSocialControle.EmpresaId, eSocialControle.Periodo).FirstOrDefault();
            if (!enquadramentoVigente.SindicatoId.HasValue || enquadramentoVigente.SindicatoId == 0)
                throw new Exception("Sindicato não informado para a empresa no enquadramento");
            var contribuicaoSindical = folhaService.GetContribuicaoSindicalByEmpresaPeriodo(eSocialControle.EmpresaId, eSocialControle.Periodo);
            var result = new List<ContribuicaoSindicalPatronal>();
            // Each contribution row becomes one entry, and every entry carries the same sindicato
            // CNPJ. With no rows, the result is an empty list.
            foreach (var item in contribuicaoSindical)
            {
                var contribuinte = new ContribuicaoSindicalPatronal();
                contribuinte.CnpjSindicato = enquadramentoVigente.Sindicato.CNPJ.SomenteNumeros();
                contribuinte.TipoContribuicao = item.Tipo;
                contribuinte.Valor = item.Valor;
                result.Add(contribuinte);
            }

            return result;
        }

        public static InformacaoPeriodoAnterior ObterInformacaoPeriodoAnterior(ESocialControle eSocialControle, DemonstrativoFolha item, ITrabalhador trabalhador)
        {
            // These are the statements that reference item for this worker. When there are none,
            // item itself is used only if it has a Dissidio and the control Tipo is 9; otherwise
            // the method returns null and no retroactive block is built.
            var referencias = folhaService.GetDemonstrativoFolhaByReferenciaId(item.DemonstrativoFolhaId, trabalhador.TrabalhadorIdBanco);
            if (referencias.Count == 0)
            {
                if (item.Dissidio != null && eSocialControle.Tipo == 9)
                {
                    referencias.Add(item);
                }
                else
                {
                    return null;
                }
            }
            // Grouping by the agreement's id, date, description and type and keeping the first
            // statement of each group gives one representative per distinct agreement. For
            // example, five statements under two agreements give two IdeADC blocks. Every
            // statement here needs a Dissidio, because the key reads its fields.
            var demonstrativosPorDissidio = from c in referencias
                                       group c by new
                                       {
                                           id = c.Dissidio.DissidioId,
                                           data = c.Dissidio.DataDissidio,
                                           descricao = c.Dissidio.Descricao,
                                           tipo = c.Dissidio.Tipo
                                       } into g
                                       select g.FirstOrDefault();

            var result = new InformacaoPeriodoAnterior();
            if (demonstrativosPorDissidio.Count() > 0)
            {
                foreach (var dissidio in demonstrativosPorDissidio)
                {
                    var adicao = new IdeADC();
                    // DataDissidio must have a value, or .Value throws. The same date is the
                    // cutoff that decides which statements count as earlier periods. RemunSuc is
                    // always "N" here.
                    adicao.DataAcordoConvencao = dissidio.Dissidio.DataDissidio.Value;
                    adicao.Descricao = dissidio.Dissidio.Descricao;
                    adicao.Tipo = dissidio.Dissidio.Tipo;
                    adicao.RemunSuc = "N";

                    // Only this agreement's statements whose start period precedes its start date
                    // become retroactive periods under that agreement.
                    foreach (var folha in referencias.Where(w => w.DissidioId == dissidio.DissidioId && w.PeriodoInicial < dissidio.Dissidio.DataDissidio.Value))
                    {
                        // The inscription always comes from the company here, never from the
                        // tomador, unlike the tomador-based current-period identification.
                        var identificador = ObterLocalTrabalho(eSocialControle.Empresa);
                        // Statements whose events are null or empty are skipped, so an agreement
                        // can end up with no periods and still be added to the result.
                        var demonstrativoEventos = folhaService.GetEventosDemonstrativo(folha, trabalhador, true);
                        if (demonstrativoEventos != null && demonstrativoEventos.Count() > 0)
                        {
                            var identificacaoPeriodo = new IdePeriodoADC();
                            identificacaoPeriodo.PeriodoReferencia = folha.PeriodoInicial;

                            // This keeps one link per distinct TomadorId across all events, taking
                            // the first link for each id.
                            var lotacao = demonstrativoEventos.SelectMany(s => s.DemonstrativosTomadores).GroupBy(group => group.TomadorId).Select(tomador => tomador.First());
                            if (lotacao.Count() > 0)
                            {
                                foreach (var alocacao in lotacao)
                                {
                                    //obter o tomador associado do demonstrativo evento
                                    var tomadoresAssociados = demonstrativoEventos.SelectMany(evento => evento.DemonstrativosTomadores.Where(w => w.TomadorId == alocacao.TomadorId));
                                    var tomadorEvento = folhaService.GetTomadorById(alocacao.TomadorId);

                                    var eventosRetornar = tomadoresAssociados.Select(tomador => tomador.DemonstrativoEvento).ToList();
                                    if (eventosRetornar.Count() > 0)
                                    {
                                        var ideEstabLotADC = new IdeEstabLotADC();

                                        // The lotação code is the tomador id, paired with the
                                        // company inscription read above.
                                        ideEstabLotADC.CodLotacao = (alocacao.TomadorId).ToString();
                                        ideEstabLotADC.NrInsc = identificador.NumeroInscricao.SomenteNumeros();
                                        ideEstabLotADC.TipoInscricao = identificador.TipoInscricao;

                                        // The items are built from all of the statement's events,
                                        // not only those linked to this tomador.
                                        var itensRemuneracao = ObterItensRemuneracao(demonstrativoEventos, folha.PeriodoInicial);

                                        var remuneracaoPeriodoApuracao = new RemuneracaoPeriodoApuracao();
                                        remuneracaoPeriodoApuracao.IndicadorSimples = folha.IndicativoSimples;
                                        remuneracaoPeriodoApuracao.Matricula = trabalhador.MatriculaESocial;
                                        remuneracaoPeriodoApuracao.ItensRemuneracao = itensRemuneracao;

                                        // Exposure data is attached for type "F" or categories 731,
                                        // 734 and 738, as in the current-period methods below.
                                        if (trabalhador.Tipo.Equals("F") || trabalhador.CategoriaESocialId.In(731, 734, 738))
                                        {
                                            remuneracaoPeriodoApuracao.InformacaoAgenteNocivo = new InformacaoAgenteNocivo()
                                            {
                                                GrauExposicao = trabalhador.GrauExposicao
                                            };
                                        }
                                        ideEstabLotADC.RemuneracaoPeriodoApuracao.Add(remuneracaoPeriodoApuracao);

                                        identificacaoPeriodo.IdeEstabLot.Add(ideEstabLotADC);
                                    }
                                }
                                // The period goes to the agreement once, holding every tomador's lotação.
                                if (identificacaoPeriodo.IdeEstabLot.Count > 0)
                                    adicao.IdentificacaoPeriodo.Add(identificacaoPeriodo);
                            }
                            else
                            {
                                // With no tomador links, the events go under lotação "0". This
                                // period is added to the agreement only when item lines result.
                                var ideEstabLotADC = new IdeEstabLotADC();

                                ideEstabLotADC.CodLotacao = "0";
                                ideEstabLotADC.NrInsc = identificador.NumeroInscricao.SomenteNumeros();
                                ideEstabLotADC.TipoInscricao = identificador.TipoInscricao;

                                var itensRemuneracao = ObterItensRemuneracao(demonstrativoEventos, folha.PeriodoInicial);
                                if (itensRemuneracao.Count() > 0)
                                {
                                    var remuneracaoPeriodoApuracao = new RemuneracaoPeriodoApuracao();
                                    remuneracaoPeriodoApuracao.IndicadorSimples = folha.IndicativoSimples;
                                    remuneracaoPeriodoApuracao.Matricula = trabalhador.MatriculaESocial;
                                    remuneracaoPeriodoApuracao.ItensRemuneracao = itensRemuneracao;

                                    if (trabalhador.Tipo.Equals("F") || trabalhador.CategoriaESocialId.In(731, 734, 738))
                                    {
                                        remuneracaoPeriodoApuracao.InformacaoAgenteNocivo = new InformacaoAgenteNocivo()
                                        {
                                            GrauExposicao = trabalhador.GrauExposicao
                                        };
                                    }
                                    ideEstabLotADC.RemuneracaoPeriodoApuracao.Add(remuneracaoPeriodoApuracao);

                                    identificacaoPeriodo.IdeEstabLot.Add(ideEstabLotADC);
                                    adicao.IdentificacaoPeriodo.Add(identificacaoPeriodo);
                                }
                            }
                        }
                    }
                    // The agreement is added even if none of its statements produced a period.
                    result.IdeADC.Add(adicao);
                }
            }
            else
            {
                return null;
            }

            return result;
        }

        public static RemuneracaoPeriodoApuracao ObterRemuneracaoPeriodo(ESocialControle eSocialControle, List<DemonstrativoEvento> demonstrativoEventos, ITrabalhador trabalhador, int? indicativoSimples)
        {
            var result = new RemuneracaoPeriodoApuracao();

            // Matricula stays unset when the worker's eSocial registration is null or empty.
            if (!string.IsNullOrEmpty(trabalhador.MatriculaESocial))
            {
                result.Matricula = trabalhador.MatriculaESocial;
            }

            // This takes the latest enquadramento whose Periodo is on or before the control
            // period, and First throws if there is none. IndicadorSimples is set only when that
            // enquadramento has ClassificacaoTributariaId 3 and a value was passed. For example,
            // classification 2 leaves it unset whatever indicativoSimples holds.
            if (eSocialControle.Empresa.Enquadramentos.Where(w => w.Periodo <= eSocialControle.Periodo)
                .OrderByDescending(o => o.Periodo).First().ClassificacaoTributariaId == 3 && indicativoSimples != null)
            {
                result.IndicadorSimples = indicativoSimples;
            }

            // The control period is passed on because it decides IndicativoApuracaoIR in
            // ObterItensRemuneracao.
            result.ItensRemuneracao = ObterItensRemuneracao(demonstrativoEventos, eSocialControle.Periodo);

            // Exposure grade is attached for type "F" or for eSocial categories 731, 734 and 738.
            if (trabalhador.Tipo.Equals("F") || trabalhador.CategoriaESocialId.In(731, 734, 738))
            {
                result.InformacaoAgenteNocivo = new InformacaoAgenteNocivo()
                {
                    GrauExposicao = trabalhador.GrauExposicao
                };
            }

            return result;
        }
        /// <summary>
        /// Same steps as ObterRemuneracaoPeriodo, except the item lines come from
        /// ObterItensRemuneracaoTomador with the tomador allocations and events. Because
        /// indicativoSimples defaults to null, callers that omit it never get IndicadorSimples.
        /// </summary>
        public static RemuneracaoPeriodoApuracao ObterRemuneracaoPeriodoTomador(ESocialControle eSocialControle, List<DemonstrativoTomador> alocacao, ITrabalhador trabalhador, IList<DemonstrativoEvento> eventos, int? indicativoSimples = null)
        {
            var result = new RemuneracaoPeriodoApuracao();

            if (!string.IsNullOrEmpty(trabalhador.MatriculaESocial))
            {
                result.Matricula = trabalhador.MatriculaESocial;
            }

            if (eSocialControle.Empresa.Enquadramentos.Where(w => w.Periodo <= eSocialControle.Periodo)
                .OrderByDescending(o => o.Periodo).First().ClassificacaoTributariaId == 3 && indicativoSimples != null)
            {
                result.IndicadorSimples = indicativoSimples;
            }

            result.ItensRemuneracao = ObterItensRemuneracaoTomador(alocacao, eSocialControle.Periodo, eventos);

            if (trabalhador.Tipo.Equals("F") || trabalhador.CategoriaESocialId.In(731, 734, 738))
            {
                result.InformacaoAgenteNocivo = new InformacaoAgenteNocivo()
                {
                    GrauExposicao = trabalhador.GrauExposicao
                };
            }

            return result;
        }

        /// <summary>
        /// Produces one item per event, except a rubric 9253 event with details, which produces one
        /// item per detail instead.
        /// </summary>
        private static List<ItensRemuneracao> ObterItensRemuneracao(IList<DemonstrativoEvento> folha, DateTime periodo)
        {
            var result = new List<ItensRemuneracao>();

            foreach (var demonstrativo in folha)
            {
                var item = new ItensRemuneracao();
                item.IdentificacaoTabelaRubrica = demonstrativo.EventoId.ToString();
                item.CodigoRubrica = demonstrativo.Evento.CodigoRubrica;
                // The factor prefers the rubric's Porcentagem and falls back to the event's
                // Referencia. The quantity is Referencia, or 0 when it is null.
                item.FatorRubrica = (demonstrativo.Evento.Porcentagem ?? demonstrativo.Referencia).ToDecimal_2Casas();
                item.QuantidadeRubrica = (demonstrativo.Referencia ?? 0).ToDecimal_2Casas();
                double valor;
                // The value is the first positive of Provento and Desconto, else ValorInformativo,
                // else 0. For example, Provento 0 and Desconto 150 give 150, while both zero with
                // a null ValorInformativo give 0.
                if (demonstrativo.Provento > 0)
                    valor = demonstrativo.Provento;
                else if (demonstrativo.Desconto > 0)
                    valor = demonstrativo.Desconto;
                else
                    valor = (demonstrativo.ValorInformativo ?? 0);

                // The unit value is the chosen value divided by Referencia, so Provento 300 with
                // Referencia 30 gives 10. The quotient passes through ToString before
                // ToDecimal_2Casas.
                item.ValorUnitario = (valor / demonstrativo.Referencia).ToString().ToDecimal_2Casas();
                item.ValorRubrica = valor.ToDecimal_2Casas();

                // Periods on or after the cutoff in the code get IndicativoApuracaoIR 0, and
                // earlier periods leave it at its default. The 9253 split lines copy the field
                // from item, so they follow the same rule.
                if (periodo >= new DateTime(2021, 7, 1))
                {
                    item.IndicativoApuracaoIR = 0; //O CAMPO DEVE SER SEMPRE 0 A PARTIR DE 2021
                }

                // For rubric 9253 every detail line produces its own item. A detail with a loan
                // becomes a separate line carrying only that loan's Desconto and its loan data. A
                // detail without a loan becomes a separate line with its Desconto and no loan data.
                if (demonstrativo.Evento.RubricaId == 9253 && demonstrativo.DemonstrativosDetalhamentos.Count() > 0)
                {
                    // In this branch the event's aggregate item is never added, so its value
                    // appears only split across the details. Each detail still divides by the
                    // event's Referencia, and it reuses the event's factor and quantity. For
                    // example, details with Desconto 40 and 60 under Referencia 2 give unit values
                    // 20 and 30.
                    foreach (var detalhe in demonstrativo.DemonstrativosDetalhamentos)
                    {
                        var descFolha = new ItensRemuneracao();
                        descFolha.IdentificacaoTabelaRubrica = item.IdentificacaoTabelaRubrica;
                        descFolha.CodigoRubrica = item.CodigoRubrica;
                        descFolha.FatorRubrica = item.FatorRubrica;
                        descFolha.QuantidadeRubrica = item.QuantidadeRubrica;
                        valor = detalhe.Desconto;
                        descFolha.ValorUnitario = (valor / demonstrativo.Referencia).ToString().ToDecimal_2Casas();
                        descFolha.ValorRubrica = valor.ToDecimal_2Casas();
                        descFolha.IndicativoApuracaoIR = item.IndicativoApuracaoIR;
                        if (detalhe.EmprestimoId != null)
                        {
                            descFolha.DescontoFolha = ObterInformacaoEmprestimo(folhaService.GetEmprestimoById((int)detalhe.EmprestimoId));
                        }
                        result.Add(descFolha);
                    }
                }
                else
                {
                    // A rubric 9253 event with no details also lands here, as a single item like
                    // any other event.
                    result.Add(item);
                }
            }
            return result;
        }
    }
}

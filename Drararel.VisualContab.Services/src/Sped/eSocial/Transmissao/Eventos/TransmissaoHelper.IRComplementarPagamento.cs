/*
 * Builds the income-tax complement, payment, employer-substitution and concurrent-activity blocks
 * of a worker's eSocial payroll events from payslip events and lookups on the shared folhaService.
 * ObterListaInformacaoIRComplementarCodigoReceita drives the tax block. It picks a revenue code
 * from the worker's category, then splits the events by their IrrfESocial code into dependant
 * deductions, pension-plan contributions and alimony, calling
 * ObterListaInformacaoIRComplementarDeducaoDependente and
 * CriaInformacaoIRComplementarPrevidenciaComplementar along the way. The remaining methods each
 * read an ESocialControle or payslip and return one filled block, and the last two hand whole
 * lists to builder classes over the same services.
 */
using Drararel.VisualContab.Domain;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.Helper.DataAccess.Helper.Conexao;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Components;
using Drararel.VisualContab.Controllers.FolhaPagamento;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.eSocial.S1200;
using Drararel.VisualContab.DomainModel.eSocial.S1210;
using Drararel.Framework.Core.Extensions;
using Drararel.Framework.Core.Utils;
using Drararel.Framework.Utils;
using Drararel.VisualContab.Helper.Constants;
using Drararel.VisualContab.Services.Sped.eSocial.Builder;
using Drararel.VisualContab.DomainModel.eSocial.S1280;
using System;
using System.Collections.Generic;
using System.Linq;
using Drararel.VisualContab.DomainModel.eSocial.Builders;
using Drararel.VisualContab.Services.Geral.CERTISIGN;
using Drararel.VisualContab.Domain.Contabil;
using Drararel.VisualContab.DomainModel.Contabil;
using Microsoft.AspNetCore.Http;
using Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Topicos;
using Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Resquests;
using Drararel.VisualContab.Services.Sped.eSocial.Geradores;
using Drararel.VisualContab.Services.Sped.eSocial.Builder.S1299;
using Drararel.VisualContab.Framework.Util;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public partial class TransmissaoHelper
    {
        #region Métodos estáticos

        /// <summary>
        /// Produces one dependant deduction per income type and dependant CPF, each worth the
        /// dependant amount of the tax table in force for the control's period. It returns null
        /// rather than an empty list when the worker has no IRRF dependants, so the caller's
        /// dependant block stays unset in that case.
        /// </summary>
        public static List<InformacaoIRComplementarDeducaoDependente> ObterListaInformacaoIRComplementarDeducaoDependente(ESocialControle eSocialControle, ITrabalhador trabalhador, List<DemonstrativoEvento> eventos)
        {
            List<InformacaoIRComplementarDeducaoDependente> informacaoIRComplementarDeducaoDependenteList = new List<InformacaoIRComplementarDeducaoDependente>();
            IList<Dependente> dependenteList = folhaService.GetAllDependenteIrrfByTrabalhador(trabalhador.TrabalhadorIdBanco);
            if (dependenteList.Count <= 0)
                return null;
            foreach (DemonstrativoEvento evento in eventos)
            {
                // The table is read again for every event, always with the same period argument,
                // so every entry built in this call is given the amount from the same lookup.
                double tabelaIrVigente = folhaService.GetTabelaIRVigente(eSocialControle.Periodo).Dependente;
                foreach (Dependente dependente in dependenteList)
                {
                    InformacaoIRComplementarDeducaoDependente deducaoDependente = new InformacaoIRComplementarDeducaoDependente();
                    int tipoRendimento = 0;
                    // Any code other than 31, 32 or 33 leaves the income type at 0; the only
                    // caller in this file passes just events with those three codes.
                    switch (evento.Evento.IrrfESocial)
                    {
                        case 31:
                            tipoRendimento = 11;
                            break;
                        case 32:
                            tipoRendimento = 12;
                            break;
                        case 33:
                            tipoRendimento = 13;
                            break;
                    }
                    deducaoDependente.TipoRendimento = tipoRendimento;
                    deducaoDependente.CpfDependente = StringUtils.SomenteNumeros(dependente.CPF);
                    deducaoDependente.ValorDeducao = tabelaIrVigente;
                    informacaoIRComplementarDeducaoDependenteList.Add(deducaoDependente);
                }
            }
            // One entry is produced per event and dependant, so grouping by income type and CPF
            // keeps a single entry per dependant and income type, worth the table amount once.
            informacaoIRComplementarDeducaoDependenteList = informacaoIRComplementarDeducaoDependenteList.GroupBy(x => new
            {
                TipoRendimento = x.TipoRendimento,
                CpfDependente = x.CpfDependente
            }).Select(g => new InformacaoIRComplementarDeducaoDependente()
            {
                TipoRendimento = g.Key.TipoRendimento,
                CpfDependente = g.Key.CpfDependente,
                ValorDeducao = g.First().ValorDeducao
            }).ToList();
            // Example: two code-31 events and one code-32 event for a worker with two dependants
            // give six raw entries, and four after grouping, two per income type.
            return informacaoIRComplementarDeducaoDependenteList;
        }

        /// <summary>
        /// Always returns a one-element list. Its single revenue entry holds optional dependant,
        /// pension-plan and alimony sub-lists; each stays null when no event carries its codes, and
        /// the dependant list is also null when the worker has no dependants.
        /// </summary>
        public static List<InformacaoIRComplementarCodigoReceita> ObterListaInformacaoIRComplementarCodigoReceita(ESocialControle eSocialControle, ITrabalhador trabalhador, List<DemonstrativoEvento> eventos)
        {
            List<InformacaoIRComplementarCodigoReceita> codigoReceitaList = new List<InformacaoIRComplementarCodigoReceita>();
            InformacaoIRComplementarCodigoReceita complementarCodigoReceita = new InformacaoIRComplementarCodigoReceita();
            // Workers whose eSocial category is 721, 722 or 723 get one revenue code; every other
            // category gets the other.
            if (trabalhador.CategoriaESocialId.In(new int?[3] { 721, 722, 723 }))
                complementarCodigoReceita.CodigoReceita = "058806";
            else
                complementarCodigoReceita.CodigoReceita = "056107";
            // Only events with codes 31 to 33 are handed to the dependant builder, which depends
            // on that to map the income type.
            List<DemonstrativoEvento> eventosDeducaoDependente = eventos.Where(w => w.Evento.IrrfESocial.In(new int[3] { 31, 32, 33 })).ToList();
            if (eventosDeducaoDependente.Count() > 0)
                complementarCodigoReceita.InformacaoIRComplementarDeducaoDependente = ObterListaInformacaoIRComplementarDeducaoDependente(eSocialControle, trabalhador, eventosDeducaoDependente);
            // The check uses the union of both pension groups, so the list is created once and
            // shared even when only one of the two groups below has events.
            List<DemonstrativoEvento> eventosPrevidenciaComplementar = eventos.Where(w => w.Evento.IrrfESocial.In(new int[6] { 46, 47, 48, 61, 62, 66 })).ToList();
            if (eventosPrevidenciaComplementar.Count > 0)
            {
                complementarCodigoReceita.InformacaoIRComplementarPrevidenciaComplementar = new List<InformacaoIRComplementarPrevidenciaComplementar>();
                // The private-pension and FAPI groups are both filtered from the full event list
                // with disjoint codes, so an event never produces records in both.
                List<DemonstrativoEvento> eventosPrevidenciaPrivada = eventos.Where(w => w.Evento.IrrfESocial.In(new int[3] { 46, 47, 48 })).ToList();
                if (eventosPrevidenciaPrivada.Count > 0)
                {
                    foreach (DemonstrativoEvento demonstrativoEvento in eventosPrevidenciaPrivada)
                    {
                        // Details are reduced to the first per FapiId, so each entity yields one
                        // record per event, and the amount is then summed back over all of that
                        // entity's details. Example: details of 100 and 50 for one entity and 30
                        // for another give two records, of 150 and 30.
                        foreach (DemonstrativoDetalhamento detalhamento in demonstrativoEvento.DemonstrativosDetalhamentos.GroupBy(g => g.FapiId).Select(s => s.First()).ToList())
                        {
                            // Every detail of these events must carry a FapiId, because reading
                            // Value on a null id throws InvalidOperationException.
                            FAPI fapi = folhaService.GetFapiById(detalhamento.FapiId.Value);
                            double valorDeducao = 0.0;
                            // For codes 46 and 48 the deduction is the sum of the event's detail
                            // discounts that belong to the current entity.
                            if (demonstrativoEvento.Evento.IrrfESocial.In(new int[2] { 46, 48 }))
                                valorDeducao = demonstrativoEvento.DemonstrativosDetalhamentos.Where(w => w.FapiId == detalhamento.FapiId).Sum(s => s.Desconto);
                            double valorDeducaoDecimoTerceiro = 0.0;
                            // For code 47 the discounts of the current entity's details are summed.
                            if (demonstrativoEvento.Evento.IrrfESocial == 47)
                                valorDeducaoDecimoTerceiro = demonstrativoEvento.DemonstrativosDetalhamentos.Where(w => w.FapiId == detalhamento.FapiId).Sum(s => s.Desconto);
                            // Plan type 1 marks records from codes 46 to 48; the FAPI loop below
                            // uses the same amount logic with type 2.
                            InformacaoIRComplementarPrevidenciaComplementar previdenciaComplementar = TransmissaoHelper.CriaInformacaoIRComplementarPrevidenciaComplementar(1, StringUtils.SomenteNumeros(fapi.CNPJ), valorDeducao, valorDeducaoDecimoTerceiro);
                            complementarCodigoReceita.InformacaoIRComplementarPrevidenciaComplementar.Add(previdenciaComplementar);
                        }
                    }
                }
                // Mirrors the private-pension loop, differing only in the codes that choose each
                // amount and in the plan type passed.
                List<DemonstrativoEvento> eventosFapi = eventos.Where(w => w.Evento.IrrfESocial.In(new int[3] { 61, 62, 66 })).ToList();
                if (eventosFapi.Count > 0)
                {
                    foreach (DemonstrativoEvento demonstrativoEvento in eventosFapi)
                    {
                        foreach (DemonstrativoDetalhamento detalhamento in demonstrativoEvento.DemonstrativosDetalhamentos.GroupBy(g => g.FapiId).Select(s => s.First()).ToList())
                        {
                            FAPI fapi = folhaService.GetFapiById(detalhamento.FapiId.Value);
                            double valorDeducao = 0.0;
                            // Codes 61 and 66 give the deduction and code 62 the 13th-salary
                            // deduction, each summed over the current entity's details.
                            if (demonstrativoEvento.Evento.IrrfESocial.In(new int[2] { 61, 66 }))
                                valorDeducao = demonstrativoEvento.DemonstrativosDetalhamentos.Where(w => w.FapiId == detalhamento.FapiId).Sum(s => s.Desconto);
                            double valorDeducaoDecimoTerceiro = 0.0;
                            if (demonstrativoEvento.Evento.IrrfESocial == 62)
                                valorDeducaoDecimoTerceiro = demonstrativoEvento.DemonstrativosDetalhamentos.Where(w => w.FapiId == detalhamento.FapiId).Sum(s => s.Desconto);
                            // A code-62 record carries only the 13th-salary amount, since the
                            // creator skips the zero regular deduction.
                            InformacaoIRComplementarPrevidenciaComplementar previdenciaComplementar = TransmissaoHelper.CriaInformacaoIRComplementarPrevidenciaComplementar(2, StringUtils.SomenteNumeros(fapi.CNPJ), valorDeducao, valorDeducaoDecimoTerceiro);
                            complementarCodigoReceita.InformacaoIRComplementarPrevidenciaComplementar.Add(previdenciaComplementar);
                        }
                    }
                }
            }
            // Unlike the pension groups, alimony produces one record per detail, each with that
            // detail's own discount rather than a per-entity sum.
            List<DemonstrativoEvento> eventosPensaoAlimenticia = eventos.Where(w => w.Evento.IrrfESocial.In(new int[4] { 51, 52, 53, 54 })).ToList();
            if (eventosPensaoAlimenticia.Count > 0)
            {
                complementarCodigoReceita.InformacaoIRComplementarPensaoAlimenticia = new List<InformacaoIRComplementarPensaoAlimenticia>();
                foreach (DemonstrativoEvento evento in eventosPensaoAlimenticia.GroupBy(g => g.Evento.IrrfESocial).Select(s => s.First()).ToList())
                {
                    foreach (DemonstrativoDetalhamento detalhamento in evento.DemonstrativosDetalhamentos)
                    {
                        InformacaoIRComplementarPensaoAlimenticia pensaoAlimenticia = new InformacaoIRComplementarPensaoAlimenticia();
                        int tipoRendimento = 0;
                        // Codes 51, 52, 53 and 54 map to income types 11, 12, 13 and 14.
                        switch (evento.Evento.IrrfESocial)
                        {
                            case 51:
                                tipoRendimento = 11;
                                break;
                            case 52:
                                tipoRendimento = 12;
                                break;
                            case 53:
                                tipoRendimento = 13;
                                break;
                            case 54:
                                tipoRendimento = 14;
                                break;
                        }
                        pensaoAlimenticia.TipoRendimento = tipoRendimento;
                        // Each detail must carry a PensaoId, and the record's CPF comes from the
                        // Pensao it points to, not from the worker's IRRF dependants.
                        Pensao alimenticia = folhaService.GetPensaoAlimenticia(detalhamento.PensaoId.Value);
                        pensaoAlimenticia.CpfDependente = StringUtils.SomenteNumeros(alimenticia.Cpf);
                        pensaoAlimenticia.ValorDeducao = detalhamento.Desconto;
                        complementarCodigoReceita.InformacaoIRComplementarPensaoAlimenticia.Add(pensaoAlimenticia);
                    }
                }
            }
            codigoReceitaList.Add(complementarCodigoReceita);
            return codigoReceitaList;
        }

        /// <summary>
        /// Amounts of zero or below are not assigned, so those properties keep their defaults. A
        /// code-47 record built with 0 and 80, for example, has only its 13th-salary amount set.
        /// The plan type and CNPJ are stored as given.
        /// </summary>
        public static InformacaoIRComplementarPrevidenciaComplementar CriaInformacaoIRComplementarPrevidenciaComplementar(
      int tipoPrevidencia,
      string cnpjEntidade,
      double valorDeducao,
      double valorDeducaoDecimo)
        {
            InformacaoIRComplementarPrevidenciaComplementar previdenciaComplementar = new InformacaoIRComplementarPrevidenciaComplementar();
            previdenciaComplementar.TipoPrevidencia = tipoPrevidencia;
            previdenciaComplementar.CnpjEntidadePrevidenciaria = cnpjEntidade;
            if (valorDeducao > 0.0)
                previdenciaComplementar.ValorDeducao = valorDeducao;
            if (valorDeducaoDecimo > 0.0)
                previdenciaComplementar.ValorDeducaoDecimo = valorDeducaoDecimo;
            return previdenciaComplementar;
        }

        /// <summary>
        /// Fills the payment date, the payment type and the reference period of one payslip
        /// payment, taking the type from the payslip unless the dismissal rule below applies.
        /// </summary>
        public static InformacaoPagamento ObterInformacaoPagamento(
          Domain.FolhaPagamento.ITrabalhador trabalhador,
          DateTime dataPagamento,
          DateTime periodo,
          DemonstrativoFolha demonstrativoFolha,
          bool demitido)
        {
            InformacaoPagamento informacaoPagamento = new InformacaoPagamento();
            informacaoPagamento.DataPagamento = dataPagamento;
            bool demitidoNoPeriodo = false;
            // DataDemissao must have a value whenever demitido is true. Both dates are cut to the
            // first of their month, so a dismissal on the 20th matches any period date in that
            // same month.
            if (demitido)
            {
                DateTime mesDemissao = new DateTime(trabalhador.DataDemissao.Value.Year, trabalhador.DataDemissao.Value.Month, 1);
                demitidoNoPeriodo = new DateTime(periodo.Year, periodo.Month, 1) == mesDemissao;
            }
            // Type 2 is set only for a worker dismissed within the reference month, on a payslip
            // whose type code contains neither "13-2" nor "RET", and that is either not a normal
            // payroll or has a PeriodoFolhaId. Example: the same dismissed worker keeps the
            // payslip type's value on a normal payroll without a PeriodoFolhaId, but gets 2 on
            // such a payroll that has one.
            if (demitido & demitidoNoPeriodo && (!demonstrativoFolha.DemonstrativoTipo.Sigla.Contains("13-2") && !demonstrativoFolha.DemonstrativoTipo.Sigla.Contains("RET")) && (!(demonstrativoFolha.DemonstrativoTipoId == (int)DemonstrativoTipoEnum.FolhaNormal) || demonstrativoFolha.PeriodoFolhaId.HasValue))
                informacaoPagamento.TipoPagamento = 2;
            else
                informacaoPagamento.TipoPagamento = demonstrativoFolha.DemonstrativoTipo.TipoPagamento;
            // Payslips whose type code contains "13-2" report the period as a four-digit year; all
            // others use year and month.
            informacaoPagamento.PeriodoReferencia = demonstrativoFolha.DemonstrativoTipo.Sigla.Contains("13-2") ? periodo.ToString("yyyy") : periodo.ToString("yyyy-MM");
            return informacaoPagamento;
        }

        /// <summary>
        /// Chooses the INSS patronal record for the company and period and derives the substitution
        /// indicator and reduction percentage from its PercReducaoCpp.
        /// </summary>
        public static InformacaoSubstituicaoPatronal ObterInformacaoSubstituicaoPatronal(
          ESocialControle eSocialControle)
        {
            InssPatronal inssPatronal;
            // Tipo must have a value. The true flag is passed only for the 13th-salary control
            // type, and every other type reads the regular record.
            switch (eSocialControle.Tipo.Value)
            {
                case (int)EnumESocialMensagemRetornoTipo.Eventos_Periodicos_13_Salario:
                    inssPatronal = folhaService.GetInssPatronalById(eSocialControle.EmpresaId, eSocialControle.Periodo, true);
                    break;
                default:
                    inssPatronal = folhaService.GetInssPatronalById(eSocialControle.EmpresaId, eSocialControle.Periodo, false);
                    break;
            }
            InformacaoSubstituicaoPatronal informacaoSubstituicaoPatronal = new InformacaoSubstituicaoPatronal();
            // Indicator 1 results only when the reduction is exactly 100; any other value,
            // including 0, gives 2. Example: 60 gives indicator 2 and a percentage of 60 passed
            // through ToDecimal_2Casas.
            informacaoSubstituicaoPatronal.IndicativoSubstituicaoPatronal = inssPatronal.PercReducaoCpp == 100.0 ? 1 : 2;
            informacaoSubstituicaoPatronal.PercentualReducaoContribuicao = ConvertUtils.ToDecimal_2Casas(inssPatronal.PercReducaoCpp);
            return informacaoSubstituicaoPatronal;
        }

        /// <summary>
        /// Reads the same record as ObterInformacaoSubstituicaoPatronal, with the same 13th-salary
        /// rule, and returns its monthly and annual factors.
        /// </summary>
        public static InformacaoAtividadeConcomitante ObterInformacaoAtividadeConcomitante(
          ESocialControle eSocialControle)
        {
            InssPatronal inssPatronal;
            if (eSocialControle.Tipo.Value == (int)EnumESocialMensagemRetornoTipo.Eventos_Periodicos_13_Salario)
                inssPatronal = folhaService.GetInssPatronalById(eSocialControle.EmpresaId, eSocialControle.Periodo, true);
            else
                inssPatronal = folhaService.GetInssPatronalById(eSocialControle.EmpresaId, eSocialControle.Periodo, false);
            return new InformacaoAtividadeConcomitante()
            {
                FatorMes = ConvertUtils.ToDecimal_2Casas(ConvertUtils.ToDouble(inssPatronal.FatorMensal, 0.0)),
                Fator13 = ConvertUtils.ToDecimal_2Casas(ConvertUtils.ToDouble(inssPatronal.FatorAnual, 0.0))
            };
        }

        #endregion

        #region Métodos privados

        /// <summary>
        /// Hands the whole payment list to InformacaoPagamentoBuilder, created anew on each call
        /// over the shared folhaService and controleService.
        /// </summary>
        private static List<InformacaoPagamento> ObterListaInformacaoPagamento(
          ESocialControle eSocialControle,
          Domain.FolhaPagamento.ITrabalhador trabalhador)
        {
            return new InformacaoPagamentoBuilder(folhaService, controleService).Builder(eSocialControle, trabalhador);
        }
        
        /// <summary>
        /// Hands the owed-amount list to DemonstrativoPagamentoBuilder, which, unlike the payment
        /// builder, also receives spedService; a new builder is created on each call.
        /// </summary>
        public static List<DemonstrativoValorTrabalhador> ObterDemonstrativoValorDevido(
          ESocialControle eSocialControle,
          Domain.FolhaPagamento.ITrabalhador trabalhador)
        {
            return new DemonstrativoPagamentoBuilder(folhaService, controleService, spedService).Builder(eSocialControle, trabalhador);
        }

        #endregion
    }
}

/*
 * Builds pieces of eSocial payroll events: remuneration items for a service-taker allocation, the
 * S-1299 closing flags, and the S-1210 beneficiary block with its complementary income-tax data.
 * ObterIdentificacaoBeneficiario fills the CPF and payment list. For periods from its cutoff
 * onward, it also calls ObterListaInformacaoIRComplementar. That method gathers the calculations
 * of every worker record sharing the CPF and splits them by IR code. The health-plan list then
 * goes to ObterListaInformacaoIRComplementarPlanoSaude. All lookups go through the static
 * folhaService, spedService and geralService members shared by the partial class.
 */
using Drararel.Framework.Core.Extender;
using Drararel.Framework.Core.Extensions;
using Drararel.Framework.Core.Utils;
using Drararel.Framework.Exceptions;
using Drararel.Framework.ServiceProviders;
using Drararel.Framework.Utils;
using Drararel.VisualContab.Core;
using Drararel.VisualContab.DataAccess;
using Drararel.VisualContab.DataAccess.FolhaPagamento;
using Drararel.VisualContab.DataAccess.Sped.eSocial.Controle;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Trabalhador = Drararel.VisualContab.Domain.FolhaPagamento.Trabalhador;
using Drararel.VisualContab.Domain.Sped.eSocial;
using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.eSocial.Emprega;
using Drararel.VisualContab.DomainModel.eSocial.TransmissaoAPI;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Sped.eSocial.Transmissao.EnvioEventoContab;
using Drararel.VisualContab.Services.Transmissao.Eventos.FolhaPagamento2400;
using Drararel.VisualContab.Services.Transmissao.EventosPeriodicos.EnvioEventoContab;
using System.Data;
using S1000 = Drararel.VisualContab.DomainModel.eSocial.S1000;
using S1005 = Drararel.VisualContab.DomainModel.eSocial.S1005;
using S1010 = Drararel.VisualContab.DomainModel.eSocial.S1010;
using S1020 = Drararel.VisualContab.DomainModel.eSocial.S1020;
using S1030 = Drararel.VisualContab.DomainModel.eSocial.S1030;
using S1035 = Drararel.VisualContab.DomainModel.eSocial.S1035;
using S1050 = Drararel.VisualContab.DomainModel.eSocial.S1050;
using S1060 = Drararel.VisualContab.DomainModel.eSocial.S1060;
using S1070 = Drararel.VisualContab.DomainModel.eSocial.S1070;
using S1210 = Drararel.VisualContab.DomainModel.eSocial.S1210;
using S1299 = Drararel.VisualContab.DomainModel.eSocial.S1299;
using EventoPeriodico = Drararel.VisualContab.DomainModel.eSocial.S1200.EventoPeriodico;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public partial class TransmissaoHelper
    {
        /// <summary>
        /// Turns each allocation row into one or more remuneration items. The result is empty when
        /// alocacao is empty or no row has a matching calculation in eventos. periodo is used only
        /// to decide the IR indicator.
        /// </summary>
        private static List<ItensRemuneracao> ObterItensRemuneracaoTomador(IList<DemonstrativoTomador> alocacao, DateTime periodo, IList<DemonstrativoEvento> eventos)
        {
            var itensRemuneracoes = new List<ItensRemuneracao>();

            foreach (var evento in alocacao)
            {
                // An allocated item with no calculation left in eventos (13th-salary, complementary...) is skipped.
                var calculo = eventos.Where(w => w.DemonstrativoEventoId == evento.DemonstrativoEventoId).FirstOrDefault();
                if (calculo == null) continue;
                var itemRemuneracao = new ItensRemuneracao();
                itemRemuneracao.IdentificacaoTabelaRubrica = evento.DemonstrativoEvento.EventoId.ToString();
                itemRemuneracao.CodigoRubrica = evento.DemonstrativoEvento.Evento.CodigoRubrica;
                // The factor takes the rubric's percentage when it has one, otherwise the row's
                // reference; e.g. a null percentage with Referencia 8 gives 8.00.
                itemRemuneracao.FatorRubrica = ConvertUtils.ToDecimal_2Casas(evento.DemonstrativoEvento.Evento.Porcentagem.HasValue ? evento.DemonstrativoEvento.Evento.Porcentagem : evento.Referencia);
                // A missing reference becomes a quantity of 0.
                itemRemuneracao.QuantidadeRubrica = ConvertUtils.ToDecimal_2Casas(evento.Referencia.HasValue ? evento.Referencia : 0);

                double valorRubrica;

                // The value is chosen in order: earning, then discount, then informative value,
                // then 0. E.g. Provento 0 and Desconto 150 give 150.
                if (evento.Provento > 0)
                    valorRubrica = evento.Provento;
                else if (evento.Desconto > 0)
                    valorRubrica = evento.Desconto;
                else
                    valorRubrica = (double)(evento.ValorInformativo.HasValue ? evento.ValorInformativo : 0);


                // The unit value is the chosen value divided by the reference and passed as a
                // string; e.g. 150 over a reference of 3 gives "50".
                itemRemuneracao.ValorUnitario = ConvertUtils.ToDecimal_2Casas((valorRubrica / evento.Referencia).ToString());
                itemRemuneracao.ValorRubrica = ConvertUtils.ToDecimal_2Casas(valorRubrica);

                // From this period cutoff onward the IR indicator is set to 0; earlier periods
                // leave it at the item's default.
                if (periodo >= new DateTime(2021, 07, 01))
                {
                    itemRemuneracao.IndicativoApuracaoIR = 0;
                }
                // For this rubric with detail rows, the base item is not added; one item per
                // detail row replaces it. E.g. details with discounts 100 and 50 and Referencia 1
                // yield two items valued 100 and 50. Every other calculation adds the single base
                // item.
                if (calculo.Evento.RubricaId == 9253 && calculo.DemonstrativosDetalhamentos.Count() > 0)
                {
                    foreach (var detalhamento in calculo.DemonstrativosDetalhamentos)
                    {
                        // Each detail row copies the rubric identity, factor, quantity and IR
                        // indicator from the base item, and gets the detail's own discount; a
                        // loan row also gets its loan information.
                        var itemRemuneracaoDetalhe = new ItensRemuneracao();
                        itemRemuneracaoDetalhe.IdentificacaoTabelaRubrica = itemRemuneracao.IdentificacaoTabelaRubrica; ;
                        itemRemuneracaoDetalhe.CodigoRubrica = itemRemuneracao.CodigoRubrica;
                        itemRemuneracaoDetalhe.FatorRubrica = itemRemuneracao.FatorRubrica;
                        itemRemuneracaoDetalhe.QuantidadeRubrica = itemRemuneracao.QuantidadeRubrica;
                        valorRubrica = detalhamento.Desconto;
                        itemRemuneracaoDetalhe.ValorUnitario = ConvertUtils.ToDecimal_2Casas((valorRubrica / evento.Referencia).ToString());
                        itemRemuneracaoDetalhe.ValorRubrica = ConvertUtils.ToDecimal_2Casas(valorRubrica);
                        itemRemuneracaoDetalhe.IndicativoApuracaoIR = itemRemuneracao.IndicativoApuracaoIR;
                        // Each detail row with a loan id costs one loan lookup through
                        // folhaService.
                        if (detalhamento.EmprestimoId != null)
                        {
                            var emprestimo = folhaService.GetEmprestimoById(detalhamento.EmprestimoId.Value);
                            itemRemuneracaoDetalhe.DescontoFolha = ObterInformacaoEmprestimo(emprestimo);
                        }
                        itensRemuneracoes.Add(itemRemuneracaoDetalhe);
                    }
                }
                else
                {
                    itensRemuneracoes.Add(itemRemuneracao);
                }

            }
            return itensRemuneracoes;
        }

        /// <summary>
        /// Builds the S-1299 closing flags. Each flag records whether spedService finds events of
        /// one file type for the control's base CNPJ, rendered through ToStringSN.
        /// </summary>
        public static S1299.InformacaoFechamento ObterInformacaoFechamento(ESocialControle eSocialControle, int classificacaoTributaria)
        {
            var possuiEventoRemuneracao = spedService.GetAllESocialFiltrosCnpjBase(eSocialControle, (int)EnumTipoArquivo.S_1200_Remuneracao);
            // For 13th-salary controls only S-1200 events set the remuneration flag. For other
            // controls, S-2299 and then S-3000 events are tried in turn while the flag is still
            // false.
            if (!possuiEventoRemuneracao)
            {
                if (eSocialControle.Tipo != (int)EnumESocialMensagemRetornoTipo.Eventos_Periodicos_13_Salario)
                {
                    possuiEventoRemuneracao = spedService.GetAllESocialFiltrosCnpjBase(eSocialControle, (int)EnumTipoArquivo.S_2299_Desligamento);
                }
            }
            if (!possuiEventoRemuneracao)
            {
                if (eSocialControle.Tipo != (int)EnumESocialMensagemRetornoTipo.Eventos_Periodicos_13_Salario)
                {
                    possuiEventoRemuneracao = spedService.GetAllESocialFiltrosCnpjBase(eSocialControle, (int)EnumTipoArquivo.S_3000_ExclusaoEventos);
                }
            }
            // The contracting flag is never looked up and stays false.
            var possuiEventoContratacaoAvulso = false;
            var possuiEventoComercializacaoProducao = spedService.GetAllESocialFiltrosCnpjBase(eSocialControle, (int)EnumTipoArquivo.S_1260_ComercializacaoPrURuralPJ);
            var possuiEventoInformacaoComplementar = spedService.GetAllESocialFiltrosCnpjBase(eSocialControle, (int)EnumTipoArquivo.S_1298_ReabAberturaEventoPeriodico);
            var possuiEventoPagamento = spedService.GetAllESocialFiltrosCnpjBase(eSocialControle, (int)EnumTipoArquivo.S_1210_Pagtos);

            // A 13th-salary control clears the payment flag even when S-1210 events exist.
            if (possuiEventoPagamento)
            {
                if (eSocialControle.Tipo == (int)EnumESocialMensagemRetornoTipo.Eventos_Periodicos_13_Salario)
                {
                    possuiEventoPagamento = false;
                }
            }

            var modelo = new S1299.InformacaoFechamento
            {
                PossuiEventoRemuneracao = possuiEventoRemuneracao.ToStringSN(),
                PossuiEventoPagamento = possuiEventoPagamento.ToStringSN(),
                PossuiEventoComercializacaoProducao = possuiEventoComercializacaoProducao.ToStringSN(),
                PossuiEventoInformacaoComplementar = possuiEventoInformacaoComplementar.ToStringSN(),
                PossuiEventoContratacaoAvulso = possuiEventoContratacaoAvulso.ToStringSN(),
            };

            // From this cutoff, tax classifications 4 and 22 get DCTFWeb set to "S" without
            // reading the closing record; other classifications read it. Before the cutoff the
            // field is never set.
            if (classificacaoTributaria.In(4, 22) && eSocialControle.Periodo >= new DateTime(2021, 10, 01))
            {
                modelo.TransmissaoDCTFWeb = "S";
            }
            else if (eSocialControle.Periodo >= new DateTime(2021, 10, 01))
            {
                Fechamento fechamento;
                // A 13th-salary control looks up the closing on day 2 of the period's month and
                // year, while other controls use the period date as it is.
                if (eSocialControle.Tipo == (int)EnumESocialMensagemRetornoTipo.Eventos_Periodicos_13_Salario)
                {
                    fechamento = geralService.GetFechamentoByEmpresaPeriodo(eSocialControle.EmpresaId, new DateTime(eSocialControle.Periodo.Year, eSocialControle.Periodo.Month, 2));
                }
                else
                {
                    fechamento = geralService.GetFechamentoByEmpresaPeriodo(eSocialControle.EmpresaId, eSocialControle.Periodo);
                }

                // A null TransmitirDCTFWeb counts as false. Only a true value sets the field, so a
                // false one leaves it unset rather than "N".
                var transmitirDCTFWeb = ConvertUtils.ToBoolean(fechamento.TransmitirDCTFWeb.GetValueOrDefault(), false);

                if (transmitirDCTFWeb)
                {
                    modelo.TransmissaoDCTFWeb = transmitirDCTFWeb.ToStringSN();
                }
            }

            return modelo;
        }

        /// <summary>
        /// Builds the S-1210 beneficiary block. The CPF is kept as digits only, and the payment
        /// list comes from ObterListaInformacaoPagamento.
        /// </summary>
        public static S1210.IdentificacaoBeneficiarioPagamento ObterIdentificacaoBeneficiario(ESocialControle eSocialControle, ITrabalhador trabalhador)
        {
            folhaService.GetTabelaIRVigente(eSocialControle.Periodo);

            var modelo = new S1210.IdentificacaoBeneficiarioPagamento()
            {
                CpfBeneficiario = trabalhador.CPF.SomenteNumeros(),
                InformacaoPagamento = ObterListaInformacaoPagamento(eSocialControle, trabalhador)
            };

            // From this cutoff onward the complementary IR block is attached only when the lookup
            // returns a model, since it returns null when nothing qualifies.
            if (eSocialControle.Periodo >= new DateTime(2025, 01, 01))
            {
                var InformacaoIRComplementar = ObterListaInformacaoIRComplementar(eSocialControle, trabalhador);
                if (InformacaoIRComplementar != null)
                {
                    modelo.InformacaoImpostoRendaComplementar = InformacaoIRComplementar;
                }
            }
            return modelo;
        }
        /// <summary>
        /// Gathers the calculations of every worker record matching the CPF, across all the
        /// company's statements found for the period's payment date. These are split into
        /// health-plan and other-deduction lists. The method returns null when no calculation
        /// exists or when both lists are empty.
        /// </summary>
        public static S1210.InformacaoIRComplementar ObterListaInformacaoIRComplementar(ESocialControle eSocialControle, ITrabalhador trabalhadorCpfBase)
        {
            var demonstrativos = folhaService.GetDemonstrativoFolhaByDataPagto(eSocialControle.EmpresaId, eSocialControle.Periodo);
            var cpfTrabalhador = trabalhadorCpfBase.CPF;

            var calculos = new List<DemonstrativoEvento>();
            foreach (var demonstrativo in demonstrativos)
            {
                List<Trabalhador> trabalhadores;
                // Statements whose type abbreviation is "RET" look up workers with the third
                // argument false; every other type passes true.
                if (demonstrativo.DemonstrativoTipo.Sigla.Equals("RET"))
                {
                    trabalhadores = folhaService.GetTrabalhadorByCpf(eSocialControle.EmpresaId, cpfTrabalhador, false, eSocialControle.Periodo);
                }
                else
                {
                    trabalhadores = folhaService.GetTrabalhadorByCpf(eSocialControle.EmpresaId, cpfTrabalhador, true, eSocialControle.Periodo);
                }

                // One CPF can match several worker records, and each record's calculations are
                // added to the same list.
                foreach (var trabalhador in trabalhadores)
                {
                    calculos.AddRange(folhaService.GetEventosDemonstrativo(demonstrativo, trabalhador, true));
                }
            }
            if (calculos.Count > 0)
            {
                // The health-plan list takes IR codes 67 and 9067 plus rubric 9219, while other
                // deductions take the listed IR codes. The two filters are independent, so one
                // calculation can land in both.
                var listaEventosPlanoSaude = calculos.Where(w => w.Evento.IrrfESocial.In(67, 9067) || w.Evento.RubricaId == 9219).ToList();
                var listaEventosOutrasDeducoes = calculos.Where(w => w.Evento.IrrfESocial.In(31, 32, 33, 46, 47, 48, 51, 52, 53, 54, 61, 62, 66)).ToList();
                var modelo = new S1210.InformacaoIRComplementar();
                if (listaEventosOutrasDeducoes.Count() > 0 || listaEventosPlanoSaude.Count() > 0)
                {
                    if (listaEventosOutrasDeducoes.Count() > 0)
                    {
                        // Only the non-empty sections are filled; the other property keeps the
                        // model's default.
                        modelo.InformacaoIRComplementarCodigoReceita = ObterListaInformacaoIRComplementarCodigoReceita(eSocialControle, trabalhadorCpfBase, listaEventosOutrasDeducoes);
                    }
                    if (listaEventosPlanoSaude.Count() > 0)
                    {
                        modelo.InformacaoIRComplementarPlanoSaude = ObterListaInformacaoIRComplementarPlanoSaude(eSocialControle, trabalhadorCpfBase, listaEventosPlanoSaude);
                    }
                    return modelo;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }

        }
        /// <summary>
        /// Returns one entry per distinct PlanoSaudeId across the detail rows of the given events.
        /// Grouping by plan id and taking the first row only supplies the id. The operator's CNPJ
        /// and ANS registration come from one plan lookup each, kept as digits only.
        /// </summary>
        public static List<S1210.InformacaoIRComplementarPlanoSaude> ObterListaInformacaoIRComplementarPlanoSaude(ESocialControle eSocialControle, ITrabalhador trabalhador, List<DemonstrativoEvento> eventos)
        {
            var listaInformacaoIRComplementarPlanoSaude = new List<S1210.InformacaoIRComplementarPlanoSaude>();
            // The detail sequence is lazy, so each of the per-plan Where and Count calls below
            // enumerates it again.
            var detalhamentoList = eventos.SelectMany(s => s.DemonstrativosDetalhamentos);

            foreach (var item in detalhamentoList.GroupBy(g => g.PlanoSaudeId).Select(s => { return s.First(); }))
            {
                var planoSaude = folhaService.GetPlanoSaudeById(item.PlanoSaudeId.Value);
                var modeloInner = new S1210.InformacaoIRComplementarPlanoSaude();
                modeloInner.CnpjOperadora = planoSaude.CNPJ.SomenteNumeros();
                modeloInner.regANS = planoSaude.RegistroANS.SomenteNumeros();
                // The holder's deduction sums the discounts of that plan's rows that have no
                // dependent; e.g. rows of 120 and 30 give 150.
                Double valorDescontoTitular = detalhamentoList.Where(w => w.PlanoSaudeId == item.PlanoSaudeId && w.DependenteId == null).Sum(s => s.Desconto);
                modeloInner.ValorDeducaoTitular = valorDescontoTitular;

                // Dependent rows trigger one dependent lookup per row. They are then merged by CPF
                // with their discounts summed; e.g. two rows of 40 and 60 for the same CPF become
                // one entry of 100.
                var dependenteList = detalhamentoList.Where(w => w.PlanoSaudeId == item.PlanoSaudeId && w.DependenteId != null);
                if (dependenteList.Count() > 0)
                {
                    // The dependent list is created only when the plan has dependent rows;
                    // otherwise the property keeps the model's default.
                    modeloInner.InformacaoIRComplementarPlanoSaudeDependente = new List<S1210.InformacaoIRComplementarPlanoSaudeDependente>();
                    var listaDependentes = new List<S1210.InformacaoIRComplementarPlanoSaudeDependente>();
                    foreach (var inner in dependenteList)
                    {
                        var dependente = folhaService.GetDependenteById(inner.DependenteId.Value);
                        var modeloDependente = new S1210.InformacaoIRComplementarPlanoSaudeDependente();
                        modeloDependente.CpfDependente = dependente.CPF.SomenteNumeros();
                        modeloDependente.ValorDeducaoDependente = inner.Desconto;
                        listaDependentes.Add(modeloDependente);
                    }
                    listaDependentes = listaDependentes.GroupBy(x => new { x.CpfDependente }).Select(g => new S1210.InformacaoIRComplementarPlanoSaudeDependente()
                    {
                        CpfDependente = g.Key.CpfDependente,
                        ValorDeducaoDependente = g.Sum(x => x.ValorDeducaoDependente)
                    }).ToList();

                    modeloInner.InformacaoIRComplementarPlanoSaudeDependente.AddRange(listaDependentes);
                }

                listaInformacaoIRComplementarPlanoSaude.Add(modeloInner);

            }
            return listaInformacaoIRComplementarPlanoSaude;
        }
    }
}

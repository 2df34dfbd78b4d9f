/*
 * Turns payroll, allocation, leave, reinstatement and company records into the header and body
 * blocks of eSocial events, and picks the certificate and event id used to send them. Termination
 * rubric lists are built row by row from payroll or allocation amounts, and one rubric is expanded
 * into per-loan entries loaded through folhaService. Event ids come from the control record when
 * one is stored; otherwise one is generated from the registrant's number, the clock and a shared
 * static counter, then saved through spedService. The identification helpers share one environment
 * mapping (TipoAmbiente 1 becomes 2, any other value 1) and differ only in which optional
 * indicators they fill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Drararel.Framework.Core.Extender;
using Drararel.Framework.Core.Extensions;
using Drararel.Framework.Core.Utils;
using Drararel.Framework.Utils;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.eSocial.S2230;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.Services.Geral;
using Certificado = Drararel.VisualContab.DomainModel.Geral.Certificado;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public partial class TransmissaoHelper
    {
        /// <summary>
        /// Builds the termination rubric details from payroll rows, in input order. Each row yields
        /// one entry, several entries or none.
        /// </summary>
        public static List<Drararel.VisualContab.DomainModel.eSocial.DetalhamentoVerbasRescisorias> ObterDetalhamentoVerbasRescisorias(IList<DemonstrativoEvento> folha, DateTime periodo)
        {
            var detalhamentoVerbasRescisoriasLista = new List<Drararel.VisualContab.DomainModel.eSocial.DetalhamentoVerbasRescisorias>();
            //Cria detalhamento de verbas rescisórias
            foreach (var demonstrativoEvento in folha)
            {
                // Takes the earning if it is positive, else the deduction if it is positive, else
                // the informative value or 0. For example, Provento 0 and Desconto 150 give 150.
                var valor = demonstrativoEvento.Provento > 0 ? demonstrativoEvento.Provento :
                    demonstrativoEvento.Desconto > 0 ? demonstrativoEvento.Desconto :
                    demonstrativoEvento.ValorInformativo.GetValueOrDefault();

                // A row whose chosen amount is 0 produces no entry at all, and this includes rows
                // of the loan rubric below.
                if (valor != 0)
                {
                    var detalhamentoVerba = new Drararel.VisualContab.DomainModel.eSocial.DetalhamentoVerbasRescisorias();

                    detalhamentoVerba.CodigoRubrica = demonstrativoEvento.Evento.CodigoRubrica;
                    detalhamentoVerba.IdentificadorTabelaRubrica = demonstrativoEvento.EventoId.ToString();
                    // A missing reference counts as quantity 1, and the same default of 1 is the
                    // divisor for the unit value below.
                    detalhamentoVerba.QuantidadeRubrica = demonstrativoEvento.Referencia.GetValueOrDefault(1).ToDecimal_2Casas();
                    detalhamentoVerba.FatorRubrica = demonstrativoEvento.Evento.Porcentagem.ToDouble(1).ToDecimal_2Casas();
                    detalhamentoVerba.ValorRubrica = valor.ToDecimal_2Casas();
                    // The unit value is the amount divided by the reference, passed through a
                    // string and then rounded to two places. For example, 300 with reference 2
                    // gives 150, and 300 with no reference gives 300.
                    detalhamentoVerba.ValorUnitario = (valor / demonstrativoEvento.Referencia.GetValueOrDefault(1)).ToString().ToDecimal_2Casas();

                    // Before the cutoff period the IR indicator is not set here, so it keeps
                    // whatever the new object holds.
                    if (periodo >= new DateTime(2021, 7, 1))
                    {
                        detalhamentoVerba.IndicativoApuracaoIR = 0;
                    }

                    // For this rubric, each detail row that carries a loan yields its own entry
                    // with that loan's deduction and its contract data. A detail row without a
                    // loan yields its own entry with its deduction and no loan data.
                    if (demonstrativoEvento.Evento.RubricaId == 9253 && demonstrativoEvento.DemonstrativosDetalhamentos.Count() > 0)
                    {
                        // In this branch the base entry is not added. It only supplies the rubric
                        // code, id, factor and quantity that are copied into each detail entry.
                        foreach (var demonstrativoDetalhamento in demonstrativoEvento.DemonstrativosDetalhamentos)
                        {
                            var detalhamentoVerbasDetalhe = new Drararel.VisualContab.DomainModel.eSocial.DetalhamentoVerbasRescisorias();
                            detalhamentoVerbasDetalhe.IdentificadorTabelaRubrica = detalhamentoVerba.IdentificadorTabelaRubrica;
                            detalhamentoVerbasDetalhe.CodigoRubrica = detalhamentoVerba.CodigoRubrica;
                            detalhamentoVerbasDetalhe.FatorRubrica = detalhamentoVerba.FatorRubrica;
                            detalhamentoVerbasDetalhe.QuantidadeRubrica = detalhamentoVerba.QuantidadeRubrica;
                            // Reuses valor, so each detail entry carries its own deduction rather
                            // than the row's amount. Detail deductions of 0 are still added.
                            valor = demonstrativoDetalhamento.Desconto;
                            // Divides by the row's raw reference, without the default of 1 that
                            // the base entry uses.
                            detalhamentoVerbasDetalhe.ValorUnitario = ((valor) / demonstrativoEvento.Referencia).ToString().ToDecimal_2Casas();
                            detalhamentoVerbasDetalhe.ValorRubrica = valor.ToDecimal_2Casas();
                            // Copying the indicator makes the detail entries follow the same
                            // period cutoff as the base entry.
                            detalhamentoVerbasDetalhe.IndicativoApuracaoIR = detalhamentoVerba.IndicativoApuracaoIR;
                            // The loan is loaded by id through folhaService, and only its bank and
                            // contract number are kept.
                            if (demonstrativoDetalhamento.EmprestimoId != null)
                                detalhamentoVerbasDetalhe.DescontoFolha = ObterInformacaoEmprestimo(folhaService.GetEmprestimoById((int)demonstrativoDetalhamento.EmprestimoId));

                            detalhamentoVerbasRescisoriasLista.Add(detalhamentoVerbasDetalhe);

                        }
                    }
                    else
                    {
                        detalhamentoVerbasRescisoriasLista.Add(detalhamentoVerba);
                    }
                }
            }

            return detalhamentoVerbasRescisoriasLista;
        }

        /// <summary>
        /// Maps a loan to the payroll-deduction block with the discount type fixed at 1. The bank
        /// id is zero-padded to three digits, so bank 1 becomes "001".
        /// </summary>
        public static Drararel.VisualContab.DomainModel.eSocial.DescontoFolha ObterInformacaoEmprestimo(Drararel.VisualContab.DomainModel.FolhaPagamento.Emprestimo emprestimo)
        {
            var descontoFolha = new Drararel.VisualContab.DomainModel.eSocial.DescontoFolha();
            descontoFolha.TipoDesconto = 1;
            descontoFolha.CodigoInstituicaoFinanceira = emprestimo.BancoId.ToString("000");
            descontoFolha.NumeroContrato = emprestimo.ContratoNumero;
            return descontoFolha;
        }

        /// <summary>
        /// Same rules as the payroll version, but it reads the rubric data through the allocation's
        /// payroll event. Unlike that version, it does not skip zero amounts.
        /// </summary>
        public static List<Drararel.VisualContab.DomainModel.eSocial.DetalhamentoVerbasRescisorias> ObterDetalhamentoVerbasRescisoriasTomador(IList<DemonstrativoTomador> alocacao, DateTime periodo)
        {
            var detalhamentoVerbasRescisoriasLista = new List<Drararel.VisualContab.DomainModel.eSocial.DetalhamentoVerbasRescisorias>();
            foreach (var demonstrativoAlocacao in alocacao)
            {
                var valor = demonstrativoAlocacao.Provento > 0 ? demonstrativoAlocacao.Provento :
                    demonstrativoAlocacao.Desconto > 0 ? demonstrativoAlocacao.Desconto :
                    demonstrativoAlocacao.ValorInformativo.GetValueOrDefault();
                var detalhamentoVerba = new Drararel.VisualContab.DomainModel.eSocial.DetalhamentoVerbasRescisorias();

                // The rubric code, id and factor come from the allocation's payroll event. The
                // amounts and the reference come from the allocation row itself.
                detalhamentoVerba.CodigoRubrica = demonstrativoAlocacao.DemonstrativoEvento.Evento.CodigoRubrica;
                detalhamentoVerba.IdentificadorTabelaRubrica = demonstrativoAlocacao.DemonstrativoEvento.EventoId.ToString();
                detalhamentoVerba.QuantidadeRubrica = demonstrativoAlocacao.Referencia.GetValueOrDefault(1).ToDecimal_2Casas();
                detalhamentoVerba.FatorRubrica = demonstrativoAlocacao.DemonstrativoEvento.Evento.Porcentagem.ToDouble(1).ToDecimal_2Casas();
                detalhamentoVerba.ValorRubrica = valor.ToDecimal_2Casas();
                detalhamentoVerba.ValorUnitario = (valor / demonstrativoAlocacao.Referencia.GetValueOrDefault(1)).ToString().ToDecimal_2Casas();

                if (periodo >= new DateTime(2021, 7, 1))
                {
                    detalhamentoVerba.IndicativoApuracaoIR = 0;
                }

                // The loan-rubric test and the detail rows are read from the payroll event. Each
                // allocation of that event therefore emits the event's full set of loan entries,
                // using the event's deductions.
                if (demonstrativoAlocacao.DemonstrativoEvento.Evento.RubricaId == 9253 && demonstrativoAlocacao.DemonstrativoEvento.DemonstrativosDetalhamentos.Count() > 0)
                {
                    foreach (var demonstrativoDetalhamento in demonstrativoAlocacao.DemonstrativoEvento.DemonstrativosDetalhamentos)
                    {
                        var detalhamentoVerbasDetalhe = new Drararel.VisualContab.DomainModel.eSocial.DetalhamentoVerbasRescisorias();
                        detalhamentoVerbasDetalhe.IdentificadorTabelaRubrica = detalhamentoVerba.IdentificadorTabelaRubrica;
                        detalhamentoVerbasDetalhe.CodigoRubrica = detalhamentoVerba.CodigoRubrica;
                        detalhamentoVerbasDetalhe.FatorRubrica = detalhamentoVerba.FatorRubrica;
                        detalhamentoVerbasDetalhe.QuantidadeRubrica = detalhamentoVerba.QuantidadeRubrica;
                        valor = demonstrativoDetalhamento.Desconto;
                        // Here the divisor is the allocation row's raw reference, not the payroll
                        // event's.
                        detalhamentoVerbasDetalhe.ValorUnitario = ((valor) / demonstrativoAlocacao.Referencia).ToString().ToDecimal_2Casas();
                        detalhamentoVerbasDetalhe.ValorRubrica = valor.ToDecimal_2Casas();
                        detalhamentoVerbasDetalhe.IndicativoApuracaoIR = detalhamentoVerba.IndicativoApuracaoIR;
                        if (demonstrativoDetalhamento.EmprestimoId != null)
                            detalhamentoVerbasDetalhe.DescontoFolha = ObterInformacaoEmprestimo(folhaService.GetEmprestimoById((int)demonstrativoDetalhamento.EmprestimoId));

                        detalhamentoVerbasRescisoriasLista.Add(detalhamentoVerbasDetalhe);

                    }
                }
                else
                {
                    detalhamentoVerbasRescisoriasLista.Add(detalhamentoVerba);
                }
            }

            return detalhamentoVerbasRescisoriasLista;
        }

        /// <summary>
        /// Copies the reinstatement data across field by field. A blank process number or amnesty
        /// law becomes null rather than an empty string.
        /// </summary>
        public static InformacaoReintegracao ObterInformacaoReintegracao(Reintegracao reintegracao)
        {
            var informacaoReintegracao = new InformacaoReintegracao();

            informacaoReintegracao.TipoReintegracao = reintegracao.TipoReintegracao;
            informacaoReintegracao.ProcessoJudicial = string.IsNullOrEmpty(reintegracao.ProcessoJudicial) ? null : reintegracao.ProcessoJudicial;
            informacaoReintegracao.LeiAnistia = string.IsNullOrEmpty(reintegracao.LeiAnistia) ? null : reintegracao.LeiAnistia;
            informacaoReintegracao.DataEfetivoRetorno = reintegracao.DataReintegracao;
            informacaoReintegracao.DataEfeitoFinanceiro = reintegracao.DataEfeitoFinanceiro;

            return informacaoReintegracao;
        }

        /// <summary>
        /// Picks the certificate used for sending. When a head office is set, it alone decides, and
        /// the company's own flag and certificate are ignored. A flag value of 1 on the deciding
        /// record switches to the office certificate from geralService. A null flag counts as 0,
        /// which keeps that record's own certificate.
        /// </summary>
        public static Certificado ObterCertificado(Empresa empresa)
        {
            if (empresa.Matriz != null)
            {
                if (empresa.Matriz.EnvioESocialProcuracao.GetValueOrDefault() == 1)
                {
                    // The office record is fetched from geralService on each call, and only its
                    // number, password, type and mode are copied.
                    var escritorio = geralService.GetEscritorio();
                    return new Certificado
                    {
                        NumeroCertificado = escritorio.NumeroCertificado,
                        SenhaCertificado = escritorio.SenhaCertificado,
                        TipoCertificado = escritorio.TipoCertificado.ToInt32(),
                        ModoCertificado = escritorio.ModoCertificado
                    };
                }

                return new Certificado
                {
                    NumeroCertificado = empresa.Matriz.NumeroCertificado,
                    SenhaCertificado = empresa.Matriz.SenhaCertificado,
                    TipoCertificado = empresa.Matriz.TipoCertificado.ToInt32(),
                    ModoCertificado = empresa.Matriz.ModoCertificado,
                };
            }

            // Reached only for companies without a head office.
            if (empresa.EnvioESocialProcuracao.GetValueOrDefault() == 1)
            {
                var escritorio = geralService.GetEscritorio();

                    return new Certificado
                    {
                        NumeroCertificado = escritorio.NumeroCertificado,
                        SenhaCertificado = escritorio.SenhaCertificado,
                        TipoCertificado = escritorio.TipoCertificado.ToInt32(),
                        ModoCertificado = escritorio.ModoCertificado
                    };
            }

            return new Certificado
            {
                NumeroCertificado = empresa.NumeroCertificado,
                SenhaCertificado = empresa.SenhaCertificado,
                TipoCertificado = empresa.TipoCertificado.ToInt32(),
                ModoCertificado = empresa.ModoCertificado,
            };
        }

        /// <summary>
        /// Returns the stored event id, or generates one and persists it so that later calls reuse
        /// the same id. The generated id is a prefix, then the registration number, then zero
        /// padding, then a timestamp to the second, then a 5-digit sequence that tells apart the
        /// ids generated in the same second.
        /// </summary>
        public static string ObterId(ESocialControle eSocialControle)
        {
            string id;
            if (string.IsNullOrWhiteSpace(eSocialControle.IdEvento))
            {
                // The registration type picks the layout. Type 2 uses ID2 with every CPF digit and
                // then "000", so 11 digits fill 14 places. Type 3 uses ID2 with every CNPJ digit
                // and then "000". Any value other than 2, 3 and 4 uses ID1 with the first 8 CNPJ
                // digits and then "000000", so 8 plus 6 fill 14 places.
                if (eSocialControle.Empresa.TipoInscricaoId == 2) //CPF
                    id = $"ID2{eSocialControle.Empresa.Cpf.SomenteNumeros()}000{DateTime.Now.Year.ToString("0000")}{DateTime.Now.Month.ToString("00")}{DateTime.Now.Day.ToString("00")}{DateTime.Now.Hour.ToString("00")}{DateTime.Now.Minute.ToString("00")}{DateTime.Now.Second.ToString("00")}{ProximaSequencia():00000}";
                else if (eSocialControle.Empresa.TipoInscricaoId == 3) //CNPJ
                    id = $"ID2{eSocialControle.Empresa.Cnpj.SomenteNumeros()}000{DateTime.Now.Year.ToString("0000")}{DateTime.Now.Month.ToString("00")}{DateTime.Now.Day.ToString("00")}{DateTime.Now.Hour.ToString("00")}{DateTime.Now.Minute.ToString("00")}{DateTime.Now.Second.ToString("00")}{ProximaSequencia():00000}";

                else if (eSocialControle.Empresa.TipoInscricaoId == 4)
                {
                    // For type 4 the number is always read from the Cpf field. With 14 or more
                    // digits it takes the ID1 layout using its first 8 digits; with fewer it takes
                    // the ID2 CPF layout.
                    if (eSocialControle.Empresa.Cpf.SomenteNumeros().Length >= 14) //CNPJ
                        id = $"ID1{eSocialControle.Empresa.Cpf.SomenteNumeros().Substring(0, 8)}000000{DateTime.Now.Year.ToString("0000")}{DateTime.Now.Month.ToString("00")}{DateTime.Now.Day.ToString("00")}{DateTime.Now.Hour.ToString("00")}{DateTime.Now.Minute.ToString("00")}{DateTime.Now.Second.ToString("00")}{ProximaSequencia():00000}";
                    else //CPF
                        id = $"ID2{eSocialControle.Empresa.Cpf.SomenteNumeros()}000{DateTime.Now.Year.ToString("0000")}{DateTime.Now.Month.ToString("00")}{DateTime.Now.Day.ToString("00")}{DateTime.Now.Hour.ToString("00")}{DateTime.Now.Minute.ToString("00")}{DateTime.Now.Second.ToString("00")}{ProximaSequencia():00000}";

                }
                else //CNPJ
                    id = $"ID1{eSocialControle.Empresa.Cnpj.SomenteNumeros().Substring(0, 8)}000000{DateTime.Now.Year.ToString("0000")}{DateTime.Now.Month.ToString("00")}{DateTime.Now.Day.ToString("00")}{DateTime.Now.Hour.ToString("00")}{DateTime.Now.Minute.ToString("00")}{DateTime.Now.Second.ToString("00")}{ProximaSequencia():00000}";


                eSocialControle.IdEvento = id;
                spedService.UpdateEsocialControle(eSocialControle);
            }
            else
            {
                // An id that is already stored is returned as it is, whatever the company's
                // registration type is now, and nothing is persisted.
                id = eSocialControle.IdEvento;

            }
            return id;
        }

        /// <summary>
        /// Counter shared by every caller of ObterId on every thread, starting at 0 when the type
        /// is initialised. Interlocked.Increment gives concurrent callers distinct counts. Call 1
        /// yields 1, call 99999 yields 99999 and call 100000 yields 1 again.
        /// </summary>
        private static int sequencia;

        /// <summary>The next event-id sequence, 1 to 99999 and again from 1, so that the ids of one batch differ.</summary>
        private static int ProximaSequencia() => (System.Threading.Interlocked.Increment(ref sequencia) - 1) % 99999 + 1;

        /// <summary>
        /// Builds the header for non-periodic events. A stored receipt number marks a rectification
        /// (2) that carries that receipt and never a guide indicator. Otherwise the event is an
        /// original (1).
        /// </summary>
        public static IdentificacaoEventoNaoPeriodico ObterIdentificacaoEventoNaoPeriodico(ESocialControle eSocialControle, bool informarIndicativoGuia = false)
        {
            if (!string.IsNullOrEmpty(eSocialControle.NumeroReciboRetificarExcluir))
            {
                return new IdentificacaoEventoNaoPeriodico
                {
                    IndicadorRetificacao = 2,
                    NumeroRecibo = eSocialControle.NumeroReciboRetificarExcluir,
                    TipoAmbiente = eSocialControle.TipoAmbiente == 1 ? 2 : 1
                };
            }

            // The obligation start date depends on the company and the environment. The guide
            // indicator "1" is sent only when the period is on or after that date and the caller
            // asked for it.
            var dataInicioObrigatoriedade = ObterDataInicioObrigatoriedadePeriodico(eSocialControle.Empresa, eSocialControle.TipoAmbiente);

            if (eSocialControle.Periodo >= dataInicioObrigatoriedade)
            {
                return new IdentificacaoEventoNaoPeriodico
                {
                    IndicadorRetificacao = 1,
                    TipoAmbiente = eSocialControle.TipoAmbiente == 1 ? 2 : 1,
                    IndicativoGuia = informarIndicativoGuia ? "1" : null
                };
            }

            // Periods before the obligation start always go without a guide indicator, whatever
            // the caller passed.
            return new IdentificacaoEventoNaoPeriodico
            {
                IndicadorRetificacao = 1,
                TipoAmbiente = eSocialControle.TipoAmbiente == 1 ? 2 : 1,
                IndicativoGuia = null
            };
        }

        /// <summary>
        /// Builds the periodic header. The 13th-salary control type sets IndicativoApuracao to 2,
        /// and every other type sets it to 1. With indicarRetificacao false the rectification
        /// indicator is left unset and the receipt is not checked. This overload never fills the
        /// guide indicator.
        /// </summary>
        public static IdentificacaoEventoPeriodico ObterIdentificacaoEventoPeriodico(ESocialControle eSocialControle, bool indicarRetificacao = true)
        {
            var indicativoApuracao = 1;

            if (eSocialControle.Tipo.Value == (int)EnumESocialMensagemRetornoTipo.Eventos_Periodicos_13_Salario)
            {
                indicativoApuracao = 2;
            }

            if (indicarRetificacao)
            {
                var indicadorRetificacao = 1;

                // A stored receipt number to rectify or exclude turns the indicator from 1 into 2.
                // The receipt itself is not copied into this header.
                if (!string.IsNullOrEmpty(eSocialControle.NumeroReciboRetificarExcluir))
                {
                    indicadorRetificacao = 2;
                }

                return new IdentificacaoEventoPeriodico
                {
                    IndicadorRetificacao = indicadorRetificacao,
                    TipoAmbiente = eSocialControle.TipoAmbiente == 1 ? 2 : 1,
                    IndicativoApuracao = indicativoApuracao,
                    PeriodoApuracao = eSocialControle.Periodo
                };
            }

            return new IdentificacaoEventoPeriodico
            {
                TipoAmbiente = eSocialControle.TipoAmbiente == 1 ? 2 : 1,
                IndicativoApuracao = indicativoApuracao,
                PeriodoApuracao = eSocialControle.Periodo
            };
        }

        /// <summary>
        /// Works like the two-argument overload, except that the guide indicator is "1" in both
        /// branches whenever indicativoGuia is true.
        /// </summary>
        public static IdentificacaoEventoPeriodico ObterIdentificacaoEventoPeriodico(ESocialControle eSocialControle, bool indicarRetificacao, bool indicativoGuia)
        {
            var indicativoApuracao = 1;

            if (eSocialControle.Tipo.Value == (int)EnumESocialMensagemRetornoTipo.Eventos_Periodicos_13_Salario)
            {
                indicativoApuracao = 2;
            }

            if (indicarRetificacao)
            {
                var indicadorRetificacao = 1;

                if (!string.IsNullOrEmpty(eSocialControle.NumeroReciboRetificarExcluir))
                {
                    indicadorRetificacao = 2;
                }

                return new IdentificacaoEventoPeriodico
                {
                    IndicadorRetificacao = indicadorRetificacao,
                    TipoAmbiente = eSocialControle.TipoAmbiente == 1 ? 2 : 1,
                    IndicativoApuracao = indicativoApuracao,
                    PeriodoApuracao = eSocialControle.Periodo,                    
                    IndicativoGuia = indicativoGuia ? "1" : null
                };
            }

            return new IdentificacaoEventoPeriodico
            {
                TipoAmbiente = eSocialControle.TipoAmbiente == 1 ? 2 : 1,
                IndicativoApuracao = indicativoApuracao,
                PeriodoApuracao = eSocialControle.Periodo,
                IndicativoGuia = indicativoGuia ? "1" : null
            };
        }

        /// <summary>
        /// C# prefers a candidate that needs no default values filled in. Positional calls with two
        /// or three arguments therefore bind to the overloads above, and this one is reached with
        /// four arguments or with a named argument for its later parameters.
        /// </summary>
        public static IdentificacaoEventoPeriodico ObterIdentificacaoEventoPeriodico(ESocialControle eSocialControle, bool indicarRetificacao = true, bool indicarIndicativoApuracao = true, bool indicativoGuia = false)
        {
            var indicativoApuracao = 1;

            if (eSocialControle.Tipo.Value == (int)EnumESocialMensagemRetornoTipo.Eventos_Periodicos_13_Salario)
            {
                indicativoApuracao = 2;
            }

            if (indicarRetificacao)
            {
                var indicadorRetificacao = 1;

                if (!string.IsNullOrEmpty(eSocialControle.NumeroReciboRetificarExcluir))
                {
                    indicadorRetificacao = 2;
                }

                // The guide indicator is sent only on this path, with rectification on and
                // IndicativoApuracao off. The other three flag combinations ignore indicativoGuia.
                if (indicarIndicativoApuracao)
                {
                    return new IdentificacaoEventoPeriodico
                    {
                        IndicadorRetificacao = indicadorRetificacao,
                        TipoAmbiente = eSocialControle.TipoAmbiente == 1 ? 2 : 1,
                        IndicativoApuracao = indicativoApuracao,
                        PeriodoApuracao = eSocialControle.Periodo
                    };
                }
                else
                { 
                    return new IdentificacaoEventoPeriodico
                    {
                        IndicadorRetificacao = indicadorRetificacao,
                        TipoAmbiente = eSocialControle.TipoAmbiente == 1 ? 2 : 1,
                        PeriodoApuracao = eSocialControle.Periodo,
                        IndicativoGuia = indicativoGuia ? "1" : null
                    };
                }
            }

            // Without the rectification flag, the result carries only the environment and the
            // period, plus IndicativoApuracao when asked for.
            if (indicarIndicativoApuracao)
            {
                return new IdentificacaoEventoPeriodico
                {
                    TipoAmbiente = eSocialControle.TipoAmbiente == 1 ? 2 : 1,
                    IndicativoApuracao = indicativoApuracao,
                    PeriodoApuracao = eSocialControle.Periodo
                };
            }
            else
            {
                return new IdentificacaoEventoPeriodico
                {
                    TipoAmbiente = eSocialControle.TipoAmbiente == 1 ? 2 : 1,
                    PeriodoApuracao = eSocialControle.Periodo
                };
            }                       
        }

        /// <summary>
        /// Generic header carrying only the environment, with the same mapping: TipoAmbiente 1
        /// becomes 2 and any other value becomes 1.
        /// </summary>
        public static IdentificacaoEvento ObterIdentificacaoEvento(ESocialControle eSocialControle)
        {
            return new IdentificacaoEvento(eSocialControle.TipoAmbiente == 1 ? 2 : 1);
        }

        /// <summary>
        /// Builds the worker block from the payroll record. It requires Instrucao.CodigoESocial,
        /// Sexo and TipoDeficienciaId to have values. The name is trimmed, the CPF is reduced to
        /// digits, the education code is zero-padded to two digits (7 becomes "07") and sex is the
        /// first letter of its description.
        /// </summary>
        public static Drararel.VisualContab.DomainModel.eSocial.Trabalhador ObterTrabalhador(Drararel.VisualContab.Domain.FolhaPagamento.Trabalhador funcionario)
        {
            var trabalhador = new Drararel.VisualContab.DomainModel.eSocial.Trabalhador();

            trabalhador.NomeTrabalhador = funcionario.Nome.Trim();
            trabalhador.CpfTrabalhador = funcionario.CPF.SomenteNumeros();
            trabalhador.GrauInstrucao = funcionario.Instrucao.CodigoESocial.Value.ToString("00");
            trabalhador.Sexo = funcionario.Sexo.Descricao.Substring(0, 1);

            // Maps the race id by a fixed table: 1 to 5, 2 to 1, 4 to 2, 6 to 4 and 8 to 3. Any
            // other id, or a missing one, gives 6.
            if (funcionario.RacaId.GetValueOrDefault() == 1)
            {
                trabalhador.RacaCor = 5;
            }
            else if (funcionario.RacaId.GetValueOrDefault() == 2)
            {
                trabalhador.RacaCor = 1;
            }
            else if (funcionario.RacaId.GetValueOrDefault() == 4)
            {
                trabalhador.RacaCor = 2;
            }
            else if (funcionario.RacaId.GetValueOrDefault() == 6)
            {
                trabalhador.RacaCor = 4;
            }
            else if (funcionario.RacaId.GetValueOrDefault() == 8)
            {
                trabalhador.RacaCor = 3;
            }
            else
            {
                trabalhador.RacaCor = 6;
            }

            // Maps marital status: 5 becomes 3, 4 or 6 become 4, and 3 becomes 5. Any other value,
            // null included, passes through unchanged. Only one branch runs, so the 3 and 5 swap
            // does not chain.
            if (funcionario.EstadoCivilId.GetValueOrDefault() == 5)
                trabalhador.EstadoCivil = 3;
            else if (funcionario.EstadoCivilId.In(4, 6))
                trabalhador.EstadoCivil = 4;
            else if (funcionario.EstadoCivilId.GetValueOrDefault() == 3)
                trabalhador.EstadoCivil = 5;
            else
                trabalhador.EstadoCivil = funcionario.EstadoCivilId;

            // The nested blocks come from the other builders of this class. The deficiency builder
            // also receives whether the record has a FuncionarioId, and a missing quota flag
            // counts as its type's default.
            trabalhador.Nascimento = ObterNascimento(funcionario);
            trabalhador.Endereco = ObterEndereco(funcionario);
            trabalhador.Dependente = ObterDependentes(funcionario);
            trabalhador.InformacaoDeficiencia = ObterInformacaoDeficiencia(funcionario.TipoDeficienciaId.Value, funcionario.CotaDeficiente.GetValueOrDefault(), funcionario.FuncionarioId.HasValue);
            trabalhador.TrabalhadorEstrangeiro = ObterTrabalhadorEstrangeiro(funcionario);

            return trabalhador;
        }

        /// <summary>
        /// Builds the leave block by control type. Type 3 reads a Ferias record, types 4 and 5 an
        /// employee movement, and types 6 and 7 a partner movement; any other type returns an empty
        /// block. funcionario must be set for types 4 and 5, and socio for types 6 and 7.
        /// </summary>
        public static InformacaoAfastamento ObterInformacaoAfastamento(Drararel.VisualContab.Domain.FolhaPagamento.Trabalhador funcionario, Drararel.VisualContab.Domain.FolhaPagamento.Trabalhador socio, ESocialControle eSocialControle)
        {
            var afastamento = new InformacaoAfastamento();

            if (eSocialControle.Tipo.Value == 3)
            {
                //Inicio Afastamento - Férias                
                var ferias = folhaService.GetFeriasById(eSocialControle.ChaveSecundaria.ToInt32(0));

                // The Ferias record is found by the control's secondary key converted to int. Its
                // GozoInicial and GozoFinal become the leave start and end, with motive code "15".
                var iniAfastamento = new InicioAfastamento
                {
                    DataInicioAfastamento = ferias.GozoInicial,
                    CodigoMotivoAfastamento = "15" //FÉRIAS
                };

                afastamento.InicioAfastamento = iniAfastamento;

                //Fim Afastamento -Férias
                var fimAfastamento = new FimAfastamento
                {
                    DataTerminoAfastamento = ferias.GozoFinal
                };

                afastamento.FimAfastamento = fimAfastamento;

                // Only leaves starting on or after the cutoff get an acquisition period. Its start
                // date is loaded by the Ferias record's PeriodoAquisitivoId.
                if (iniAfastamento.DataInicioAfastamento >= new DateTime(2021, 07, 19))
                {
                    var periodoAquisitivo = folhaService.GetPeriodoAquisitivoById(ferias.PeriodoAquisitivoId);

                    iniAfastamento.PeriodoAquisitivo = new Drararel.VisualContab.DomainModel.eSocial.S2230.PeriodoAquisitivo
                    {
                        DataInicio = periodoAquisitivo.AquisitivoInicial
                    };
                }
            }
            else if (eSocialControle.Tipo.Value == 4)
            {
                //Inicio Afastamento
                var movimentacao = folhaService.GetMovimentacaoById(funcionario.EmpresaId, funcionario.FuncionarioId.Value, eSocialControle.DataEvento);
                // The movement is looked up by company, employee id and the control's event date.
                // The leave starts the day after that date, so an event on the 10th gives a start
                // on the 11th.
                var iniAfastamento = new InicioAfastamento
                {
                    DataInicioAfastamento = eSocialControle.DataEvento.AddDays(1),
                    CodigoMotivoAfastamento = movimentacao.Afastamento.ESocial.ToStringOrEmpty("00")
                };

                // The accident type is sent only when the movement's eSocial motive is 1 or 3 and
                // an accident type is stored.
                if (movimentacao.Afastamento.ESocial.In(1, 3))
                {
                    if (movimentacao.TipoAcidenteId != null)
                    {
                        iniAfastamento.TipoAcidenteTransito = movimentacao.TipoAcidenteId.Value.ToString();
                    }
                }

                // This test uses the movement's own AfastamentoId, not the eSocial motive code
                // used above.
                if (movimentacao.AfastamentoId.In(13, 14))
                {
                    iniAfastamento.InformacaoMesmoMotivoAnterior = "S";
                }
                // The comparison is against the two-digit text, so motive 21, formatted as "21",
                // copies the movement's observation. The partner branch below has no such step.
                if (iniAfastamento.CodigoMotivoAfastamento.Equals("21"))
                {
                    iniAfastamento.Observacao = movimentacao.Observacao;
                }

                afastamento.InicioAfastamento = iniAfastamento;

                // An open leave with no return date yields only the start block.
                if (movimentacao.DataRetorno.HasValue)
                {
                    //Fim Afastamento
                    var fimAfastamento = new FimAfastamento
                    {
                        DataTerminoAfastamento = movimentacao.DataRetorno.Value
                    };

                    afastamento.FimAfastamento = fimAfastamento;
                }
            }
            else if (eSocialControle.Tipo.Value == 5)
            {
                // Type 5 sends only the end block, from the same movement lookup as type 4.
                // Without a return date the block comes back empty.
                var movimentacao = folhaService.GetMovimentacaoById(funcionario.EmpresaId, funcionario.FuncionarioId.Value, eSocialControle.DataEvento);
                if (movimentacao.DataRetorno.HasValue)
                {
                    //Fim Afastamento
                    var fimAfastamento = new FimAfastamento
                    {
                        DataTerminoAfastamento = movimentacao.DataRetorno.Value
                    };

                    afastamento.FimAfastamento = fimAfastamento;
                }
            }
            else if (eSocialControle.Tipo.Value == 6)
            {
                //Inicio Afastamento
                var movimentacao = folhaService.GetMovimentacaoSocioById(socio.EmpresaId, socio.SocioId.Value, eSocialControle.DataEvento);
                // This branch mirrors type 4 for a partner, using the partner's company and
                // SocioId through GetMovimentacaoSocioById.
                var iniAfastamento = new InicioAfastamento
                {
                    DataInicioAfastamento = eSocialControle.DataEvento.AddDays(1),
                    CodigoMotivoAfastamento = movimentacao.Afastamento.ESocial.ToStringOrEmpty("00")
                };

                afastamento.InicioAfastamento = iniAfastamento;

                if (movimentacao.Afastamento.ESocial.In(1, 3))
                {
                    if (movimentacao.TipoAcidenteId != null)
                    {
                        iniAfastamento.TipoAcidenteTransito = movimentacao.TipoAcidenteId.Value.ToString();
                    }
                }

                if (movimentacao.AfastamentoId.In(13, 14))
                {
                    iniAfastamento.InformacaoMesmoMotivoAnterior = "S";
                }

                if (movimentacao.DataRetorno.HasValue)
                {
                    //Fim Afastamento
                    var fimAfastamento = new FimAfastamento
                    {
                        DataTerminoAfastamento = movimentacao.DataRetorno.Value
                    };

                    afastamento.FimAfastamento = fimAfastamento;
                }
            }
            else if (eSocialControle.Tipo.Value == 7)
            {
                // Type 7 mirrors type 5 for partners: only the end block, and only when a return
                // date exists.
                var movimentacao = folhaService.GetMovimentacaoSocioById(socio.EmpresaId, socio.SocioId.Value, eSocialControle.DataEvento);
                if (movimentacao.DataRetorno.HasValue)
                {
                    //Fim Afastamento
                    var fimAfastamento = new FimAfastamento
                    {
                        DataTerminoAfastamento = movimentacao.DataRetorno.Value
                    };

                    afastamento.FimAfastamento = fimAfastamento;
                }
            }

            return afastamento;
        }        
    }
}

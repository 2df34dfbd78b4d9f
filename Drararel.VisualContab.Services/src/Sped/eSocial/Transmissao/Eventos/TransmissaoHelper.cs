/*
 * Builds the identification blocks of eSocial event payloads from company, worker and control
 * records: the responsible accountant, the employer, the workplace, the worker with
 * intermittent-day and multiple-employment details, and the establishment. Service references live
 * in static fields that one of the Init overloads fills in, and every builder that uses a service
 * reads those fields, so the matching Init must run first. Each overload assigns only the services
 * it receives and leaves the other fields as they were. ObterIdentificacaoTrabalhador is the main
 * composite path and calls the complementary, multiple-employment and intermittent builders, which
 * query folhaService and spedService. Document numbers are reduced to digits with
 * StringUtils.SomenteNumeros before they are stored.
 */
using Drararel.Framework.Core.Utils;
using Drararel.Framework.Utils;
using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.eSocial.S1005;
using Drararel.VisualContab.DomainModel.eSocial.S2190;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DomainModel.Sped;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.Services.EscritaFiscal;
using Drararel.VisualContab.Services.Geral;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public partial class TransmissaoHelper
    {
        /// <summary>
        /// Static state shared by every caller in the process, so whichever caller last ran Init
        /// decides which services all later builds use.
        /// </summary>
        private static IGeralService geralService;
        public static IGeralService GeralService { get { return TransmissaoHelper.geralService; } }

        private static IFolhaPagamentoService folhaService;
        public static IFolhaPagamentoService FolhaService { get { return TransmissaoHelper.folhaService; } }

        private static IEscritaFiscalService escritaService;
        public static IEscritaFiscalService EscritaService { get { return TransmissaoHelper.escritaService; } }

        private static IESocialService spedService;
        public static IESocialService SpedService { get { return TransmissaoHelper.spedService; } }

        private static IControleService controleService;
        public static IControleService ControleService { get { return TransmissaoHelper.controleService; } }

        /// <summary>
        /// Full initialization; the only overload that sets controleService.
        /// </summary>
        public static void Init(IGeralService geralService, IFolhaPagamentoService folhaService, IEscritaFiscalService escritaService, IESocialService spedService, IControleService controleService)
        {
            TransmissaoHelper.geralService = geralService;
            TransmissaoHelper.folhaService = folhaService;
            TransmissaoHelper.escritaService = escritaService;
            TransmissaoHelper.spedService = spedService;
            TransmissaoHelper.controleService = controleService;
        }


        /// <summary>
        /// Sets three services; escritaService and controleService keep their earlier values, or
        /// null if they were never set.
        /// </summary>
        public static void Init(IESocialService spedService, IGeralService geralService, IFolhaPagamentoService folhaService)
        {
            TransmissaoHelper.spedService = spedService;
            TransmissaoHelper.geralService = geralService;
            TransmissaoHelper.folhaService = folhaService;
        }

        /// <summary>
        /// Sets only the eSocial and general services, which is enough for the responsible,
        /// identifier and establishment builders but not for the worker builders that call
        /// folhaService.
        /// </summary>
        public static void Init(IESocialService spedService, IGeralService geralService)
        {
            TransmissaoHelper.spedService = spedService;
            TransmissaoHelper.geralService = geralService;
        }

        public static void Init(IESocialService spedService, IGeralService geralService, IEscritaFiscalService escritaFiscalService)
        {
            TransmissaoHelper.spedService = spedService;
            TransmissaoHelper.geralService = geralService;
            TransmissaoHelper.escritaService = escritaFiscalService;
        }

        /// <summary>
        /// Reads the accountant from the office record through geralService and keeps only the
        /// digits of the CPF and phone, so Init must have set geralService and the office must have
        /// an accountant.
        /// </summary>
        public static IdentificacaoResponsavelInformacao ObterResponsavel(Empresa empresa)
        {
            var esc = TransmissaoHelper.geralService.GetEscritorio();

            return new IdentificacaoResponsavelInformacao()
            {
                Cpf = StringUtils.SomenteNumeros(esc.Contador.CPF),
                Nome = esc.Contador.Nome,
                Telefone = StringUtils.SomenteNumeros(esc.Contador.Fone),
            };
        }

        public static IdentificacaoEmpregador ObterIdentificacaoEmpregador(Empresa empresa)
        {
            var identificacao = new IdentificacaoEmpregador();

            // Sets a default type that the branch for TipoInscricaoId 4 overwrites.
            identificacao.TipoInscricao = (Drararel.Framework.Core.Enumerador.Enumeradores.TipoInscricaoESocial)ConvertUtils.ToTipoInscricaoESocial(empresa.TipoInscricaoId);
            // Picks the document by TipoInscricaoId: 2 takes CPF digits, 3 takes all CNPJ digits,
            // 4 decides by length, and any other value keeps only the 8-digit CNPJ base.
            if (empresa.TipoInscricaoId == 2)
                identificacao.NumeroInscricao = StringUtils.SomenteNumeros(empresa.Cpf);
            else if (empresa.TipoInscricaoId == 3)
                identificacao.NumeroInscricao = StringUtils.SomenteNumeros(empresa.Cnpj);
            else if (empresa.TipoInscricaoId == 4)
            {
                // For type 4 the Cpf field can hold either document; 14 or more digits is treated
                // as a CNPJ and cut to its base, e.g. "12345678000190" becomes "12345678", while
                // shorter values stay a full CPF.
                var cpf = StringUtils.SomenteNumeros(empresa.Cpf);
                if (cpf.Length >= 14)
                {
                    identificacao.TipoInscricao = Drararel.Framework.Core.Enumerador.Enumeradores.TipoInscricaoESocial.CNPJ;
                    identificacao.NumeroInscricao = cpf.Substring(0, 8);
                }
                else
                {
                    identificacao.TipoInscricao = Drararel.Framework.Core.Enumerador.Enumeradores.TipoInscricaoESocial.CPF;
                    identificacao.NumeroInscricao = cpf;
                }
            }
            else
                identificacao.NumeroInscricao = StringUtils.SomenteNumeros(empresa.Cnpj).Substring(0, 8);
            

            return identificacao;
        }

        /// <summary>
        /// Copies the contract data of a preliminary registration; a null salary becomes 0 through
        /// GetValueOrDefault.
        /// </summary>
        public static InformacaoRegistroCTPS ObterInformacaoRegistroCTPS(Drararel.VisualContab.DomainModel.FolhaPagamento.Preliminar preliminar)
        {
            var informacaoCTPS = new InformacaoRegistroCTPS();
            informacaoCTPS.Cbo = StringUtils.SomenteNumeros(preliminar.CBO.CodigoCBO).ToString();
            informacaoCTPS.TipoContrato = preliminar.TipoContrato;
            informacaoCTPS.ValorSalario = preliminar.Salario.GetValueOrDefault();
            informacaoCTPS.UnidadeSalario = preliminar.FormaPagamento;
            informacaoCTPS.DataTermino = preliminar.DataTermino;
            return informacaoCTPS;
        }

        public static InformacaoRegistroPreliminar ObterInformacaoRegistroPreliminar(Drararel.VisualContab.DomainModel.FolhaPagamento.Preliminar preliminar)
        {
            var informacaoRegistro = new InformacaoRegistroPreliminar();
            informacaoRegistro.Cpf = StringUtils.SomenteNumeros(preliminar.Cpf);
            informacaoRegistro.DataAdmissao = preliminar.DataAdmissao;
            informacaoRegistro.DataNascimento = preliminar.DataNascimento;
            informacaoRegistro.CodigoCategoria = preliminar.CodigoCategoria;
            informacaoRegistro.Matricula = preliminar.Matricula;

            // The CTPS block is attached only when the category code's first digit is 1 or 3, e.g.
            // 101 or 301; any other category leaves it null.
            if (preliminar.CodigoCategoria.ToString().Substring(0, 1) == "1" || preliminar.CodigoCategoria.ToString().Substring(0, 1) == "3")
                informacaoRegistro.InformacaoRegistroCTPS = TransmissaoHelper.ObterInformacaoRegistroCTPS(preliminar);
            return informacaoRegistro;
        }

        /// <summary>
        /// Obter Id Demonstrativo
        /// 9(04) Código da empresa
        /// 9(05) Código do Funcioário
        /// Seguido do tipo, quando informado, ou de "RSC" quando não houver controle
        /// </summary>
        public static String ObterIdentificadorDemonstrativo(ESocialControle eSocialControle, ITrabalhador trabalhador, String tipo = "")
        {
            // With company 12 and worker 345 the base is "0012" + "00345" = "001200345"; a
            // non-empty tipo is appended to that, otherwise "RSC" is appended only when
            // eSocialControle is null.
            if (!String.IsNullOrEmpty(tipo))
                return trabalhador.EmpresaId.ToString("0000") + trabalhador.TrabalhadorId.ToString("00000") + tipo;
            return eSocialControle != null ? trabalhador.EmpresaId.ToString("0000") + trabalhador.TrabalhadorId.ToString("00000") : trabalhador.EmpresaId.ToString("0000") + trabalhador.TrabalhadorId.ToString("00000") + "RSC";
        }

        /// <summary>
        /// Uses the establishment mapping of the inscription type; type 2 reports the CAEPF digits,
        /// and every other type reports the CNPJ digits.
        /// </summary>
        public static IdentificacaoEmpregador ObterLocalTrabalho(Empresa empresa)
        {
            var local = new IdentificacaoEmpregador();
            local.TipoInscricao = (Drararel.Framework.Core.Enumerador.Enumeradores.TipoInscricaoESocial)(ConvertUtils.ToTipoInscricaoESocialEstabelecimento(empresa.TipoInscricaoId));
            if (empresa.TipoInscricaoId == 2)
                local.NumeroInscricao = StringUtils.SomenteNumeros(empresa.Caepf);
            else
                local.NumeroInscricao = StringUtils.SomenteNumeros(empresa.Cnpj);
            return local;
        }

        /// <summary>
        /// A tomador always reports its CNPJ digits, whatever its inscription type, with the type
        /// taken from the employer mapping rather than the establishment mapping.
        /// </summary>
        public static IdentificacaoEmpregador ObterLocalTrabalho(Tomador tomador)
        {
            var local = new IdentificacaoEmpregador();
            local.TipoInscricao = (Drararel.Framework.Core.Enumerador.Enumeradores.TipoInscricaoESocial)(ConvertUtils.ToTipoInscricaoESocial(tomador.TipoInscricaoId));
            local.NumeroInscricao = StringUtils.SomenteNumeros(tomador.Cnpj);
            return local;
        }

        /// <summary>
        /// Needs a non-null eSocialControle, because its Periodo is read for the
        /// multiple-employment and intermittent lookups.
        /// </summary>
        public static IdentificacaoTrabalhadorRemuneracao ObterIdentificacaoTrabalhador(ESocialControle eSocialControle, ITrabalhador trabalhador, Boolean decimoTerceiro)
        {
            IdentificacaoTrabalhadorRemuneracao identificador = new IdentificacaoTrabalhadorRemuneracao();
            identificador.CpfTrabalhador = StringUtils.SomenteNumeros(trabalhador.CPF);
            // Defaults to true, so only workers of Tipo "S" can switch it off, using spedService's
            // answer for filter 37 of the control.
            Boolean usaMatriculaAutomatica = true;
            if (trabalhador.Tipo.Equals("S"))
                usaMatriculaAutomatica = spedService.GetAllESocialFiltrosCnpjBase(eSocialControle, 37);
            // Complementary data is sent only when the worker has no eSocial matricula and
            // automatic matricula is off.
            if (String.IsNullOrEmpty(trabalhador.MatriculaESocial) && !usaMatriculaAutomatica)
                identificador.InformacaoComplementar = TransmissaoHelper.ObterInformacaoComplementarTrabalhador(trabalhador);
            identificador.InformacaoMultiploVinculo = TransmissaoHelper.ObterInformacaoMultiploVinculoTrabalhador(trabalhador, eSocialControle.Periodo);
            // Thirteenth-salary payloads never carry the intermittent day list.
            if (!decimoTerceiro)
                identificador.InformacaoIntermitente = ObterInformacaoTrabalhadorIntermitente(trabalhador, eSocialControle);
            return identificador;
        }

        /// <summary>
        /// Returns null unless the worker's category is 111 and periods exist in the control month;
        /// otherwise it returns one entry per day with a schedule, which can be an empty list.
        /// </summary>
        private static List<InformacaoIntermitente> ObterInformacaoTrabalhadorIntermitente(ITrabalhador trabalhador, ESocialControle eSocialControle)
        {
            if (trabalhador.CategoriaESocialId == 111)
            {
                IList<Intermitente> listIntermitente = folhaService.GetIntermitenteByEmpresaFuncionarioPeriodo(trabalhador.EmpresaId, trabalhador.TrabalhadorId, eSocialControle.Periodo);
                if (listIntermitente.Count > 0)
                {
                    List<InformacaoIntermitente> listaInformacaoIntermitente = new List<InformacaoIntermitente>();
                    foreach (Intermitente intermitente in listIntermitente)
                    {
                        // Periods whose end falls before their start are skipped.
                        if ((intermitente.DataFim - intermitente.DataInicio).TotalDays >= 0)
                        {
                            DateTime dataIni;
                            DateTime dataFim;

                            // Clips each period to the control month by comparing months only, not
                            // years. For a March control, Feb 25 to Mar 5 takes the second branch
                            // and becomes Mar 1 to Mar 5, while Feb 25 to Apr 5 takes the first
                            // and covers the whole of March.
                            if (intermitente.DataInicio.Month != intermitente.DataFim.Month && intermitente.DataInicio.Month != eSocialControle.Periodo.Month && intermitente.DataFim.Month != eSocialControle.Periodo.Month)
                            {
                                dataIni = new DateTime(eSocialControle.Periodo.Year, eSocialControle.Periodo.Month, 1);
                                dataFim = new DateTime(eSocialControle.Periodo.Year, eSocialControle.Periodo.Month, DateTime.DaysInMonth(eSocialControle.Periodo.Year, eSocialControle.Periodo.Month));
                            }
                            else if (intermitente.DataInicio.Month != intermitente.DataFim.Month && intermitente.DataInicio.Month != eSocialControle.Periodo.Month)
                            {
                                dataIni = new DateTime(eSocialControle.Periodo.Year, eSocialControle.Periodo.Month, 1);
                                dataFim = new DateTime(eSocialControle.Periodo.Year, eSocialControle.Periodo.Month, intermitente.DataFim.Date.Day);
                            }
                            else if (intermitente.DataInicio.Month != intermitente.DataFim.Month && intermitente.DataFim.Month != eSocialControle.Periodo.Month)
                            {
                                dataIni = new DateTime(eSocialControle.Periodo.Year, eSocialControle.Periodo.Month, intermitente.DataInicio.Date.Day);
                                dataFim = new DateTime(eSocialControle.Periodo.Year, eSocialControle.Periodo.Month, DateTime.DaysInMonth(eSocialControle.Periodo.Year, eSocialControle.Periodo.Month));
                            }
                            else
                            {
                                // When start and end share a month, their day numbers are carried
                                // into the control month unchanged.
                                dataIni = new DateTime(eSocialControle.Periodo.Year, eSocialControle.Periodo.Month, intermitente.DataInicio.Date.Day);
                                dataFim = new DateTime(eSocialControle.Periodo.Year, eSocialControle.Periodo.Month, intermitente.DataFim.Date.Day);
                            }
                                

                            // Takes the latest company classification dated on or before the
                            // control period, with 0 when it is null; First throws if no such
                            // classification exists.
                            var enquadramento = eSocialControle.Empresa.Enquadramentos.Where(w => w.Periodo <= eSocialControle.Periodo).OrderByDescending(o => o.Periodo).First().ClassificacaoTributariaId.GetValueOrDefault();

                            // The salary and its weekly schedule are fetched again for every
                            // period in the list.
                            Salario salario = folhaService.GetSalarioByPeriodo(trabalhador.EmpresaId, trabalhador.TrabalhadorId, eSocialControle.Periodo);
                            List<HorarioSemanalItem> horariosSemanais = salario.HorarioSemanal.HorarioSemanalItem.ToList();
                            // Visits every day of the clipped range, both ends included.
                            for (DateTime j = dataIni; j <= dataFim; j = j.AddDays(1))
                            {
                                // Turns the 0-based DayOfWeek into the 1-based number compared
                                // with DiaSemana: Sunday gives 1 and Saturday gives 7.
                                DayOfWeek diaSemana = (DayOfWeek)((int)j.DayOfWeek + 1);

                                Horario horario;
                                // Journey type 2 uses the first schedule item for every day;
                                // otherwise only the item for that weekday counts, and a day
                                // without one is left out.
                                if (salario.TipoJornada.GetValueOrDefault() == 2)
                                    horario = horariosSemanais.Select(s => s.Horario).FirstOrDefault();
                                else
                                    horario = horariosSemanais.Where(s => s.DiaSemana == (int)diaSemana).Select(s => s.Horario).FirstOrDefault();

                                if (horario != null)
                                {
                                    // totalIntervalo starts as the entry time. It is then replaced
                                    // by the span from entry to break start, and after that by the
                                    // break end minus that span. The day's length is the exit time
                                    // minus this result, plus 24 hours when that is negative.
                                    TimeSpan totalIntervalo = horario.HoraEntrada.Value;

                                    TimeSpan totalJornada;
                                    // Worked case: entry 08:00, break 12:00 to 13:00, exit 17:00
                                    // gives 12:00 minus 08:00 = 4h, then 13:00 minus 4h = 9h, then
                                    // 17:00 minus 9h = 8h of work.
                                    if (horario.IntervaloEntradaTratada != TimeSpan.Zero || horario.IntervaloSaidaTratada != TimeSpan.Zero)
                                    {
                                        // A break start earlier than the entry means the break
                                        // falls after midnight; entry 22:00 with a break at 02:00
                                        // gives 24h minus 22h plus 2h = 4h.
                                        if (horario.IntervaloEntradaTratada < totalIntervalo)
                                        {
                                            totalIntervalo = new TimeSpan(24, 0, 0) - totalIntervalo;
                                            totalIntervalo += horario.IntervaloEntradaTratada;
                                        }
                                        else
                                            totalIntervalo = horario.IntervaloEntradaTratada - totalIntervalo;

                                        totalIntervalo = horario.IntervaloSaidaTratada - totalIntervalo;
                                        totalJornada = horario.HoraSaidaTratada - totalIntervalo;
                                    }
                                    else
                                        totalJornada = horario.HoraSaidaTratada - totalIntervalo;
                                    // Night shifts come out negative, e.g. entry 22:00 and exit
                                    // 06:00 with no break gives minus 16h, and adding 24h yields
                                    // 8h.
                                    if (totalJornada < TimeSpan.Zero)
                                        totalJornada += new TimeSpan(24, 0, 0);
                   
                                    // Hours are filled only when the classification is 22,
                                    // formatted as "hhmm", so 8h becomes "0800"; for any other
                                    // classification the day is sent without hours.
                                    listaInformacaoIntermitente.Add(new InformacaoIntermitente
                                    {
                                        Dia = j.Day,
                                        HorasTrabalhadas = enquadramento == 22 ? totalJornada.ToString("hhmm") : null,
                                    });
                                }
                            }
                        }
                    }                        
                    return listaInformacaoIntermitente;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Tipo "F" uses the employee lookup and every other type uses the partner lookup, both for
        /// the given period; when neither finds records the result is null.
        /// </summary>
        public static InformacaoMultiploVinculo ObterInformacaoMultiploVinculoTrabalhador(ITrabalhador trabalhador, DateTime periodo)
        {
            IList<Proporcionalidade> listaProporcionalidade = new List<Proporcionalidade>();
            if (trabalhador.Tipo.Equals("F"))
                listaProporcionalidade = folhaService.GetMultiploVinculoESocialByEmpresaFuncionarioPeriodo(trabalhador.EmpresaId, trabalhador.TrabalhadorId, periodo);
            else
                listaProporcionalidade = folhaService.GetMultiploVinculoESocialByEmpresaSocioPeriodo(trabalhador.EmpresaId, trabalhador.TrabalhadorId, periodo);
            if (listaProporcionalidade.Count > 0)
            {
                InformacaoMultiploVinculo informacaoMultiploVinculo = new InformacaoMultiploVinculo();
                // The indicator comes from the first record only, and .Value throws if that record
                // has no TipoInss.
                informacaoMultiploVinculo.IndicativoMultiploVinculo = listaProporcionalidade.First().TipoInss.Value;
                informacaoMultiploVinculo.RemunaracaoOutraEmpresa = new List<RemuneracaoOutraEmpresa>();
                foreach (Proporcionalidade proporcionalidade in listaProporcionalidade)
                {
                    // Each record becomes one other-employer entry, with inscription type 1 when
                    // the document has 14 digits and 2 otherwise, e.g. 11 digits gives 2.
                    informacaoMultiploVinculo.RemunaracaoOutraEmpresa.Add(
                        new RemuneracaoOutraEmpresa
                        {
                            NumeroInscricao = StringUtils.SomenteNumeros(proporcionalidade.Cnpj),
                            CodigoCategoria = proporcionalidade.CategoriaESocialId.Value,
                            ValorRemuneracaoOutraEmpresa = proporcionalidade.SalarioBruto,
                            TipoInscricao = StringUtils.SomenteNumeros(proporcionalidade.Cnpj).Length == 14 ? 1 : 2
                        }
                    );
                }
                return informacaoMultiploVinculo;
            }
            return null;
        }

        /// <summary>
        /// With tomadorObra the establishment is the tomador whose id is parsed from
        /// ChaveSecundaria, using 0 when parsing fails; otherwise it is the control's company.
        /// </summary>
        public static IdentificacaoEstabelecimento ObterIdentificacaoEstabelecimentoLotacao(ESocialControle eSocialControle, Boolean tomadorObra)
        {
            IdentificacaoEstabelecimento identificacao = new IdentificacaoEstabelecimento();
            if (tomadorObra)
            {
                Tomador tomador = folhaService.GetTomadorById(ConvertUtils.ToInt32(eSocialControle.ChaveSecundaria, 0));
                identificacao.TipoInscricao = (Drararel.Framework.Core.Enumerador.Enumeradores.TipoInscricaoESocial)(ConvertUtils.ToTipoInscricaoESocialEstabelecimento(tomador.TipoInscricaoId));
                identificacao.NumeroInscricao = StringUtils.SomenteNumeros(tomador.Cnpj);
                identificacao.InicioValidade = eSocialControle.Periodo;
            }
            else
            {
                identificacao.TipoInscricao = (Drararel.Framework.Core.Enumerador.Enumeradores.TipoInscricaoESocial)(ConvertUtils.ToTipoInscricaoESocialEstabelecimento(eSocialControle.Empresa.TipoInscricaoId));
                // A CAEPF-typed company reports its CAEPF digits, and any other type reports its
                // CNPJ digits.
                if (identificacao.TipoInscricao == Drararel.Framework.Core.Enumerador.Enumeradores.TipoInscricaoESocial.CAEPF)
                    identificacao.NumeroInscricao = StringUtils.SomenteNumeros(eSocialControle.Empresa.Caepf);
                else
                    identificacao.NumeroInscricao = StringUtils.SomenteNumeros(eSocialControle.Empresa.Cnpj);
            }
            // On both paths validity starts at the control period.
            identificacao.InicioValidade = eSocialControle.Periodo;
            return identificacao;
        }
    }
}

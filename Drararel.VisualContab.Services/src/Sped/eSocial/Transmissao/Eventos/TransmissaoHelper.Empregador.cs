/*
 * Builds the employer-side parts of eSocial transmissions for a company. It produces the
 * establishment/lotação block, the identification of who transmits, and the date from which
 * periodic events become obligatory. ObterInformacaoEstabelecimentoLotacao reads the control
 * record's action and type plus the company's newest enquadramento, fills DadosEstabelecimento
 * according to the inscription type, and places it in the Inclusao, Alteracao or Exclusao part of
 * the result. ObterIdentificacaoTransmissor prefers the parent company (Matriz) when one is set,
 * and switches to the accounting office when sending by power of attorney. The methods also query
 * folhaService for the tomador and geralService for the office.
 */
using static Drararel.Framework.Core.Enumerador.Enumeradores;
using System;
using System.Linq;
using System.Collections.Generic;
using Drararel.Framework.Core.Utils;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.Services.FolhaPagamento;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.RegistroConsolidado;
using Drararel.VisualContab.Services.Sped.Comando;
using Drararel.VisualContab.DomainModel.eSocial.S1005;
using Drararel.Framework.Core.Exception;
using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Utils;
using Drararel.Framework.Core.Extensions;
using Drararel.VisualContab.Services.Sped.Comando.Consts;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public partial class TransmissaoHelper
    {
        /// <summary>
        /// Returns an InformacaoEstabelecimento whose filled part depends on the control record's
        /// Acao. Inclusion and alteration carry both identification and data, while exclusion
        /// carries only the identification.
        /// </summary>
        public static InformacaoEstabelecimento ObterInformacaoEstabelecimentoLotacao(ESocialControle eSocialControle, Empresa empresa)
        {
            // Acao is read as a single character and cast to TipoInformacao, so the result's kind
            // follows the same code used further down to pick the branch.
            InformacaoEstabelecimento result = new InformacaoEstabelecimento((TipoInformacao)Convert.ToChar(eSocialControle.Acao));

            // A null Tipo counts as 0 through GetValueOrDefault, so the flag passed here is true
            // only for an explicit FMLocal record.
            IdentificacaoEstabelecimento identificacaoEstabelecimento = ObterIdentificacaoEstabelecimentoLotacao(eSocialControle, eSocialControle.Tipo.GetValueOrDefault() == (int)ModeloEstabelecimento.FMLocal);
            DadosEstabelecimento dadosEstabelecimento = new DadosEstabelecimento();
            // Every field below takes the enquadramento with the latest Periodo. Throws if the
            // company has no enquadramento.
            var enquadramento = empresa.Enquadramentos.OrderByDescending(p => p.Periodo).First();
            // The CNAE is stripped to digits before conversion, so a value such as "8211-3/00"
            // becomes 8211300.
            dadosEstabelecimento.CnaePreponderante = enquadramento.CnaeId.SomenteNumeros().ToInt32();

            // Only FMLocal establishments report the company's own CNPJ as responsible.
            if (eSocialControle.Tipo.GetValueOrDefault() == (int)ModeloEstabelecimento.FMLocal)
            {
                dadosEstabelecimento.CnpjResponsavel = empresa.Cnpj.SomenteNumeros();
            }

            // Enviar fator apenas em caso de empresa estar utilizando a CNO, conforme indicativo de utilizar
            if (identificacaoEstabelecimento.TipoInscricao == TipoInscricaoESocial.CNO)
            {
                // The FAP goes out only when InformarFAP is exactly 1. Null or any other value
                // leaves AliquotaGilrat null, and nothing of it is sent.
                if (enquadramento.InformarFAP.HasValue)
                {
                    if (enquadramento.InformarFAP.Value == 1)
                    {
                        dadosEstabelecimento.AliquotaGilrat = new AliquotaGilrat();
                        dadosEstabelecimento.AliquotaGilrat.Fap = Convert.ToDouble(enquadramento.FAP);
                    }
                }
            }
            else if (identificacaoEstabelecimento.TipoInscricao == TipoInscricaoESocial.CAEPF)
            {
                // Regimes not listed below leave tipoCaepf at 0.
                int RegimeId = enquadramento.RegimeFederalId;
                // Mapping example: a Microempreendedor regime gives 1, LucroPresumidoOuReal or
                // Outros gives 2, and MicroempresaIndividual gives 3.
                int tipoCaepf = 0;
                if (RegimeId == (int)eRegimeFederal.Microempreendedor)
                {
                    tipoCaepf = 1;
                }
                else if (RegimeId.In((int)eRegimeFederal.LucroPresumidoOuReal, (int)eRegimeFederal.Outros))
                {
                    tipoCaepf = 2;
                }
                else if (RegimeId == (int)eRegimeFederal.MicroempresaIndividual)
                {
                    tipoCaepf = 3;
                }
                dadosEstabelecimento.InformacaoCaepf = new InformacaoCaepf()
                {
                    TipoCaepf = tipoCaepf
                };
            }
            else if (identificacaoEstabelecimento.TipoInscricao == TipoInscricaoESocial.CNPJ && empresa.Cnpj.SomenteNumeros().Length >= 14)
            {
                // This branch runs only when the company CNPJ has at least 14 digits. A CNPJ-type
                // establishment with a shorter number gets neither FAP nor obra data.
                if (enquadramento.InformarFAP.HasValue)
                {
                    if (enquadramento.InformarFAP.Value == 1)
                    {
                        dadosEstabelecimento.AliquotaGilrat = new AliquotaGilrat();
                        dadosEstabelecimento.AliquotaGilrat.Fap = Convert.ToDouble(enquadramento.FAP);
                    }
                }
                // Obra information is added only for companies whose Construtora flag equals 1.
                if (empresa.Construtora == 1)
                {
                    if (eSocialControle.Tipo.GetValueOrDefault() == (int)ModeloEstabelecimento.ObraConstrução)
                    {
                        // For a construction-site establishment the substitution indicator comes
                        // from the tomador whose id is stored in ChaveSecundaria, converted with 0
                        // as the fallback. A null indicator on the tomador becomes 0.
                        DomainModel.FolhaPagamento.Tomador tomador = folhaService.GetTomadorById(ConvertUtils.ToInt32(eSocialControle.ChaveSecundaria, 0));
                        dadosEstabelecimento.InformacaoObra = new InformacaoObra()
                        {
                            IndicativoSubstituicaoContribuicaoPatronalObra = (int)tomador.SubstituicaoPatronalConstrutora.GetValueOrDefault()
                        };
                    }
                    else
                    {
                        // Other establishments of a construtora take the indicator from the
                        // enquadramento. Nullable.Value throws InvalidOperationException when it
                        // is not set.
                        dadosEstabelecimento.InformacaoObra = new InformacaoObra()
                        {
                            IndicativoSubstituicaoContribuicaoPatronalObra = (int)enquadramento.IndicativoSubstituicaoPatronalConstrutora.Value
                        };
                    }
                }
            }

            // 'E' marks exclusion, which needs only the establishment identification. Every other
            // action is either inclusion or alteration.
            if (Convert.ToChar(eSocialControle.Acao) != 'E')
            {
                if (Convert.ToChar(eSocialControle.Acao) == (char)TipoInformacao.Include)
                {
                    result.Inclusao.IdeEstab = identificacaoEstabelecimento;
                    result.Inclusao.DadosEstab = dadosEstabelecimento;
                }
                else//Se for alteração
                {
                    // A new validity window is sent only when PeriodoFim is set. It spans from
                    // Periodo to PeriodoFim of the control record.
                    if (eSocialControle.PeriodoFim.HasValue)
                    {
                        DomainModel.eSocial.IdentificacaoPeriodo identificacaoPeriodo = new DomainModel.eSocial.IdentificacaoPeriodo();
                        identificacaoPeriodo.InicioValidade = eSocialControle.Periodo;
                        identificacaoPeriodo.FimValidade = eSocialControle.PeriodoFim;
                        result.Alteracao.NovaValidade = identificacaoPeriodo;
                    }
                    result.Alteracao.IdeEstab = identificacaoEstabelecimento;
                    result.Alteracao.DadosEstab = dadosEstabelecimento;
                }
            }
            else
            {
                //Se for exclusão
                result.Exclusao.IdeEstab = identificacaoEstabelecimento;
            }
            return result;
        }

        /// <summary>
        /// Decides whose inscription identifies the sender. It uses the Matriz when one exists,
        /// otherwise the company itself. In either case the accounting office replaces it when
        /// EnvioESocialProcuracao is Sim.
        /// </summary>
        public static IdentificacaoEmpregador ObterIdentificacaoTransmissor(Empresa empresa)
        {
            IdentificacaoEmpregador identificador = new IdentificacaoEmpregador();
            // A branch with a Matriz ignores the branch's own inscription and procuração flag and
            // reads only the Matriz.
            if (empresa.Matriz != null)
            {
                if (empresa.Matriz.EnvioESocialProcuracao.GetValueOrDefault() == (int)eSimNao.Sim)
                {
                    // Under procuração with a personal (Pf) certificate, the accountant's CPF
                    // identifies the sender. Otherwise the office's own inscription and type are
                    // used.
                    Escritorio escritorio = geralService.GetEscritorio();
                    if (escritorio.TipoCertificadoResponsavel == (int)eTipoCertificado.Pf)
                    {
                        identificador.NumeroInscricao = escritorio.Contador.CPF.SomenteNumeros();
                        identificador.TipoInscricao = TipoInscricaoESocial.CPF;
                    }
                    else
                    {
                        identificador.NumeroInscricao = escritorio.Cnpj.SomenteNumeros();
                        // The office's TipoInscricaoId is converted to the eSocial inscription
                        // type rather than assumed to be CNPJ.
                        identificador.TipoInscricao = (TipoInscricaoESocial)escritorio.TipoInscricaoId.ToTipoInscricaoESocial();
                    }
                }
                else
                {
                    if (empresa.Matriz.TipoInscricaoId == (int)eTipoInscricao.Cpf)
                    {
                        identificador.NumeroInscricao = empresa.Matriz.Cpf.SomenteNumeros();
                        identificador.TipoInscricao = TipoInscricaoESocial.CPF;
                    }
                    else
                    {
                        identificador.NumeroInscricao = empresa.Matriz.Cnpj.SomenteNumeros();
                        identificador.TipoInscricao = (TipoInscricaoESocial)empresa.Matriz.TipoInscricaoId.ToTipoInscricaoESocial();
                    }
                }
            }
            else
            {
                if (empresa.EnvioESocialProcuracao.GetValueOrDefault() == (int)eSimNao.Sim)
                {
                    Escritorio escritorio = geralService.GetEscritorio();
                    if (escritorio.TipoCertificadoResponsavel == (int)eTipoCertificado.Pf)
                    {
                        identificador.NumeroInscricao = escritorio.Contador.CPF.SomenteNumeros();
                        identificador.TipoInscricao = TipoInscricaoESocial.CPF;
                    }
                    else
                    {
                        identificador.NumeroInscricao = escritorio.Cnpj.SomenteNumeros();
                        identificador.TipoInscricao = (TipoInscricaoESocial)escritorio.TipoInscricaoId.ToTipoInscricaoESocial();
                    }
                }
                else
                {
                    if (empresa.TipoInscricaoId == (int)eTipoInscricao.Cpf)
                    {
                        identificador.NumeroInscricao = empresa.Cpf.SomenteNumeros();
                        identificador.TipoInscricao = TipoInscricaoESocial.CPF;
                    }
                    else if (empresa.TipoInscricaoId == (int)eTipoInscricao.Cno)
                    {
                        // For a CNO company the Cpf field is used as the number. After stripping,
                        // 14 or more digits are sent as CNPJ and fewer as CPF, so 11 digits give
                        // CPF.
                        if (empresa.Cpf.SomenteNumeros().Length >= 14)
                        {
                            identificador.NumeroInscricao = empresa.Cpf.SomenteNumeros();
                            identificador.TipoInscricao = TipoInscricaoESocial.CNPJ;
                        }
                        else
                        {
                            identificador.NumeroInscricao = empresa.Cpf.SomenteNumeros();
                            identificador.TipoInscricao = TipoInscricaoESocial.CPF;
                        }
                    }
                    else
                    {
                        // Every remaining inscription type sends the Cnpj field with its type
                        // converted from TipoInscricaoId.
                        identificador.NumeroInscricao = empresa.Cnpj.SomenteNumeros();
                        identificador.TipoInscricao = (TipoInscricaoESocial)empresa.TipoInscricaoId.ToTipoInscricaoESocial();
                    }
                }
            }
            return identificador;
        }

        /// <summary>
        /// Returns the start date of periodic-event obligation. It depends on the environment and
        /// on the enquadramento that applied at a fixed reference date.
        /// </summary>
        public static DateTime ObterDataInicioObrigatoriedadePeriodico(Empresa empresa, int tipoAmbiente)
        {
            // Environment 1 returns a fixed date at once, without reading any enquadramento.
            if (tipoAmbiente == 1)
            {
                return new DateTime(2018, 3, 1);
            }

            DateTime result;

            // Enquadramentos come from the Matriz when MatrizId is set, otherwise from the
            // company, and only those with Periodo not later than now are kept.
            IEnumerable<Enquadramento> enquadramentos = empresa.MatrizId.HasValue ? empresa.Matriz.Enquadramentos.Where(w => w.Periodo <= DateTime.Now).OrderByDescending(o => o.Periodo) : empresa.Enquadramentos.Where(w => w.Periodo <= DateTime.Now).OrderByDescending(o => o.Periodo);
            DateTime dataConsideradaEsocial = new DateTime(2018, 10, 1);
            // The newest enquadramento on or before the reference date is preferred.
            var enquadramentoAntV1100 = enquadramentos.Where(w => w.Periodo <= dataConsideradaEsocial).OrderByDescending(o => o.Periodo).FirstOrDefault();
            if (enquadramentoAntV1100 == null)
            {
                // When every enquadramento starts after the reference date, the earliest one up to
                // now is used instead. If none exists at all, enquadramento stays null and the
                // next line throws.
                enquadramentoAntV1100 = enquadramentos.Where(w => w.Periodo <= DateTime.Now).OrderBy(o => o.Periodo).FirstOrDefault();
            }
            Enquadramento enquadramento = enquadramentoAntV1100;
            // Only these classification ids look at the regime. Regime 21 or 22 gives the same
            // date as the final else branch, and any other regime gives its own date.
            if (enquadramento.ClassificacaoTributariaId.In(6, 7, 8, 9, 11, 13, 99))
            {
                if (enquadramento.RegimeFederalId.In(21, 22))
                {
                    result = new DateTime(2021, 5, 1);
                }
                else
                {
                    result = new DateTime(2019, 1, 1);
                }
            }
            else if (enquadramento.ClassificacaoTributariaId.In(21))
            {
                result = new DateTime(2021, 7, 1);
            }
            else if (enquadramento.ClassificacaoTributariaId.In(22))
            {
                result = new DateTime(2021, 9, 30);
            }
            else
            {
                // Any classification not listed above falls through to this default date.
                result = new DateTime(2021, 5, 1);
            }

            return result;
        }
    }

}

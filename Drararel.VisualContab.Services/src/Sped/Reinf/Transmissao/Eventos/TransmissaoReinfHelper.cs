/*
 * Builds the data objects of Reinf events from company, bookkeeping and payroll records. Each
 * builder takes a company or a ReinfControle row and returns a filled domain model. Init must run
 * first: it stores the four services in static fields that the data-reading builders use, so
 * calling one of them before Init fails on a null service. Most builders share two steps. They
 * first turn the company's inscription type into a registration number (full CPF, full CNPJ or the
 * eight-digit CNPJ root). They then query the bookkeeping or payroll service for the period and
 * add document items up into totals. ObterId and ProximaSequencia share a static counter that
 * keeps event ids distinct within one second.
 */
using Drararel.Framework.Core.Convert;
using Drararel.Framework.Core.Extender;
using Drararel.Framework.Core.Utils;
using Drararel.VisualContab.DataAccess.FolhaPagamento.Interfaces;
using Drararel.VisualContab.Domain.Reinf;
using Drararel.VisualContab.Domain.Reinf.R4080;
using Drararel.VisualContab.DomainModel.EscritaFiscal;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DomainModel.Reinf.Controle;
using Drararel.VisualContab.Services.EscritaFiscal;
using Drararel.VisualContab.Services.FolhaPagamento;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Sped.Reinf.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

#pragma warning disable 1591

namespace Drararel.VisualContab.Services.Sped.Reinf.Transmissao.Eventos
{
    /// <summary>
    /// All members are static, so event builders call it without an instance. Its only state is the
    /// four services and the id counter.
    /// </summary>
    public class TransmissaoReinfHelper
    {
        /// <summary>
        /// Set only by Init and shared by the whole process; a second Init replaces them for all
        /// later calls.
        /// </summary>
        private static IEscritaFiscalService escritaService;
        private static IGeralService geralService;
        private static IReinfService reinfService;
        private static IFolhaPagamentoService folhaService;
        /// <summary>
        /// Read-only views of the same static fields; ObterIdentificacaoBeneficiarioPF reaches the
        /// payroll service both through FolhaService and through the field, and both return the
        /// same instance.
        /// </summary>
        public static IEscritaFiscalService EscritaService { get { return escritaService; } }
        public static IGeralService GeralService { get { return geralService; } }
        public static IReinfService ReinfService { get { return reinfService; } }
        public static IFolhaPagamentoService FolhaService { get { return folhaService; } }

        /// <summary>
        /// Must run before any builder that queries data. It checks no argument, so a null service
        /// only surfaces when a builder first uses it.
        /// </summary>
        public static void Init(IEscritaFiscalService businessEscrita, IGeralService businessGeral, IReinfService reinf, IFolhaPagamentoService folha)
        {
            escritaService = businessEscrita;
            geralService = businessGeral;
            reinfService = reinf;
            folhaService = folha;
        }

        /// <summary>
        /// The responsible person comes from the accountant of the office returned by
        /// GetEscritorio, with CPF and phone passed through SomenteNumeros.
        /// </summary>
        public static DomainModel.Reinf.R2099.IdentificacaoResponsavelInformacao ObterResponsavel(DomainModel.Geral.Empresa empresa)
        {
            // Contador must be set on the returned office, since its CPF, name and phone are read
            // without a check.
            Escritorio matrizEscritorio = geralService.GetEscritorio();
            var id = new DomainModel.Reinf.R2099.IdentificacaoResponsavelInformacao()
            {
                Cpf = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(matrizEscritorio.Contador.CPF),
                Nome = matrizEscritorio.Contador.Nome,
                Telefone = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(matrizEscritorio.Contador.Fone)
            };
            return id;
        }

        /// <summary>
        /// TipoInscricaoId picks the number: 2 takes the CPF, 3 the full CNPJ, and any other value
        /// the first eight CNPJ digits, which throws when the CNPJ has fewer than eight digits.
        /// </summary>
        public static DomainModel.eSocial.IdentificacaoEmpregador ObterIdentificacaoContribuinte(DomainModel.Geral.Empresa empresa)
        {
            var contribuinte = new DomainModel.eSocial.IdentificacaoEmpregador();
            // The type is mapped by ConvertUtils separately from the branch below, so the number
            // and its type come from two mappings of the same id.
            contribuinte.TipoInscricao = (Drararel.Framework.Core.Enumerador.Enumeradores.TipoInscricaoESocial)Drararel.Framework.Core.Convert.ConvertUtils.ToTipoInscricaoESocial(empresa.TipoInscricaoId);
            if (empresa.TipoInscricaoId == 2)
            {
                contribuinte.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(empresa.Cpf);
            }
            else if (empresa.TipoInscricaoId == 3)
            {
                contribuinte.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(empresa.Cnpj);
            }
            else
            {
                contribuinte.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(empresa.Cnpj).Substring(0, 8);
            }

            return contribuinte;
        }

        /// <summary>
        /// Builds the received-resources block. It takes the contributor number as in
        /// ObterIdentificacaoContribuinte, adds an establishment of type 1 with the full CNPJ, and
        /// adds one RecursosRecebidos entry per service document of the period that has items with
        /// ContabilId 215.
        /// </summary>
        public static DomainModel.Reinf.IdentificacaoEmpregadorAssociacaoRecebido ObterIdentificacaoContribuinteAssociacaoRecebido(DomainModel.Geral.Empresa empresa, DateTime periodo)
        {
            var contribuinte = new DomainModel.Reinf.IdentificacaoEmpregadorAssociacaoRecebido();
            contribuinte.TipoInscricao = (Drararel.Framework.Core.Enumerador.Enumeradores.TipoInscricaoESocial)Drararel.Framework.Core.Convert.ConvertUtils.ToTipoInscricaoESocial(empresa.TipoInscricaoId);
            if (empresa.TipoInscricaoId == 2)
            {
                contribuinte.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(empresa.Cpf);
            }
            else if (empresa.TipoInscricaoId == 3)
            {
                contribuinte.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(empresa.Cnpj);
            }
            else
            {
                contribuinte.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(empresa.Cnpj).Substring(0, 8);
            }
            // The establishment is type 1 with the full CNPJ whatever the contributor's own
            // inscription type is.
            contribuinte.IdentificacaoEstabelecimento = new DomainModel.Reinf.R2030.IdentificacaoEstabelecimento();
            contribuinte.IdentificacaoEstabelecimento.TipoInscricao = 1;
            contribuinte.IdentificacaoEstabelecimento.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(empresa.Cnpj);

            var recursos = new List<DomainModel.Reinf.R2030.RecursosRecebidos>();
            // Documents are ordered by ClienteFornecedorId but not merged, so two documents from
            // one payer give two entries with the same CNPJ.
            foreach (var item in escritaService.GetListServicoByEmpresaPeriodo(empresa.EmpresaId, periodo).OrderBy(g => g.ClienteFornecedorId))
            {
                // Only items with this ContabilId feed the sums; a document with none of them adds
                // no entry.
                var itensServicoBase = item.ItensServico.Where(a => a.ContabilId == 215);
                if (itensServicoBase.Count() > 0)
                {
                    var recursosRecebidos = new DomainModel.Reinf.R2030.RecursosRecebidos();
                    recursosRecebidos.CNPJ = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(item.ClienteFornecedor.Cnpj);
                    recursosRecebidos.ValorTotalRecebido = itensServicoBase.Sum(s => s.ValorContabil);
                    // InssST.Value throws on a matching item with no InssST, so every filtered
                    // item must carry a value, even zero.
                    recursosRecebidos.ValorTotalRetido = itensServicoBase.Sum(s => s.InssST.Value);
                    // If anything was retained, the not-retained value is 0; otherwise it is 5% of
                    // the gross. Example: gross 1000 with retained 0 gives 50, and gross 1000 with
                    // retained 30 gives 0.
                    recursosRecebidos.ValorTotalNaoRetido = itensServicoBase.Sum(s => s.InssST.Value) > 0 ? 0 : itensServicoBase.Sum(s => s.ValorContabil) * 0.05;
                    // TipoRepasse must be set on the document, since Value throws on null; the
                    // gross and retained totals are summed again from the same filtered items.
                    recursosRecebidos.InformacoesRecursos = ObterInformacoesRecursosAssociacao(item.TipoRepasse.Value, itensServicoBase.Sum(s => s.ValorContabil), itensServicoBase.Sum(s => s.InssST.Value));
                    recursos.Add(recursosRecebidos);
                }
            }
            // An empty list is assigned when no document matched, so the establishment is present
            // but has no entries.
            contribuinte.IdentificacaoEstabelecimento.RecursosRecebidos = recursos;


            return contribuinte;
        }

        /// <summary>
        /// Maps repasse types 1 to 5 to fixed descriptions. Any other type keeps its number but
        /// leaves Descricao at the model's default. Example: 3 gives "Publicidade".
        /// </summary>
        public static DomainModel.Reinf.InformacoesRecursos ObterInformacoesRecursosAssociacao(int tipoRepasse, double valorBruto, double valorRetencao)
        {
            var informacoes = new DomainModel.Reinf.InformacoesRecursos();
            informacoes.TipoRepasse = tipoRepasse;
            if (tipoRepasse == 1)
            {
                informacoes.Descricao = "Patrocínio";
            }
            else if (tipoRepasse == 2)
            {
                informacoes.Descricao = "Licenciamento";
            }
            else if (tipoRepasse == 3)
            {
                informacoes.Descricao = "Publicidade";
            }
            else if (tipoRepasse == 4)
            {
                informacoes.Descricao = "Propaganda";
            }
            else if (tipoRepasse == 5)
            {
                informacoes.Descricao = "Transmissão";
            }

            // The amounts are copied as given; nothing is rounded or checked for sign here.
            informacoes.ValorBruto = valorBruto;
            informacoes.ValorRetencao = valorRetencao;

            return informacoes;
        }

        /// <summary>
        /// Mirrors the received-resources builder for transfers made. It uses the same contributor
        /// and establishment numbers, but reads service entry documents and fills
        /// RecursosRepassados.
        /// </summary>
        public static DomainModel.Reinf.IdentificacaoEmpregadorAssociacaoRepasse ObterIdentificacaoContribuinteAssociacaoRepasse(DomainModel.Geral.Empresa empresa, DateTime periodo)
        {
            var contribuinte = new DomainModel.Reinf.IdentificacaoEmpregadorAssociacaoRepasse();
            contribuinte.TipoInscricao = (Drararel.Framework.Core.Enumerador.Enumeradores.TipoInscricaoESocial)Drararel.Framework.Core.Convert.ConvertUtils.ToTipoInscricaoESocial(empresa.TipoInscricaoId);
            if (empresa.TipoInscricaoId == 2)
            {
                contribuinte.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(empresa.Cpf);
            }
            else if (empresa.TipoInscricaoId == 3)
            {
                contribuinte.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(empresa.Cnpj);
            }
            else
            {
                contribuinte.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(empresa.Cnpj).Substring(0, 8);
            }
            contribuinte.IdentificacaoEstabelecimento = new DomainModel.Reinf.R2040.IdentificacaoEstabelecimento();
            contribuinte.IdentificacaoEstabelecimento.TipoInscricao = 1;
            contribuinte.IdentificacaoEstabelecimento.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(empresa.Cnpj);

            var repasses = new List<DomainModel.Reinf.R2040.RecursosRepassados>();
            foreach (var item in escritaService.GetListEntradaServicoByEmpresaPeriodoAssociacao(empresa.EmpresaId, periodo).OrderBy(g => g.ClienteFornecedorId))
            {
                // Here the items are ItensEntradaServico, and only those with ContabilId 403
                // count.
                var itensServicoBase = item.ItensEntradaServico.Where(a => a.ContabilId == 403);
                if (itensServicoBase.Count() > 0)
                {
                    var recursosRepassados = new DomainModel.Reinf.R2040.RecursosRepassados();
                    recursosRepassados.CNPJ = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(item.ClienteFornecedor.Cnpj);
                    recursosRepassados.ValorTotalRepasse = itensServicoBase.Sum(s => s.ValorContabil);
                    recursosRepassados.ValorTotalRetido = itensServicoBase.Sum(s => s.InssST.Value);
                    // Uses the same 5% rule as received resources: a repasse of 2000 with nothing
                    // retained reports 100 not retained.
                    recursosRepassados.ValorTotalNaoRetido = itensServicoBase.Sum(s => s.InssST.Value) > 0 ? 0 : itensServicoBase.Sum(s => s.ValorContabil) * 0.05;
                    recursosRepassados.InformacoesRecursos = ObterInformacoesRecursosAssociacao(item.TipoRepasse.Value, itensServicoBase.Sum(s => s.ValorContabil), itensServicoBase.Sum(s => s.InssST.Value));
                    repasses.Add(recursosRepassados);
                }
            }
            // As above, an empty list is assigned when no entry document matched.
            contribuinte.IdentificacaoEstabelecimento.RecursosRepassados = repasses;

            return contribuinte;
        }
        /// <summary>
        /// Builds the contributor record. Acao is read as a character: 'E' fills Exclusao, 'I'
        /// fills Inclusao, and any other character fills Alteracao. Each block gets a period that
        /// starts at reinfControle.Periodo.
        /// </summary>
        internal static DomainModel.Reinf.R1000.InformacaoContribuinte ObterInformacaoContribuinte(ReinfControle reinfControle)
        {
            var periodo = new DomainModel.eSocial.IdentificacaoPeriodo()
            {
                InicioValidade = reinfControle.Periodo
            };

            // The company is reloaded through this service with its Enquadramentos and Socios,
            // while reinfControle.Empresa is still used below for the inscription type.
            var empresa = geralService.GetEmpresaByIdEnquadramentoValido(reinfControle.EmpresaId, reinfControle.Periodo);


            // The same character, cast to TipoInformacao, sets the constructor's mode, so the
            // block filled below must match the mode chosen here.
            var contribuinte = new DomainModel.Reinf.R1000.InformacaoContribuinte((Drararel.Framework.Core.Enumerador.Enumeradores.TipoInformacao)Convert.ToChar(reinfControle.Acao));
            if (Convert.ToChar(reinfControle.Acao) != 'E')
            {
                // The cadastro is built the same way for inclusion and alteration and attached to
                // the matching block at the end.
                var cadastro = new DomainModel.Reinf.R1000.InformacaoCadastro();


                // Takes the latest enquadramento whose Periodo is on or before the event period.
                // With none, FirstOrDefault returns null and the reads on the next lines throw.
                var enquadramento = empresa.Enquadramentos.Where(w => w.Periodo <= reinfControle.Periodo).OrderByDescending(p => p.Periodo).FirstOrDefault();
                var fechamento = geralService.GetFechamentoByEmpresaPeriodo(reinfControle.EmpresaId, reinfControle.Periodo);
                cadastro.ClassificacaoTributaria = enquadramento.ClassificacaoTributariaId.ToStringOrEmpty("00", "00");
                cadastro.IndicativoEscrituracao = enquadramento.IndicativoEscrituracao;
                cadastro.IndicativoDesoneracao = enquadramento.DesoneracaoFolha;
                // Sent as 0 for every company.
                cadastro.IndicativoAcordoIsencaoMulta = 0;

                // The situation comes from the period's fechamento only when the control row's
                // company has inscription type 1; otherwise IndicativoSituacaoPJ keeps its
                // default.
                if (reinfControle.Empresa.TipoInscricaoId == 1)
                {
                    cadastro.IndicativoSituacaoPJ = fechamento.SituacaoEmpresa;
                }

                // The contact is the first partner with Assinatura 1. Without such a partner no
                // Contato is sent and the office is not queried.
                var socio = empresa.Socios.Where(s => s.Assinatura == 1).FirstOrDefault();
                if (socio != null)
                {
                    cadastro.Contato = new DomainModel.eSocial.S1000.Contato
                    {
                        Cpf = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(socio.CPF),
                        FoneFixo = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(socio.Fone),
                        FoneCel = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(socio.Celular),
                        Nome = socio.Nome
                    };

                    // Only the e-mail comes from the office; the rest of the contact comes from
                    // the partner.
                    Escritorio matrizEscritorio = geralService.GetEscritorio();
                    cadastro.Contato.Email = matrizEscritorio.Email;
                }

                if (Convert.ToChar(reinfControle.Acao) == 'I')
                {
                    contribuinte.Inclusao.InformacaoCadastro = cadastro;
                    contribuinte.Inclusao.IdentificacaoPeriodo = periodo;
                }
                else
                {
                    contribuinte.Alteracao.InformacaoCadastro = cadastro;
                    contribuinte.Alteracao.IdentificacaoPeriodo = periodo;
                }
            }
            else
            {
                // An exclusion only closes the validity period at DataEvento; no cadastro data is
                // built.
                periodo.FimValidade = reinfControle.DataEvento;
                contribuinte.Exclusao.IdentificacaoPeriodo = periodo;
            }

            return contribuinte;
        }

        /// <summary>
        /// Points an exclusion event at the receipt of the event to remove, its period, and the
        /// description of TipoEventoExcluir.
        /// </summary>
        public static DomainModel.Reinf.R9000.InformacaoExclusao ObterInformacaoExclusao(ReinfControle reinfControle)
        {
            var excluir = new DomainModel.Reinf.R9000.InformacaoExclusao
            {
                NumeroReciboEvento = reinfControle.NumeroReciboRetificarExcluir,
                PeriodoApuracao = reinfControle.Periodo,
                TipoEvento = reinfControle.TipoEventoExcluir.Descricao
            };
            return excluir;
        }

        /// <summary>
        /// Each flag calls GetAllReinfFiltros with "A" as first argument, one event-type code, the
        /// single-month range Periodo to Periodo, and the control row's environment. Any returned
        /// record makes the flag true, so six queries run per call.
        /// </summary>
        public static DomainModel.Reinf.R2099.InformacaoFechamento ObterInformacaoFechamento(ReinfControle reinfControle)
        {
            var informacaoFechamento = new DomainModel.Reinf.R2099.InformacaoFechamento();

            // The code passed third selects the event type, and each variable feeds the closing
            // flag of the same name below.
            var r2010 = reinfService.GetAllReinfFiltros("A", reinfControle.EmpresaId, 3, reinfControle.Periodo, reinfControle.Periodo, reinfControle.TipoAmbiente, true).Count() > 0;
            var r2020 = reinfService.GetAllReinfFiltros("A", reinfControle.EmpresaId, 4, reinfControle.Periodo, reinfControle.Periodo, reinfControle.TipoAmbiente, true).Count() > 0;
            var r2060 = reinfService.GetAllReinfFiltros("A", reinfControle.EmpresaId, 8, reinfControle.Periodo, reinfControle.Periodo, reinfControle.TipoAmbiente, true).Count() > 0;
            var r2055 = reinfService.GetAllReinfFiltros("A", reinfControle.EmpresaId, 15, reinfControle.Periodo, reinfControle.Periodo, reinfControle.TipoAmbiente, true).Count() > 0;
            var r2030 = reinfService.GetAllReinfFiltros("A", reinfControle.EmpresaId, 5, reinfControle.Periodo, reinfControle.Periodo, reinfControle.TipoAmbiente, true).Count() > 0;
            var r2040 = reinfService.GetAllReinfFiltros("A", reinfControle.EmpresaId, 6, reinfControle.Periodo, reinfControle.Periodo, reinfControle.TipoAmbiente, true).Count() > 0;


            // Each flag is turned into its text form by ToStringSN before assignment.
            informacaoFechamento.ContratouServicoComRetencaoPrevidencia = r2010.ToStringSN();
            informacaoFechamento.PrestouServicoComRetencaoPrevidencia = r2020.ToStringSN();
            informacaoFechamento.AssociacaoDesportivaRecursosRecebidos = r2030.ToStringSN();
            informacaoFechamento.AssociacaoDesportivaRepassesEfetuados = r2040.ToStringSN();
            // Rural-production commercialization is set to "N" without any query.
            informacaoFechamento.ProdutorRuralComercializacao = "N";
            informacaoFechamento.InformacaoApuracaoCPRB = r2060.ToStringSN();
            informacaoFechamento.InformacaoAquisicaoProducaoRuralPF = r2055.ToStringSN();

            return informacaoFechamento;
        }

        /// <summary>
        /// Maps the stored environment: 1 becomes 2, and every other value, 0 included, becomes 1.
        /// </summary>
        public static DomainModel.Reinf.IdentificacaoEvento ObterIdentificacaoEvento(ReinfControle reinfControle)
        {
            var id = new DomainModel.Reinf.IdentificacaoEvento
            {
                TipoAmbiente = reinfControle.TipoAmbiente == 1 ? 2 : 1
            };
            return id;
        }

        /// <summary>
        /// Uses the same environment mapping as ObterIdentificacaoEvento, plus the period.
        /// </summary>
        public static DomainModel.Reinf.IdentificacaoEventoPeriodo ObterIdentificacaoEventoPeriodo(ReinfControle reinfControle)
        {
            var id = new DomainModel.Reinf.IdentificacaoEventoPeriodo()
            {
                PeriodoApuracao = reinfControle.Periodo,
                TipoAmbiente = reinfControle.TipoAmbiente == 1 ? 2 : 1
            };
            return id;
        }

        /// <summary>
        /// A non-empty receipt number makes the event a rectification (indicator 2) of that
        /// receipt. Null or empty gives an original event (indicator 1) without a receipt.
        /// </summary>
        public static DomainModel.Reinf.IdentificacaoEventoRetificavel ObterIdentificacaoEventoRetificavel(ReinfControle reinfControle)
        {
            if (!string.IsNullOrEmpty(reinfControle.NumeroReciboRetificarExcluir))
            {
                var id = new DomainModel.Reinf.IdentificacaoEventoRetificavel
                {
                    IndicativoRetificacao = 2,
                    NumeroRecibo = reinfControle.NumeroReciboRetificarExcluir,
                    TipoAmbiente = reinfControle.TipoAmbiente == 1 ? 2 : 1,
                    PeriodoApuracao = reinfControle.Periodo
                };
                return id;
            }

            var idOriginal = new DomainModel.Reinf.IdentificacaoEventoRetificavel
            {
                IndicativoRetificacao = 1,
                TipoAmbiente = reinfControle.TipoAmbiente == 1 ? 2 : 1,
                PeriodoApuracao = reinfControle.Periodo
            };
            return idOriginal;

        }

        /// <summary>
        /// Applies the same rule as ObterIdentificacaoEventoRetificavel to the associação model
        /// type.
        /// </summary>
        public static DomainModel.Reinf.IdentificacaoEventoRetificavelAssociacao ObterIdentificacaoEventoRetificavelAssociacao(ReinfControle reinfControle)
        {
            if (!string.IsNullOrEmpty(reinfControle.NumeroReciboRetificarExcluir))
            {
                var id = new DomainModel.Reinf.IdentificacaoEventoRetificavelAssociacao
                {
                    IndicativoRetificacao = 2,
                    NumeroRecibo = reinfControle.NumeroReciboRetificarExcluir,
                    TipoAmbiente = reinfControle.TipoAmbiente == 1 ? 2 : 1,
                    PeriodoApuracao = reinfControle.Periodo
                };
                return id;
            }

            var idOriginal = new DomainModel.Reinf.IdentificacaoEventoRetificavelAssociacao
            {
                IndicativoRetificacao = 1,
                TipoAmbiente = reinfControle.TipoAmbiente == 1 ? 2 : 1,
                PeriodoApuracao = reinfControle.Periodo
            };
            return idOriginal;

        }

        /// <summary>
        /// Builds the services-taken block for one supplier and an optional CNO key. Every
        /// entry-service note returned for the period becomes a NotasFiscaisServicos, and the
        /// notes' INSS base and retention are summed into the supplier totals.
        /// </summary>
        public static DomainModel.Reinf.R2010.InformacaoServicoTomado ObterInformacaoServicoTomado(ReinfControle reinfControle)
        {
            var servicoTomado = new DomainModel.Reinf.R2010.InformacaoServicoTomado();
            var identificacaoEstabelecimento = new DomainModel.Reinf.R2010.IdentificacaoEstabelecimentoObra();
            var notasFiscais = new List<DomainModel.Reinf.NotasFiscaisServicos>();
            // ChaveSecundaria is passed as text, or as null when it has no value; Tipo is cast to
            // int for the query.
            var entradaServico = escritaService.GetListEntradaServicoByEmpresaPeriodoClienteCNO(reinfControle.EmpresaId, reinfControle.Periodo, (int)reinfControle.Tipo, reinfControle.ChaveSecundaria.HasValue ? reinfControle.ChaveSecundaria.Value.ToString() : null);

            // An empty result stops the build with an exception, so the code below always has at
            // least one note.
            if (entradaServico.Count() <= 0)
            {
                throw new Exception("Nenhuma nota encontrada com os parametros informados");
            }

            // Obra data comes from the first note alone. A null IndicativoObra counts as 0, which
            // sends the company CNPJ with type 1; any other value sends that note's CNO with type
            // 4.
            identificacaoEstabelecimento.IndicativoObra = entradaServico.FirstOrDefault().IndicativoObra ?? 0;

            if (identificacaoEstabelecimento.IndicativoObra == 0)
            {
                identificacaoEstabelecimento.TipoInscricao = 1;
                identificacaoEstabelecimento.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(reinfControle.Empresa.Cnpj);
            }
            else
            {
                identificacaoEstabelecimento.TipoInscricao = 4;
                identificacaoEstabelecimento.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(entradaServico.FirstOrDefault().CNO);
            }

            var valorBase = 0.0;
            var valorRetencao = 0.0;
            // Every note is included. BaseInssST and InssST must be set on each item, since Value
            // throws on null.
            foreach (var item in entradaServico)
            {
                // A null or empty series is sent as "0".
                var notasServico = new DomainModel.Reinf.NotasFiscaisServicos
                {
                    DataEmissao = item.DataEmissao,
                    Numero = item.Numero,
                    NumeroSerie = string.IsNullOrEmpty(item.Serie) ? "0" : item.Serie,
                    ValorBruto = item.ValorTotal
                };

                // The supplier base and retention add every item of every note; the per-type
                // entries below split the same items by CaeId.
                valorBase += item.ItensEntradaServico.Sum(s => s.BaseInssST.Value);
                valorRetencao += item.ItensEntradaServico.Sum(s => s.InssST.Value);
                // Items are grouped by the product's CaeId, but each group's code comes from the
                // ServicoPrevidenciaId of its first item.
                var cnos = item.ItensEntradaServico.GroupBy(w => w.Produto.CaeId).ToList();
                foreach (var cno in cnos)
                {
                    // Tipo puts "1" in front of the eight-digit service id, so 123 gives
                    // "100000123", that is 100000123. An id of ten or more digits no longer fits
                    // an int, and Convert.ToInt32 throws.
                    notasServico.InformacoesTipoServico.Add(new DomainModel.Reinf.InformacoesTipoServico
                    {
                        Tipo = Convert.ToInt32("1" + cno.First().ServicoPrevidenciaId.Value.ToString("00000000")),
                        ValorBaseRetencao = cno.Sum(s => s.BaseInssST.Value),
                        ValorRetencao = cno.Sum(s => s.InssST.Value),
                        ValorRetencaoSubcontratadas = 0
                    });
                }

                notasFiscais.Add(notasServico);
            }

            identificacaoEstabelecimento.IdentificacaoPrestadorServico = new DomainModel.Reinf.R2010.IdentificacaoPrestadorServico();
            // The supplier CNPJ and CPRB indicator come from the first note, so the query must
            // return notes of a single supplier; a null indicator is sent as 0.
            identificacaoEstabelecimento.IdentificacaoPrestadorServico.CNPJ = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(entradaServico.FirstOrDefault().ClienteFornecedor.Cnpj);
            // The gross total sums ValorTotal of all notes, independent of the INSS sums above.
            identificacaoEstabelecimento.IdentificacaoPrestadorServico.ValorTotalBruto = entradaServico.Sum(s => s.ValorTotal);
            identificacaoEstabelecimento.IdentificacaoPrestadorServico.IndicativoCPRB = entradaServico.FirstOrDefault().ClienteFornecedor.IndicativoContribuicaoCPRB ?? 0;
            identificacaoEstabelecimento.IdentificacaoPrestadorServico.ValorBaseRetencao = valorBase;
            identificacaoEstabelecimento.IdentificacaoPrestadorServico.ValorTotalRetencao = valorRetencao;
            // Additional and not-retained amounts are sent as 0.
            identificacaoEstabelecimento.IdentificacaoPrestadorServico.ValorTotalRetencaoAdicional = 0;
            identificacaoEstabelecimento.IdentificacaoPrestadorServico.ValorTotalNaoRetido = 0;
            identificacaoEstabelecimento.IdentificacaoPrestadorServico.ValorTotalNaoRetidoAdicional = 0;

            servicoTomado.IdentificacaoEstabelecimentoObra = identificacaoEstabelecimento;
            // The note list is attached through the same object held in
            // identificacaoEstabelecimento, after the supplier block exists.
            servicoTomado.IdentificacaoEstabelecimentoObra.IdentificacaoPrestadorServico.NotasFiscaisServicos = notasFiscais;
            return servicoTomado;
        }

        /// <summary>
        /// Builds the services-provided block for one taker. It works like
        /// ObterInformacaoServicoTomado, but over service output notes, and keeps only notes with
        /// nonzero INSS retention.
        /// </summary>
        public static DomainModel.Reinf.R2020.InformacaoServicoPrestado ObterInformacaoServicoPrestado(ReinfControle reinfControle)
        {
            var servicoTomado = new DomainModel.Reinf.R2020.InformacaoServicoPrestado();
            var identificacaoEstabelecimento = new DomainModel.Reinf.R2020.IdentificacaoEstabelecimentoPrestacao();
            var notasFiscais = new List<DomainModel.Reinf.NotasFiscaisServicos>();
            // A key that Equals(0) is sent as an empty string; otherwise its text is sent, or null
            // when it has no value.
            var servicos = escritaService.GetListServicoByEmpresaPeriodoClienteCNO(reinfControle.EmpresaId, reinfControle.Periodo, (int)reinfControle.Tipo, reinfControle.ChaveSecundaria.Equals(0) ? "" : reinfControle.ChaveSecundaria?.ToString());

            if (servicos.Count() <= 0)
            {
                throw new Exception("Nenhuma nota encontrada com os parametros informados");
            }

            // The establishment is the company itself, type 1 with the full CNPJ; the obra choice
            // below applies to the taker.
            identificacaoEstabelecimento.TipoInscricao = 1;
            identificacaoEstabelecimento.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(reinfControle.Empresa.Cnpj);
            identificacaoEstabelecimento.IdentificacaoTomadorServico = new DomainModel.Reinf.R2020.IdentificacaoTomadorServico();
            // A null IndicativoObra counts as 0, which sends the taker's CNPJ with type 1; other
            // values send the first note's CNO with type 4.
            identificacaoEstabelecimento.IdentificacaoTomadorServico.IndicativoObra = servicos.FirstOrDefault().IndicativoObra ?? 0;

            if (identificacaoEstabelecimento.IdentificacaoTomadorServico.IndicativoObra == 0)
            {
                identificacaoEstabelecimento.IdentificacaoTomadorServico.TipoInscricao = 1;
                identificacaoEstabelecimento.IdentificacaoTomadorServico.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(servicos.FirstOrDefault().ClienteFornecedor.Cnpj);
            }
            else
            {
                identificacaoEstabelecimento.IdentificacaoTomadorServico.TipoInscricao = 4;
                identificacaoEstabelecimento.IdentificacaoTomadorServico.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(servicos.FirstOrDefault().CNO);
            }


            var valorBase = 0.0;
            var valorRetencao = 0.0;
            var valorBruto = 0.0;
            foreach (var item in servicos)
            {
                // Notes whose items sum to zero INSS retention, counting null as 0, are left out
                // of the list and out of all three totals. Example: notes retaining 30 and 0 give
                // one entry and a retention total of 30.
                if (item.ItensServico.Sum(s => s.InssST.GetValueOrDefault()) != 0)
                {
                    var notasServico = new DomainModel.Reinf.NotasFiscaisServicos
                    {
                        NumeroSerie = string.IsNullOrEmpty(item.Serie) ? "0" : item.Serie,
                        Numero = item.Numero,
                        DataEmissao = item.DataEmissao,
                        ValorBruto = item.ValorTotal,
                        Observacoes = ""
                    };

                    valorBase += item.ItensServico.Sum(s => s.BaseInssST.GetValueOrDefault());
                    valorRetencao += item.ItensServico.Sum(s => s.InssST.GetValueOrDefault());
                    // The gross total adds only the ValorTotal of notes kept by the filter above.
                    valorBruto += item.ValorTotal;

                    // Grouping by CaeId keeps only the first item of each group, so each type
                    // entry carries that one item's base and retention, not a sum over the group.
                    var cnos = item.ItensServico.GroupBy(w => w.Produto.CaeId).Select(g => g.First()).ToList();
                    foreach (var cno in cnos)
                    {
                        // A missing ServicoPrevidenciaId gives the code 100000000 once the "1" is
                        // put in front.
                        var codigoServico = cno.ServicoPrevidenciaId.HasValue ? cno.ServicoPrevidenciaId.Value.ToString("00000000") : "00000000";
                        notasServico.InformacoesTipoServico.Add(new DomainModel.Reinf.InformacoesTipoServico
                        {
                            Tipo = Convert.ToInt32("1" + codigoServico),
                            ValorBaseRetencao = cno.BaseInssST.GetValueOrDefault(),
                            ValorRetencao = cno.InssST.GetValueOrDefault(),
                            ValorRetencaoSubcontratadas = 0
                        });
                    }

                    notasFiscais.Add(notasServico);
                }
            }

            // Here the gross total counts only the notes kept by the retention filter.
            identificacaoEstabelecimento.IdentificacaoTomadorServico.ValorTotalBruto = valorBruto;
            identificacaoEstabelecimento.IdentificacaoTomadorServico.ValorBaseRetencao = valorBase;
            identificacaoEstabelecimento.IdentificacaoTomadorServico.ValorTotalRetencao = valorRetencao;
            identificacaoEstabelecimento.IdentificacaoTomadorServico.ValorTotalRetencaoAdicional = 0;
            identificacaoEstabelecimento.IdentificacaoTomadorServico.ValorTotalNaoRetido = 0;
            identificacaoEstabelecimento.IdentificacaoTomadorServico.ValorTotalNaoRetidoAdicional = 0;

            servicoTomado.IdentificacaoEstabelecimentoPrestacao = identificacaoEstabelecimento;
            servicoTomado.IdentificacaoEstabelecimentoPrestacao.IdentificacaoTomadorServico.NotasFiscaisServicos = notasFiscais;
            return servicoTomado;
        }

        /// <summary>
        /// Builds the CPRB block for the company. Entries, outputs and services of the period are
        /// each queried with the flag false and grouped by the activity code CaeId, and one
        /// TipoCodificacao is added per distinct code.
        /// </summary>
        public static DomainModel.Reinf.R2060.InformacaoCPRB ObterInformacaoCPRB(ReinfControle reinfControle)
        {
            var informacao = new DomainModel.Reinf.R2060.InformacaoCPRB();
            informacao.IdentificacaoEstabelecimento = new DomainModel.Reinf.R2060.IdentificacaoEstabelecimentoCPRB();
            informacao.IdentificacaoEstabelecimento.TipoInscricao = 1;
            informacao.IdentificacaoEstabelecimento.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(reinfControle.Empresa.Cnpj);

            var entradas = escritaService.GetListEntradaByEmpresaPeridodoCPRB(reinfControle.EmpresaId, reinfControle.Periodo, false);
            var saidas = escritaService.GetListSaidaByEmpresaPeridodoCPRB(reinfControle.EmpresaId, reinfControle.Periodo, false);
            var servicos = escritaService.GetListServicoByEmpresaPeridodoCPRB(reinfControle.EmpresaId, reinfControle.Periodo, false);
            var valorServico = servicos.Sum(s => s.ValorTotal);
            var valorEntrada = entradas.Sum(s => s.ValorTotal);
            var valorSaida = saidas.Sum(s => s.ValorTotal);

            // Products of all three document kinds are pooled, so a code found only in entries
            // still yields an entry with zero receita.
            var prod = entradas.SelectMany(s => s.ItensEntrada.Select(a => a.Produto)).ToList();
            prod.AddRange(saidas.SelectMany(s => s.ItensSaida.Select(a => a.Produto)).ToList().Cast<Produto>().ToList());
            prod.AddRange(servicos.SelectMany(s => s.ItensServico.Select(a => a.Produto)).ToList().Cast<Produto>().ToList());
            // One product stands for each CaeId; only its code is used below.
            var produtos = prod.GroupBy(w => w.CaeId).Select(g => g.First()).ToList();

            foreach (var item in produtos)
            {
                var tipoCodificacao = new DomainModel.Reinf.R2060.TipoCodificacao();
                // A null CaeId is sent as "00000000", and its documents are still matched on null.
                tipoCodificacao.CodigoAtividade = item.CaeId ?? "00000000";
                // A document matches a code if any of its items has that code; the sums below then
                // take every item of each matching document.
                var entradasPorTipo = entradas.Where(w => w.ItensEntrada.Where(a => a.Produto.CaeId == item.CaeId).Count() > 0);
                var saidasPorTipo = saidas.Where(w => w.ItensSaida.Where(a => a.Produto.CaeId == item.CaeId).Count() > 0);
                var servicosPorTipo = servicos.Where(w => w.ItensServico.Where(a => a.Produto.CaeId == item.CaeId).Count() > 0);

                var valorDevolucao = entradasPorTipo.Sum(x => x.ItensEntrada.Sum(y => y.ValorContabil));
                var totalSaidas = saidasPorTipo.Sum(x => x.ItensSaida.Sum(y => y.ValorContabil));
                var totalServicos = servicosPorTipo.Sum(x => x.ItensServico.Sum(y => y.ValorContabil));
                // Receita is outputs plus services; entries count only as the exclusion and in the
                // base and CPRB value sums.
                tipoCodificacao.ValorReceitaBrutaAtividade = totalSaidas + totalServicos;
                tipoCodificacao.ValorExclusaoReceitaBruta = valorDevolucao;
                tipoCodificacao.ValorAdicionalReceitaBruta = 0;
                // The base and the CPRB value add all three kinds, entries included, as stored on
                // each item.
                tipoCodificacao.ValorBaseCalculoCPRB = saidasPorTipo.Sum(x => x.ItensSaida.Sum(y => y.BaseCalculoCPRB)) + servicosPorTipo.Sum(x => x.ItensServico.Sum(y => y.BaseCalculoCPRB)) + entradasPorTipo.Sum(x => x.ItensEntrada.Sum(y => y.BaseCalculoCPRB));
                tipoCodificacao.ValorCPRBApuracao = saidasPorTipo.Sum(x => x.ItensSaida.Sum(y => y.ValorCalculadoCPRB)) + servicosPorTipo.Sum(x => x.ItensServico.Sum(y => y.ValorCalculadoCPRB)) + entradasPorTipo.Sum(x => x.ItensEntrada.Sum(y => y.ValorCalculadoCPRB));

                // When entries matched, one adjustment with code "11" and the entry total is
                // added, dated at Periodo.
                if (entradasPorTipo.Count() > 0)
                {
                    var devolucao = new DomainModel.Reinf.R2060.TipoAjuste();
                    devolucao.Codigo = "11";
                    devolucao.DescricaoAjuste = "DEVOLUÇÃO";
                    devolucao.DataAjuste = reinfControle.Periodo;
                    devolucao.ValorAjuste = valorDevolucao;
                    tipoCodificacao.TipoAjuste.Add(devolucao);
                }
                informacao.IdentificacaoEstabelecimento.TipoCodificacao.Add(tipoCodificacao);
            }

            // The establishment totals are the sums over the codes just built; the suspended
            // contribution is sent as 0.
            informacao.IdentificacaoEstabelecimento.ValorReceitaBrutaTotal = informacao.IdentificacaoEstabelecimento.TipoCodificacao.Sum(x => x.ValorReceitaBrutaAtividade);
            informacao.IdentificacaoEstabelecimento.ValorContribuicaoPrevidenciaria = informacao.IdentificacaoEstabelecimento.TipoCodificacao.Sum(x => x.ValorCPRBApuracao);
            informacao.IdentificacaoEstabelecimento.ValorContribuicaoSuspensa = 0;

            return informacao;
        }

        /// <summary>
        /// Builds the rural-commercialization block from one total returned by the service and
        /// derives each contribution from it by fixed rates.
        /// </summary>
        public static DomainModel.Reinf.R2050.InformacaoComercializacaoProducao ObterInformacaoComercializacaoProducao(ReinfControle reinfControle)
        {
            var informacao = new DomainModel.Reinf.R2050.InformacaoComercializacaoProducao();

            informacao.IdentificacaoEstabelecimento = new DomainModel.Reinf.R2050.IdentificacaoEstabelecimentoComercializacaoProducao();
            informacao.IdentificacaoEstabelecimento.TipoInscricao = 1;
            informacao.IdentificacaoEstabelecimento.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(reinfControle.Empresa.Cnpj);

            // Every amount below derives from this single total; no per-document detail is sent.
            var valorTotal = escritaService.GetTotalComercializacaoRuralByEmpresaPeriodo(reinfControle.EmpresaId, reinfControle.Periodo);

            informacao.IdentificacaoEstabelecimento.VrReceitaBrutaTotal = valorTotal;
            // Periods before the cutoff use 1.7% and 0.1%; later ones use 1.87% and 0.11%.
            // Example: a total of 10000 gives 170 and 10 before the cutoff, and 187 and 11 after
            // it.
            if (reinfControle.Periodo < new DateTime(2026, 4, 1))
            {
                informacao.IdentificacaoEstabelecimento.VrContribuicaoPrevidenciaria = valorTotal * 0.017;
                informacao.IdentificacaoEstabelecimento.VrContribuicaoGILRAT = valorTotal * 0.001;
            }
            else
            {
                informacao.IdentificacaoEstabelecimento.VrContribuicaoPrevidenciaria = valorTotal * 0.0187;
                informacao.IdentificacaoEstabelecimento.VrContribuicaoGILRAT = valorTotal * 0.0011;
            }
            // The Senar rate does not change at the cutoff: 10000 gives 25.
            informacao.IdentificacaoEstabelecimento.VrContribuicaoSenar = valorTotal * 0.0025;

            // A single commercialization entry of type 1 carries the whole total.
            var tipoComercializacao = new DomainModel.Reinf.R2050.TipoComercializacao();
            tipoComercializacao.IndicativoComercializacao = 1;
            tipoComercializacao.VrTotalComercializacao = valorTotal;

            informacao.IdentificacaoEstabelecimento.TipoComercializacao.Add(tipoComercializacao);

            return informacao;
        }

        /// <summary>
        /// Builds the rural-acquisition block. The producer key in ChaveSecundaria (0 when not
        /// convertible) selects the entries of the period. These are grouped by supplier
        /// inscription type and, within each type, by CNPJCPFPRODUTORRURAL, and each producer gets
        /// one DetalhamentoAquisicao with summed values.
        /// </summary>
        public static DomainModel.Reinf.R2055.InformacaoAquisicaoProducao ObterInformacaoAquisicaoProducao(ReinfControle reinfControle)
        {
            var informacao = new DomainModel.Reinf.R2055.InformacaoAquisicaoProducao();

            informacao.IdentificacaoEstabelecimento = new DomainModel.Reinf.R2055.IdentificacaoEstabelecimentoAquisicaoProducao();
            informacao.IdentificacaoEstabelecimento.TipoInscricao = 1;
            informacao.IdentificacaoEstabelecimento.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(reinfControle.Empresa.Cnpj);

            var entradas = escritaService.GetListEntradaByEmpresaPeridodoProducaoRural(reinfControle.EmpresaId, reinfControle.Periodo, ConvertUtils.ToInt32(reinfControle.ChaveSecundaria, 0));

            var prod = new DomainModel.Reinf.R2055.IdentificacaoEstabelecimentoAquisicaoProducao();
            prod.TipoInscricao = reinfControle.Empresa.TipoInscricaoId;
            prod.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(reinfControle.Empresa.Cnpj);

            // One pass runs per distinct supplier inscription type; tipo is the first entry of
            // that type and later decides the acquisition indicator.
            foreach (var tipo in entradas.GroupBy(g => g.ClienteFornecedor.TipoInscricaoId).Select(g => g.First()))
            {
                var entradasComTipo = entradas.Where(w => w.ClienteFornecedor.TipoInscricaoId == tipo.ClienteFornecedor.TipoInscricaoId);
                var entradasPorProdutor = entradasComTipo.GroupBy(w => w.ClienteFornecedor.CNPJCPFPRODUTORRURAL).Select(g => g.First()).ToList();
                var totalNotas = 0.0;

                foreach (var entradasPorTipo in entradasPorProdutor)
                {
                    informacao.IdentificacaoEstabelecimento.IdentificacaoEstabelecimentoProdutor = new DomainModel.Reinf.R2055.IdentificacaoEstabelecimentoProdutor();
                    // A producer whose CPF keeps at least one digit is identified by that CPF with
                    // type 2; otherwise it is identified by its CNPJ with the type mapped from its
                    // inscription id.
                    if (!string.IsNullOrEmpty(entradasPorTipo.ClienteFornecedor.CpfProdutorRural) && Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(entradasPorTipo.ClienteFornecedor.CpfProdutorRural).Length > 0)
                    {
                        informacao.IdentificacaoEstabelecimento.IdentificacaoEstabelecimentoProdutor.TipoInscricao = 2;
                        informacao.IdentificacaoEstabelecimento.IdentificacaoEstabelecimentoProdutor.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(entradasPorTipo.ClienteFornecedor.CpfProdutorRural);
                    }
                    else
                    {
                        informacao.IdentificacaoEstabelecimento.IdentificacaoEstabelecimentoProdutor.TipoInscricao = Drararel.Framework.Core.Convert.ConvertUtils.ToTipoInscricaoESocial(entradasPorTipo.ClienteFornecedor.TipoInscricaoId);
                        informacao.IdentificacaoEstabelecimento.IdentificacaoEstabelecimentoProdutor.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(entradasPorTipo.ClienteFornecedor.Cnpj);
                    }
                    informacao.IdentificacaoEstabelecimento.IdentificacaoEstabelecimentoProdutor.DetalhamentoAquisicao = new List<DomainModel.Reinf.R2055.DetalhamentoAquisicao>();

                    var detalheTipo = new DomainModel.Reinf.R2055.DetalhamentoAquisicao();
                    var cpfProdutorTipo = tipo.ClienteFornecedor.CpfProdutorRural == null ? null : Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(tipo.ClienteFornecedor.CpfProdutorRural);
                    // The indicator is 3 when the type's first entry has no CPF digits and
                    // inscription id 1, and 1 otherwise. It is decided per type, so all producers
                    // of one type share it.
                    detalheTipo.IndicativoAquisicao = string.IsNullOrEmpty(cpfProdutorTipo) && tipo.ClienteFornecedor.TipoInscricaoId == 1 ? 3 : 1;

                    var valorTotalAquisicao = 0.0;
                    var valorContribuicao = 0.0;
                    var valorContribuicaoSenar = 0.0;
                    var valorContribuicaoSenarDescontada = 0.0;

                    // Entries are matched on the producer key across the whole list, not only
                    // within the current type.
                    foreach (var entrada in entradas.Where(w => w.ClienteFornecedor.CNPJCPFPRODUTORRURAL.Equals(entradasPorTipo.ClienteFornecedor.CNPJCPFPRODUTORRURAL)))
                    {
                        // Contributions accrue only when the company's mapped inscription type is
                        // 1; for other companies they stay 0 and only the acquisition total is
                        // filled.
                        if (Drararel.Framework.Core.Convert.ConvertUtils.ToTipoInscricaoESocial(reinfControle.Empresa.TipoInscricaoId) == 1)
                        {
                            // Rates switch at the same cutoff as the commercialization block.
                            // Example for an entry of 10000 before the cutoff: 120, 10 and 20;
                            // after it: 132, 11 and 20.
                            if (reinfControle.Periodo < new DateTime(2026, 4, 1))
                            {
                                valorContribuicao += entrada.ValorTotal * 0.012;
                                valorContribuicaoSenarDescontada += entrada.ValorTotal * 0.001;
                            }
                            else
                            {
                                valorContribuicao += entrada.ValorTotal * 0.0132;
                                valorContribuicaoSenarDescontada += entrada.ValorTotal * 0.0011;
                            }

                            valorContribuicaoSenar += entrada.ValorTotal * 0.002;
                        }

                        // The acquisition total sums item ValorContabil, while the contributions
                        // above use the note's ValorTotal.
                        var valorContabilTotal = 0.0;
                        foreach (var itens in entrada.ItensEntrada)
                        {
                            valorContabilTotal += itens.ValorContabil;
                        }
                        totalNotas += valorContabilTotal;
                        valorTotalAquisicao += valorContabilTotal;
                    }
                    // The 0.1% or 0.11% total fills the RAT field and the 0.2% total fills the
                    // Senar field.
                    detalheTipo.ValorTotalAquisicao = valorTotalAquisicao;
                    detalheTipo.ValorContribuicaoPrevidenciariaDescontada = valorContribuicao;
                    detalheTipo.ValorContribuicaoRATDescontada = valorContribuicaoSenarDescontada;
                    detalheTipo.ValorContribuicaoSenarDescontada = valorContribuicaoSenar;
                    informacao.IdentificacaoEstabelecimento.IdentificacaoEstabelecimentoProdutor.DetalhamentoAquisicao.Add(detalheTipo);
                }
            }

            return informacao;
        }

        /// <summary>
        /// Picks the transmitter: the matriz when the company has one, else the company itself.
        /// Type 2 sends the full CPF; every other type, 3 included, sends only the first eight CNPJ
        /// digits.
        /// </summary>
        public static DomainModel.eSocial.IdentificacaoEmpregador ObterIdentificacaoTransmissor(DomainModel.Geral.Empresa empresa)
        {
            // The matriz is used whenever it is present, whatever the company's own type is.
            if (empresa.Matriz != null)
            {
                if (empresa.Matriz.TipoInscricaoId == 2)
                {
                    return new DomainModel.eSocial.IdentificacaoEmpregador()
                    {
                        NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(empresa.Matriz.Cpf),
                        TipoInscricao = (Drararel.Framework.Core.Enumerador.Enumeradores.TipoInscricaoESocial)2
                    };
                }
                else
                {
                    return new DomainModel.eSocial.IdentificacaoEmpregador()
                    {
                        NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(empresa.Matriz.Cnpj).Substring(0, 8),
                        TipoInscricao = (Drararel.Framework.Core.Enumerador.Enumeradores.TipoInscricaoESocial)Drararel.Framework.Core.Convert.ConvertUtils.ToTipoInscricaoESocial(empresa.Matriz.TipoInscricaoId)
                    };
                }
            }
            else
            {
                if (empresa.TipoInscricaoId == 2)
                {
                    return new DomainModel.eSocial.IdentificacaoEmpregador()
                    {
                        NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(empresa.Cpf),
                        TipoInscricao = (Drararel.Framework.Core.Enumerador.Enumeradores.TipoInscricaoESocial)2
                    };
                }
                else
                {
                    return new DomainModel.eSocial.IdentificacaoEmpregador()
                    {
                        NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(empresa.Cnpj).Substring(0, 8),
                        TipoInscricao = (Drararel.Framework.Core.Enumerador.Enumeradores.TipoInscricaoESocial)Drararel.Framework.Core.Convert.ConvertUtils.ToTipoInscricaoESocial(empresa.TipoInscricaoId)
                    };
                }
            }
        }

        /// <summary>
        /// Types 2 and 3 both start with "ID2", and all other types start with "ID1".
        /// </summary>
        public static string ObterId(ReinfControle reinfControle, bool serieR4000 = false)
        {
            if (reinfControle.Empresa.TipoInscricaoId == 2)
            {
                // The identifier is "ID", the digit 2, the CPF digits, three zeros, then the
                // current local time as yyyyMMddHHmmss, then a 5-digit sequence, so that two calls
                // for the same company within one second return different ids.
                return $"ID2{Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(reinfControle.Empresa.Cpf)}000{DateTime.Now.Year.ToString("0000")}{DateTime.Now.Month.ToString("00")}{DateTime.Now.Day.ToString("00")}{DateTime.Now.Hour.ToString("00")}{DateTime.Now.Minute.ToString("00")}{DateTime.Now.Second.ToString("00")}{ProximaSequencia():00000}";
            }
            else if (reinfControle.Empresa.TipoInscricaoId == 3)
            {
                // Type 3 follows the CPF layout with the full CNPJ: "ID2", the CNPJ digits, "000",
                // the timestamp, then the sequence.
                return $"ID2{Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(reinfControle.Empresa.Cnpj)}000{DateTime.Now.Year.ToString("0000")}{DateTime.Now.Month.ToString("00")}{DateTime.Now.Day.ToString("00")}{DateTime.Now.Hour.ToString("00")}{DateTime.Now.Minute.ToString("00")}{DateTime.Now.Second.ToString("00")}{ProximaSequencia():00000}";
            }
            else
            {
                // For any other registration type only the first eight CNPJ digits are used,
                // padded with six zeros. A CNPJ of "12.345.678/0001-90" gives "ID112345678000000"
                // followed by the timestamp and the sequence. The CNPJ must have at least eight digits,
                // or Substring throws.
                return $"ID1{Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(reinfControle.Empresa.Cnpj).Substring(0, 8)}000000{DateTime.Now.Year.ToString("0000")}{DateTime.Now.Month.ToString("00")}{DateTime.Now.Day.ToString("00")}{DateTime.Now.Hour.ToString("00")}{DateTime.Now.Minute.ToString("00")}{DateTime.Now.Second.ToString("00")}{ProximaSequencia():00000}";
            }
        }

        /// <summary>
        /// Shared by every ObterId call in the process and changed only through Interlocked. It
        /// starts at 0, so the first id ends in 00001, and call number 100000 ends in 00001 again.
        /// </summary>
        private static int sequencia;

        /// <summary>The next event-id sequence, 1 to 99999 and again from 1, so that the ids of one batch differ.</summary>
        private static int ProximaSequencia() => (System.Threading.Interlocked.Increment(ref sequencia) - 1) % 99999 + 1;

        /// <summary>
        /// A procuração flag of 1 uses the office's certificate. Any other value uses the
        /// certificate stored on the matriz when there is one, else on the company. TipoCertificado
        /// falls back to 0 when not convertible.
        /// </summary>
        public static DomainModel.Geral.Certificado ObterCertificado(DomainModel.Geral.Empresa empresa)
        {
            if (empresa.Matriz != null)
            {
                // GetValueOrDefault turns a null flag into 0, which selects the entity's own
                // certificate.
                if (empresa.Matriz.EnvioESocialProcuracao.GetValueOrDefault() == 1)
                {
                    Escritorio matrizEscritorio = geralService.GetEscritorio();
                    return new DomainModel.Geral.Certificado()
                    {
                        NumeroCertificado = matrizEscritorio.NumeroCertificado,
                        SenhaCertificado = matrizEscritorio.SenhaCertificado,
                        TipoCertificado = ConvertUtils.ToInt32(matrizEscritorio.TipoCertificado, 0),
                        ModoCertificado = matrizEscritorio.ModoCertificado
                    };
                }
                else
                {
                    return new DomainModel.Geral.Certificado()
                    {
                        NumeroCertificado = empresa.Matriz.NumeroCertificado,
                        SenhaCertificado = empresa.Matriz.SenhaCertificado,
                        TipoCertificado = ConvertUtils.ToInt32(empresa.Matriz.TipoCertificado, 0),
                        ModoCertificado = empresa.Matriz.ModoCertificado
                    };
                }
            }
            else
            {
                if (empresa.EnvioESocialProcuracao.GetValueOrDefault() == 1)
                {
                    Escritorio matrizEscritorio = geralService.GetEscritorio();
                    return new DomainModel.Geral.Certificado()
                    {
                        NumeroCertificado = matrizEscritorio.NumeroCertificado,
                        SenhaCertificado = matrizEscritorio.SenhaCertificado,
                        TipoCertificado = ConvertUtils.ToInt32(matrizEscritorio.TipoCertificado, 0),
                        ModoCertificado = matrizEscritorio.ModoCertificado
                    };
                }
                else
                {
                    return new DomainModel.Geral.Certificado()
                    {
                        NumeroCertificado = empresa.NumeroCertificado,
                        SenhaCertificado = empresa.SenhaCertificado,
                        TipoCertificado = ConvertUtils.ToInt32(empresa.TipoCertificado, 0),
                        ModoCertificado = empresa.ModoCertificado
                    };
                }
            }
        }

        /// <summary>
        /// This builder and the three after it share one pattern: inscription type and number come
        /// from the control row's company, and somenteRaizCnpj (default true) cuts any type other
        /// than 2 and 3 to the CNPJ root. They differ only in the beneficiary or payer block they
        /// attach.
        /// </summary>
        public static Domain.Reinf.IdentificacaoEstabelecimentoPF ObterIdentificacaoEstabelecimento(ReinfControle reinfControle, bool somenteRaizCnpj = true)
        {
            var identificador = new Domain.Reinf.IdentificacaoEstabelecimentoPF();
            identificador.TipoInscricao = (Drararel.Framework.Core.Enumerador.Enumeradores.TipoInscricaoESocial)Drararel.Framework.Core.Convert.ConvertUtils.ToTipoInscricaoESocial(reinfControle.Empresa.TipoInscricaoId);
            if (reinfControle.Empresa.TipoInscricaoId == 2)
            {
                identificador.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(reinfControle.Empresa.Cpf);
            }
            else if (reinfControle.Empresa.TipoInscricaoId == 3)
            {
                identificador.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(reinfControle.Empresa.Cnpj);
            }
            else
            {
                // Passing somenteRaizCnpj as false sends the full CNPJ for these types.
                if (somenteRaizCnpj)
                {
                    identificador.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(reinfControle.Empresa.Cnpj).Substring(0, 8);
                }
                else
                {
                    identificador.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(reinfControle.Empresa.Cnpj);
                }
            }

            // This variant attaches payments from entry-service notes of the supplier in
            // ChaveSecundaria.
            identificador.IdentificacaoBeneficiario = ObterIdentificacaoBeneficiario(reinfControle);

            return identificador;
        }

        public static Domain.Reinf.IdentificacaoEstabelecimentoPF ObterIdentificacaoEstabelecimentoPF(ReinfControle reinfControle, bool somenteRaizCnpj = true)
        {
            var identificador = new Domain.Reinf.IdentificacaoEstabelecimentoPF();
            identificador.TipoInscricao = (Drararel.Framework.Core.Enumerador.Enumeradores.TipoInscricaoESocial)Drararel.Framework.Core.Convert.ConvertUtils.ToTipoInscricaoESocial(reinfControle.Empresa.TipoInscricaoId);
            if (reinfControle.Empresa.TipoInscricaoId == 2)
            {
                identificador.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(reinfControle.Empresa.Cpf);
            }
            else if (reinfControle.Empresa.TipoInscricaoId == 3)
            {
                identificador.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(reinfControle.Empresa.Cnpj);
            }
            else
            {
                if (somenteRaizCnpj)
                {
                    identificador.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(reinfControle.Empresa.Cnpj).Substring(0, 8);
                }
                else
                {
                    identificador.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(reinfControle.Empresa.Cnpj);
                }

            }

            // This variant attaches the payroll person: CPF, dependents and health-plan amounts.
            identificador.IdentificacaoBeneficiario = ObterIdentificacaoBeneficiarioPF(reinfControle);

            return identificador;
        }

        public static Domain.Reinf.IdentificacaoEstabelecimentoPJ ObterIdentificacaoEstabelecimentoPJ(ReinfControle reinfControle, bool somenteRaizCnpj = true)
        {
            var identificador = new Domain.Reinf.IdentificacaoEstabelecimentoPJ();
            identificador.TipoInscricao = (Drararel.Framework.Core.Enumerador.Enumeradores.TipoInscricaoESocial)Drararel.Framework.Core.Convert.ConvertUtils.ToTipoInscricaoESocial(reinfControle.Empresa.TipoInscricaoId);
            if (reinfControle.Empresa.TipoInscricaoId == 2)
            {
                identificador.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(reinfControle.Empresa.Cpf);
            }
            else if (reinfControle.Empresa.TipoInscricaoId == 3)
            {
                identificador.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(reinfControle.Empresa.Cnpj);
            }
            else
            {
                if (somenteRaizCnpj)
                {
                    identificador.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(reinfControle.Empresa.Cnpj).Substring(0, 8);
                }
                else
                {
                    identificador.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(reinfControle.Empresa.Cnpj);
                }
            }

            // This variant attaches per-nature retentions of the supplier in ChaveSecundaria.
            identificador.IdentificacaoBeneficiario = ObterIdentificacaoBeneficiarioPJ(reinfControle);

            return identificador;
        }

        public static Domain.Reinf.IdentificacaoEstabelecimentoRecebimento ObterIdentificacaoEstabelecimentoRecebimento(ReinfControle reinfControle, bool somenteRaizCnpj = true)
        {
            var identificador = new Domain.Reinf.IdentificacaoEstabelecimentoRecebimento();
            identificador.TipoInscricao = (Drararel.Framework.Core.Enumerador.Enumeradores.TipoInscricaoESocial)Drararel.Framework.Core.Convert.ConvertUtils.ToTipoInscricaoESocial(reinfControle.Empresa.TipoInscricaoId);
            if (reinfControle.Empresa.TipoInscricaoId == 2)
            {
                identificador.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(reinfControle.Empresa.Cpf);
            }
            else if (reinfControle.Empresa.TipoInscricaoId == 3)
            {
                identificador.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(reinfControle.Empresa.Cnpj);
            }
            else
            {
                if (somenteRaizCnpj)
                {
                    identificador.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(reinfControle.Empresa.Cnpj).Substring(0, 8);
                }
                else
                {
                    identificador.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(reinfControle.Empresa.Cnpj);
                }
            }

            // This variant attaches the paying source built from service output notes instead of a
            // beneficiary.
            identificador.IdentificacaoFontePagadora = ObterIdentificacaoFontePagadora(reinfControle);

            return identificador;
        }

        /// <summary>
        /// Reads the client in ChaveSecundaria (0 when not convertible) and all its service items
        /// of the period. It emits one IdentificacaoRendimento per nature-of-income code, dated at
        /// DataEvento.
        /// </summary>
        private static IdentificacaoFontePagadora ObterIdentificacaoFontePagadora(ReinfControle reinfControle)
        {
            var clienteFornecedor = escritaService.GetClienteFornecedor(ConvertUtils.ToInt32(reinfControle.ChaveSecundaria, 0));

            // ChaveSecundaria is converted with the same fallback as above, so the client and the
            // notes refer to the same id.
            var itens = escritaService.GetListServicoByEmpresaPeriodoClienteR4080(reinfControle.EmpresaId, reinfControle.Periodo, ConvertUtils.ToInt32(reinfControle.ChaveSecundaria, 0)).SelectMany(w => w.ItensServico);


            // NaturezaRendimentoReceita must be set on every item; the first item of each group
            // only supplies the code.
            var itensPorNatureza = itens.GroupBy(x => x.NaturezaRendimentoReceita.CodigoNaturezaRendimento).Select(g => g.First()).ToList();


            var fontePagadora = new IdentificacaoFontePagadora();
            fontePagadora.NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(clienteFornecedor.Cnpj);
            fontePagadora.IdentificacaoRendimento = new List<IdentificacaoRendimento>();
            foreach (var servico in itensPorNatureza)
            {
                var itensPorItem = itens.Where(w => w.NaturezaRendimentoReceita.CodigoNaturezaRendimento == servico.NaturezaRendimentoReceita.CodigoNaturezaRendimento);
                // The base sums positive BaseIrpjST, while gross and IR count only items with
                // positive IrpjST. Example: items (base 100, IR 1.5, value 100) and (base 50, no
                // IR, value 50) give base 150, gross 100 and IR 1.5.
                var fonte = new IdentificacaoRendimento()
                {
                    NaturezaRendimento = servico.NaturezaRendimentoReceita.CodigoNaturezaRendimento,
                    InformacaoRecebimento = new InformacaoRecebimento()
                    {
                        DataFatoGerador = reinfControle.DataEvento,
                        ValorBaseIR = itensPorItem.Where(w => (w.BaseIrpjST.HasValue && w.BaseIrpjST.Value > 0)).Sum(s => s.BaseIrpjST.Value),
                        ValorBruto = itensPorItem.Where(w => (w.IrpjST.HasValue && w.IrpjST.Value > 0)).Sum(s => s.ValorContabil),
                        ValorIR = itensPorItem.Where(w => (w.IrpjST.HasValue && w.IrpjST.Value > 0)).Sum(s => s.IrpjST).GetValueOrDefault()
                    }
                };

                fontePagadora.IdentificacaoRendimento.Add(fonte);
            }
            return fontePagadora;
        }

        /// <summary>
        /// Builds the beneficiary from entry-service notes of the supplier in ChaveSecundaria: one
        /// IdentificacaoPagamento per nature code, each listing the notes filed under it.
        /// </summary>
        private static Domain.Reinf.IdentificacaoBeneficiarioPF ObterIdentificacaoBeneficiario(ReinfControle reinfControle)
        {
            Domain.Reinf.IdentificacaoBeneficiarioPF beneficiarioPF;
            var clienteFornecedor = escritaService.GetClienteFornecedor(ConvertUtils.ToInt32(reinfControle.ChaveSecundaria, 0));
            beneficiarioPF = new Domain.Reinf.IdentificacaoBeneficiarioPF()
            {
                CpfCnpj = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(clienteFornecedor.Cnpj)
            };

            var escrita = escritaService.GetListEntradaServicoByEmpresaPeriodoClienteR4010(reinfControle.EmpresaId, reinfControle.Periodo, ConvertUtils.ToInt32(reinfControle.ChaveSecundaria, 0));
            // Collects the distinct nature codes across all items of all notes.
            var itens = escrita.SelectMany(w => w.ItensEntradaServico).GroupBy(x => x.NaturezaRendimentoReceita.CodigoNaturezaRendimento).Select(g => g.First()).ToList();
            // With no notes, IdentificacaoPagamento is left unset rather than empty.
            if (escrita.Count > 0)
            {
                beneficiarioPF.IdentificacaoPagamento = new List<Domain.Reinf.IdentificacaoPagamento>();
                var lista = new List<Domain.Reinf.IdentificacaoPagamento>();
                foreach (var servico in itens)
                {
                    // A note is filed under the code of its first item only. A note whose items
                    // carry two codes appears once, under its first code, and a code found only on
                    // later items gets a payment with no notes.
                    var itensPorItem = escrita.Where(w => w.ItensEntradaServico.FirstOrDefault().NaturezaRendimentoReceita.CodigoNaturezaRendimento == servico.NaturezaRendimentoReceita.CodigoNaturezaRendimento);
                    var pagamento = new Domain.Reinf.IdentificacaoPagamento()
                    {
                        NaturezaRendimento = servico.NaturezaRendimentoReceita.CodigoNaturezaRendimento,
                        InformacaoPagamentoPF = new List<Domain.Reinf.InformacaoPagamentoPF>()
                    };

                    foreach (var nota in itensPorItem)
                    {
                        var informacoes = new Domain.Reinf.InformacaoPagamentoPF();
                        var vlIr = nota.ItensEntradaServico.Where(w => w.IrpjST.HasValue).Sum(s => s.IrpjST.Value);

                        informacoes.DataFatoGerador = nota.DataEmissao;
                        // The competence date is set only for codes 1000 to 1999: code 1001 takes
                        // the note's Periodo, and 3001 leaves it null.
                        informacoes.DataCompetencia = pagamento.NaturezaRendimento >= 1000 && pagamento.NaturezaRendimento < 2000 ? nota.Periodo : default(DateTime?);
                        informacoes.ValorRendimentoBruto = nota.ValorTotal;
                        informacoes.ValorImpostoRenda = nota.ItensEntradaServico.Where(w => w.IrpjST.HasValue).Sum(s => s.IrpjST.Value);
                        // Taxable income equals the note total only when the IR summed above is
                        // positive; otherwise it stays null.
                        informacoes.ValorRendimentoTributavel = vlIr > 0 ? nota.ValorTotal : default(double?);

                        // Items with nature code 12001 add an exempt-income entry of type 12
                        // holding their ValorContabil sum, besides the note's other values.
                        if (nota.ItensEntradaServico.Where(w => w.NaturezaRendimentoReceita.CodigoNaturezaRendimento == 12001).Any())
                        {
                            informacoes.RendimentoIsento = new List<Domain.Reinf.RendimentoIsento>();
                            informacoes.RendimentoIsento.Add(new Domain.Reinf.RendimentoIsento()
                            {
                                Tipo = 12,
                                Valor = nota.ItensEntradaServico.Where(w => w.NaturezaRendimentoReceita.CodigoNaturezaRendimento == 12001).Sum(s => s.ValorContabil),
                            });
                        }

                        pagamento.InformacaoPagamentoPF.Add(informacoes);
                    }
                    lista.Add(pagamento);
                }
                beneficiarioPF.IdentificacaoPagamento = lista;
            }

            return beneficiarioPF;
        }

        /// <summary>
        /// Builds the legal-entity beneficiary. Items of the supplier's entry-service notes are
        /// grouped by nature code, and each code becomes one payment dated at DataEvento with gross
        /// and retention sums.
        /// </summary>
        private static Domain.Reinf.IdentificacaoBeneficiarioPJ ObterIdentificacaoBeneficiarioPJ(ReinfControle reinfControle)
        {
            var clienteFornecedor = escritaService.GetClienteFornecedor(ConvertUtils.ToInt32(reinfControle.ChaveSecundaria, 0));
            var fornecedor = new Domain.Reinf.IdentificacaoBeneficiarioPJ() { CpfCnpj = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(clienteFornecedor.Cnpj) };
            // Items of all notes are flattened before grouping, so one code collects items from
            // several notes.
            var itens = escritaService.GetListEntradaServicoByEmpresaPeriodoClienteR4020(reinfControle.EmpresaId, reinfControle.Periodo, ConvertUtils.ToInt32(reinfControle.ChaveSecundaria, 0)).SelectMany(w => w.ItensEntradaServico);
            var itensPorItem = itens.GroupBy(x => x.NaturezaRendimentoReceita.CodigoNaturezaRendimento).Select(g => g.First()).ToList();
            fornecedor.CpfCnpj = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(clienteFornecedor.Cnpj);
            fornecedor.IdentificacaoPagamento = new List<Domain.Reinf.IdentificacaoPagamentoPJ>();
            foreach (var nota in itensPorItem)
            {
                var itensPorNota = itens.Where(w => w.NaturezaRendimentoReceita.CodigoNaturezaRendimento == nota.NaturezaRendimentoReceita.CodigoNaturezaRendimento);
                // PIS and COFINS bases come from items with a positive retention, and a summed
                // base of 0 falls back to those items' ValorContabil. Example: two PIS-retaining
                // items with BasePis 0 and values 300 and 200 give a base of 500.
                var basePis = itensPorNota.Where(w => w.PisST > 0).Sum(s => s.BasePis);
                var valorBasePP = basePis == 0 ? itensPorNota.Where(w => w.PisST > 0).Sum(s => s.ValorContabil) : basePis;
                var baseCofins = itensPorNota.Where(w => w.CofinsST > 0).Sum(s => s.BaseCofins);
                var valorBaseCofins = baseCofins == 0 ? itensPorNota.Where(w => w.CofinsST > 0).Sum(s => s.ValorContabil) : baseCofins;
                // Each amount becomes null unless positive, so a code without a given retention
                // omits that field. When any item retains IR, the IR base sums BaseIrpjST over all
                // items of the code; the CSLL base uses ValorContabil of all items.
                fornecedor.IdentificacaoPagamento.Add(new Domain.Reinf.IdentificacaoPagamentoPJ()
                {
                    NaturezaRendimento = itensPorNota.FirstOrDefault().NaturezaRendimentoReceita.CodigoNaturezaRendimento,
                    InformacaoPagamentoPJ = new Domain.Reinf.InformacaoPagamentoPJ()
                    {
                        DataFatoGerador = reinfControle.DataEvento,
                        ValorBruto = itensPorNota.Sum(s => s.ValorContabil),
                        Retencao = new Domain.Reinf.Retencao()
                        {
                            ValorBaseIR = itensPorNota.Where(w => w.IrpjST > 0).Count() > 0 ? itensPorNota.Sum(s => s.BaseIrpjST) : default(double?),
                            ValorBasePP = valorBasePP > 0 ? valorBasePP : default(double?),
                            ValorBaseCofins = valorBaseCofins > 0 ? valorBaseCofins : default(double?),
                            ValorBaseCSLL = itensPorNota.Where(w => w.CsllST > 0).Count() > 0 ? itensPorNota.Sum(s => s.ValorContabil) : default(double?),
                            ValorIR = itensPorNota.Sum(s => s.IrpjST.GetValueOrDefault()) > 0 ? itensPorNota.Sum(s => s.IrpjST.GetValueOrDefault()) : default(double?),
                            ValorCofins = itensPorNota.Sum(s => s.CofinsST.GetValueOrDefault()) > 0 ? itensPorNota.Sum(s => s.CofinsST.GetValueOrDefault()) : default(double?),
                            ValorCSLL = itensPorNota.Sum(s => s.CsllST.GetValueOrDefault()) > 0 ? itensPorNota.Sum(s => s.CsllST.GetValueOrDefault()) : default(double?),
                            ValorPP = itensPorNota.Sum(s => s.PisST.GetValueOrDefault()) > 0 ? itensPorNota.Sum(s => s.PisST.GetValueOrDefault()) : default(double?),
                            ValorBaseAgregado = itensPorNota.Where(w => w.AgregadoST > 0).Count() > 0 ? itensPorNota.Sum(s => s.BaseAgregadoST) : default(double?),
                            ValorAgregado = itensPorNota.Sum(s => s.AgregadoST) > 0 ? itensPorNota.Sum(s => s.AgregadoST.GetValueOrDefault()) : default(double?)
                        }
                    }
                });
            }
            return fornecedor;
        }

        /// <summary>
        /// Builds the natural-person beneficiary from payroll: the partner id in ChaveSecundaria (0
        /// when not convertible) selects the worker and the worker's health-plan amounts for the
        /// period.
        /// </summary>
        private static Domain.Reinf.IdentificacaoBeneficiarioPF ObterIdentificacaoBeneficiarioPF(ReinfControle reinfControle)
        {
            // Both reads use the same partner id; the worker must exist, since its CPF and
            // Dependente are read without a check.
            var planoSaude = folhaService.GetPlanoSaudeValorByEmpresaSocioPeriodo(reinfControle.EmpresaId, ConvertUtils.ToInt32(reinfControle.ChaveSecundaria, 0), reinfControle.Periodo);
            var pessoa = FolhaService.GetTrabalhadorBySocioId(reinfControle.EmpresaId, ConvertUtils.ToInt32(reinfControle.ChaveSecundaria, 0));
            var pessoaFisica = new Domain.Reinf.IdentificacaoBeneficiarioPF() { CpfCnpj = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(pessoa.CPF) };
            // Dependents are attached only when the worker has some; otherwise Dependentes keeps
            // its default.
            if (pessoa.Dependente.Count > 0)
            {
                pessoaFisica.Dependentes = new List<Domain.Reinf.DependenteBeneficiario>();
                foreach (var item in pessoa.Dependente)
                {
                    var dependente = new Domain.Reinf.DependenteBeneficiario
                    {
                        Cpf = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(item.CPF),
                        RelacaoDependencia = item.Parentesco.TipoESocial
                    };
                    pessoaFisica.Dependentes.Add(dependente);
                }
            }
            // Each plan amount row becomes its own operator entry, so one operator with several
            // rows appears several times.
            pessoaFisica.IdentificacaoOperadoraSaude = new List<Domain.Reinf.IdentificacaoOperadoraSaude>();
            foreach (var plano in planoSaude)
            {
                var operadoraSaude = new Domain.Reinf.IdentificacaoOperadoraSaude
                {
                    NumeroInscricao = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(plano.PlanoSaude.CNPJ),
                    RegistroANS = plano.PlanoSaude.RegistroANS,
                    ValorSaude = plano.Valor
                };

                // A row tied to a dependent also lists that dependent's CPF with the same amount
                // as the operator entry. The entry is new on each row, so the list holds exactly
                // that one dependent.
                if (plano.DependenteId.HasValue)
                {
                    if (operadoraSaude.InformacaoDependente == null)
                    {
                        operadoraSaude.InformacaoDependente = new List<Domain.Reinf.InformacaoDependente>();
                    }

                    var info = new Domain.Reinf.InformacaoDependente()
                    {
                        Cpf = Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(plano.Dependente.CPF),
                        Valor = plano.Valor
                    };
                    operadoraSaude.InformacaoDependente.Add(info);

                    pessoaFisica.IdentificacaoOperadoraSaude.Add(operadoraSaude);
                }
                else
                {
                    pessoaFisica.IdentificacaoOperadoraSaude.Add(operadoraSaude);
                }
            }

            return pessoaFisica;
        }

        /// <summary>
        /// The opening or closing indicator is ChaveSecundaria as an int, or 1 when it cannot be
        /// converted.
        /// </summary>
        public static Domain.Reinf.R4099.InformacaoFechamento ObterInformacaoFechamentoR4099(ReinfControle reinfControle)
        {
            var fechamento = new Domain.Reinf.R4099.InformacaoFechamento()
            {
                IndicativoFechamentoReabertura = ConvertUtils.ToInt32(reinfControle.ChaveSecundaria, 1)
            };
            return fechamento;
        }
    }
#pragma warning restore 1591
}

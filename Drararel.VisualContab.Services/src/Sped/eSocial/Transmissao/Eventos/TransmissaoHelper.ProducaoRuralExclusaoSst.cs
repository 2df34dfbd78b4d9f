/*
 * Builds eSocial payload objects from domain records: a partner's dependents, rural production
 * sales for the company's period, an event exclusion, an occupational health exam and an
 * exposure-to-risk record. Each method reads only its argument, except the rural sales path, which
 * also loads the period's sales through the static escritaService, and returns a newly built
 * object, so no call order is required. The sales path groups sales by buyer inscription type,
 * then by buyer document. It sums item values into invoices, per-buyer amounts and per-type
 * totals.
 */
using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extender;
using Drararel.Framework.Core.Utils;
using Drararel.Framework.Utils;
using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.eSocial.S1260;
using Drararel.VisualContab.DomainModel.eSocial.S2220;
using Drararel.VisualContab.DomainModel.eSocial.S2240;
using Drararel.VisualContab.DomainModel.eSocial.S3000;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.Services.EscritaFiscal;
using System;
using System.Collections.Generic;
using System.Linq;
using Drararel.VisualContab.DomainModel.EscritaFiscal;
using Drararel.Framework.Core.Extensions;
using Drararel.VisualContab.DomainModel.FolhaPagamento.SST;
using Drararel.VisualContab.DomainModel.FolhaPagamento.SST.AmbienteTrabalho;
using Medico = Drararel.VisualContab.DomainModel.eSocial.S2220.Medico;
using InformacaoAmbienteTrabalho = Drararel.VisualContab.DomainModel.eSocial.S2240.InformacaoAmbienteTrabalho;
using Epi = Drararel.VisualContab.DomainModel.eSocial.S2240.Epi;
using AgenteNocivo = Drararel.VisualContab.DomainModel.eSocial.S2240.AgenteNocivo;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public partial class TransmissaoHelper
    {
        /// <summary>
        /// Maps each dependent of the partner to a Dependente in source order, turning flags into
        /// "S"/"N" strings; a partner with no dependents yields an empty list.
        /// </summary>
        private static List<Dependente> ObterDependentes(Socio socio)
        {
            var retorno = new List<Dependente>();

            foreach (var item in socio.Dependente)
            {
                // CPF keeps only its digits and becomes null when none remain. TipoDependente is
                // the parentage code padded to two digits (3 gives "03"). DependenteIRRF is "S"
                // for any nonzero IRPF. DependenteSalarioFamilia is "S" only when DataBaixa is set
                // and later than the current time. Incapaz counts as 0 when ConvertUtils cannot
                // convert it.
                retorno.Add(new Dependente
                {
                    CpfDependente = !string.IsNullOrEmpty(item.CPF) && StringUtils.SomenteNumeros(item.CPF).Length > 0 ? StringUtils.SomenteNumeros(item.CPF) : null,
                    TipoDependente = item.Parentesco.TipoESocial.ToString("00"),
                    DataNascimento = !item.DataNascimento.HasValue ? item.DataNascimento = null : item.DataNascimento,
                    DependenteIRRF = item.IRPF == 0 ? "N" : "S",
                    DependenteSalarioFamilia = item.DataBaixa.HasValue && item.DataBaixa > DateTime.Now ? "S" : "N",
                    IncapacidadeTrabalho = ConvertUtils.ToInt32(item.Incapaz, 0) == 0 ? "N" : "S",
                    NomeDependente = item.Nome
                });
            }

            return retorno;
        }

        /// <summary>
        /// Public entry for the rural production sales payload; all content comes from the helper
        /// below.
        /// </summary>
        public static InformacaoComercializacaoProducaoRural ObterInformacaoComercializacaoProducaoRural(ESocialControle eSocialControle)
        {
            var test = new InformacaoComercializacaoProducaoRural()
            {

                IdentificacaoEstabelecimento = ObterIdentificacaComercializacaoProducaoRural(eSocialControle),
            };

            return test;
        }

        /// <summary>
        /// Builds the establishment block: the company's inscription number plus one
        /// TipoComercializacao per distinct buyer inscription type found among the period's sales.
        /// </summary>
        private static IdentificacaoEstabelecimentoComercializacaoRural ObterIdentificacaComercializacaoProducaoRural(ESocialControle eSocialControle)
        {
            // Every total below is derived from this one list of the company's sales for the
            // control's period.
            var saidaServicoProducaoRural = escritaService.GetListSaidaByEmpresaPeridodoProducaoRural(eSocialControle.EmpresaId, eSocialControle.Periodo);

            IdentificacaoEstabelecimentoComercializacaoRural identificacaoEstabelecimento = new IdentificacaoEstabelecimentoComercializacaoRural();

            // The establishment number comes from the CAEPF when the establishment inscription
            // type converts to 3; otherwise it comes from the CNPJ. In both cases only digits are
            // kept.
            if (ConvertUtils.ToTipoInscricaoESocialEstabelecimento(eSocialControle.Empresa.TipoInscricaoId) == 3)
            {
                identificacaoEstabelecimento.NumeroInscricao = StringUtils.SomenteNumeros(eSocialControle.Empresa.Caepf);
            }
            else
            {
                identificacaoEstabelecimento.NumeroInscricao = StringUtils.SomenteNumeros(eSocialControle.Empresa.Cnpj);
            }

            // One pass per distinct buyer TipoInscricaoId; the first sale of each group serves
            // only as the source of that type id.
            foreach (var itemSaidas in saidaServicoProducaoRural.GroupBy(x => x.ClienteFornecedor.TipoInscricaoId).Select(x => x.First()))
            {
                // This builds one representative sale per buyer document (Cnpj) within the
                // current inscription type. Each buyer is therefore processed once, even when it
                // has several invoices.
                var saidasDoTipo = saidaServicoProducaoRural.Where(x => x.ClienteFornecedor.TipoInscricaoId == itemSaidas.ClienteFornecedor.TipoInscricaoId);
                var saidasPorCliente = saidasDoTipo.GroupBy(x => x.ClienteFornecedor.Cnpj).Select(x => x.First());

                // Buyer type id 1 gives indicative 3; any other id gives 2.
                var tipoComercializacao = new TipoComercializacao { IndicativoComercializacao = itemSaidas.ClienteFornecedor.TipoInscricaoId == 1 ? 3 : 2 };

                // Since the line above only produces 3 or 2, this branch runs exactly for buyer
                // type id 1, and all other types take the plain-sum branch.
                if (tipoComercializacao.IndicativoComercializacao.In(3, 7, 8))
                {
                    tipoComercializacao.IdentificacaoAdquirenteProducao = new List<IdentificacaoAdquirenteProducao>();

                    // Running total shared across all buyers of this type; it feeds
                    // ValorTotalComercializacao.
                    double valorTotalComercializacao = 0;

                    // Each iteration builds one acquirer entry for one distinct buyer document.
                    foreach (var saidasPorTipo in saidasPorCliente)
                    {
                        IdentificacaoAdquirenteProducao identificacaoAdquirente = new IdentificacaoAdquirenteProducao();
                        identificacaoAdquirente.TipoInscricao = (Enumeradores.TipoInscricaoESocial)ConvertUtils.ToTipoInscricaoESocial(saidasPorTipo.ClienteFornecedor.TipoInscricaoId);
                        identificacaoAdquirente.NumeroInscricao = StringUtils.SomenteNumeros(saidasPorTipo.ClienteFornecedor.Cnpj);

                        // saidasPorCliente holds one sale per document, all of this type, so this
                        // filter matches a single sale and the body runs once per buyer.
                        foreach (var saidasClienteFornecedor in saidasPorCliente.Where(x => x.ClienteFornecedor.TipoInscricaoId == itemSaidas.ClienteFornecedor.TipoInscricaoId && x.ClienteFornecedor.Cnpj == saidasPorTipo.ClienteFornecedor.Cnpj))
                        {
                            // Invoice list of the acquirer being built; it is filled from the
                            // matching sales below.
                            identificacaoAdquirente.NotasFiscais = new List<Nfs>();

                            double valorComercializacao = 0;

                            // Invoices are matched by buyer document alone, across the whole sales
                            // list rather than only sales of the current type.
                            foreach (var itemSaida in saidaServicoProducaoRural.Where(x => x.ClienteFornecedor.Cnpj == saidasClienteFornecedor.ClienteFornecedor.Cnpj))
                            {
                                // Gross value of an invoice is the sum of its items'
                                // ValorContabil; a sale with no items contributes 0.
                                var somatorioItemValorContabil = 0d;
                                foreach (var itemSaidaProdutoRural in itemSaida.ItensSaida)
                                {
                                    somatorioItemValorContabil += itemSaidaProdutoRural.ValorContabil;
                                }
                                var nfs = new Nfs()
                                {
                                    DataEmissao = itemSaida.DataEmissao,
                                    NumeroDocumento = itemSaida.Numero,
                                };

                                // Serie is set only when it has non-blank text, and it is stored
                                // untrimmed.
                                if (!string.IsNullOrEmpty(itemSaida.Serie.Trim()))
                                {
                                    nfs.Serie = itemSaida.Serie;
                                }

                                nfs.ValorBruto = somatorioItemValorContabil;
                                // Deduction amounts are filled only when the company's own
                                // inscription type converts to 1; other companies send the invoice
                                // with gross value alone.
                                if (ConvertUtils.ToTipoInscricaoESocial(eSocialControle.Empresa.TipoInscricaoId) == 1)
                                {
                                    // Rates depend on the control period's position relative to
                                    // the cutoff in the code. For a gross value of 1000, an
                                    // earlier period gives 17.00 and 1.00, and a later one gives
                                    // 18.70 and 1.10.
                                    if (eSocialControle.Periodo < new DateTime(2026, 04, 01))
                                    {
                                        nfs.ValorCPDescPR = ConvertUtils.ToDecimal_2Casas(nfs.ValorBruto * 0.017);
                                        nfs.ValorRatDescPR = ConvertUtils.ToDecimal_2Casas(nfs.ValorBruto * 0.001);
                                    }
                                    else
                                    {
                                        nfs.ValorCPDescPR = ConvertUtils.ToDecimal_2Casas(nfs.ValorBruto * 0.0187);
                                        nfs.ValorRatDescPR = ConvertUtils.ToDecimal_2Casas(nfs.ValorBruto * 0.0011);
                                    }

                                    // Same rate in both periods: a gross value of 1000 gives 2.50.
                                    nfs.ValorSenarDesc = ConvertUtils.ToDecimal_2Casas(nfs.ValorBruto * 0.0025);

                                }

                                // Buyers whose type is CPF get no invoice entries, yet their gross
                                // values still count in both totals below.
                                if (identificacaoAdquirente.TipoInscricao != Enumeradores.TipoInscricaoESocial.CPF)
                                {
                                    identificacaoAdquirente.NotasFiscais.Add(nfs);
                                }

                                valorTotalComercializacao += nfs.ValorBruto;
                                valorComercializacao += nfs.ValorBruto;
                            }

                            // The per-buyer amount is the sum of its invoices' gross values. The
                            // type total is reassigned after each buyer, so after the last one it
                            // holds the sum over all buyers.
                            identificacaoAdquirente.ValorComercializacao = valorComercializacao;
                            tipoComercializacao.ValorTotalComercializacao = valorTotalComercializacao;
                            tipoComercializacao.IdentificacaoAdquirenteProducao.Add(identificacaoAdquirente);

                        }
                    }
                }
                else
                {
                    // This sums every sale of the buyers of this inscription type.
                    tipoComercializacao.ValorTotalComercializacao = saidasDoTipo.Sum(x => x.ValorTotal);
                }

                // Every distinct buyer type adds exactly one entry, whichever branch filled it.
                identificacaoEstabelecimento.TipoComercializacao.Add(tipoComercializacao);

            }

            return identificacaoEstabelecimento;

        }

        /// <summary>
        /// Builds the exclusion block from the event type to delete and its receipt; which
        /// identifiers are added depends on TipoEventoExcluirId.
        /// </summary>
        public static InformacaoExclusao ObterInformacaoExclusao(ESocialControle eSocialControle)
        {
            var informacaoExclusao = new InformacaoExclusao();

            informacaoExclusao.TipoEvento = eSocialControle.TipoEventoExcluir.Descricao;
            informacaoExclusao.NumeroReciboEvento = eSocialControle.NumeroReciboRetificarExcluir;

            // Ids outside this list get only the event type and receipt number.
            if (eSocialControle.TipoEventoExcluirId.In(12, 13, 15, 17, 19, 23, 24, 25, 26, 27, 28, 29, 30, 31, 33, 34, 35, 36, 37, 38, 39, 40))
            {
                // Within the list, every id except 17, 19 and 23 needs the worker's CPF.
                if (!eSocialControle.TipoEventoExcluirId.In(17, 19, 23))
                {
                    informacaoExclusao.IdentificacaoTrabalhador = new IdentificacaoTrabalhador();
                    // The CPF is taken from the first ESocialExclusao entry only and reduced to
                    // digits.
                    informacaoExclusao.IdentificacaoTrabalhador.CpfTrabalhador = StringUtils.SomenteNumeros(eSocialControle.ESocialExclusao.FirstOrDefault().CPF).ToString();
                }

                // Ids 12, 15, 17, 19 and 23 also carry the payroll period being excluded.
                if (eSocialControle.TipoEventoExcluirId.In(12, 15, 17, 19, 23))
                {
                    if (eSocialControle.TipoEventoExcluirId.In(12, 19))
                    {
                        // Ids 12 and 19 also set IndicativoApuracao: 2 when the control Tipo
                        // equals Eventos_Periodicos_13_Salario, otherwise 1.
                        informacaoExclusao.IdentificacaoFolhaPagto = new IdentificacaoFolhaPagto { IndicativoApuracao = eSocialControle.Tipo == (int)EnumESocialMensagemRetornoTipo.Eventos_Periodicos_13_Salario ? 2 : 1, PeriodoApuracao = eSocialControle.Periodo };
                    }
                    else
                    {
                        // Ids 15, 17 and 23 send the period without an IndicativoApuracao.
                        informacaoExclusao.IdentificacaoFolhaPagto = new IdentificacaoFolhaPagto { PeriodoApuracao = eSocialControle.Periodo };
                    }

                }

            }
            return informacaoExclusao;
        }

        /// <summary>
        /// Converts an ASO record into the exam payload: ASO date and result, one Exame per
        /// ASOExames entry in source order, the examining physician, and an optional monitoring
        /// physician.
        /// </summary>
        public static InformacaoExameMedicoOcupacional ObterInformacaoExameMedicoOcupacional(ASO aso)
        {

            var exameMedico = new InformacaoExameMedicoOcupacional();

            // A missing exam type is sent as 0.
            exameMedico.Tipo = aso.Tipo ?? 0;

            var asoS2220 = new Aso();
            asoS2220.DataAso = aso.DataAso;
            // A missing ASO result defaults to 1; the exam result and order below also default to
            // 1.
            asoS2220.Resultado = aso.Resultado ?? 1;

            foreach (var itemExameASO in aso.ASOExames)
            {
                var exame = new Exame();
                exame.DataExame = itemExameASO.DataExame;
                // The procedure id is formatted to at least four digits, so 25 becomes "0025". A
                // null id throws here.
                exame.ProcRealizado = itemExameASO.ProcedimentoId!.Value!.ToString("0000");
                // An empty observation becomes null, so the field is left out rather than sent
                // blank.
                exame.ObsProc = (string.IsNullOrEmpty(itemExameASO.Observacao) ? null : itemExameASO.Observacao);
                exame.OrdExame = itemExameASO.Ordem ?? 1;
                exame.IndicacaoResultado = itemExameASO.Resultado ?? 1;
                asoS2220.Exame.Add(exame);
            }

            // The examining physician is always copied, so aso.Medico has to be present.
            var medico = new Medico();
            medico.Nome = aso.Medico.Nome;
            medico.NumeroCRM = aso.Medico.CRM;
            medico.UfCRM = aso.Medico.UF;
            asoS2220.Medico = medico;

            // The monitoring block is added only when a responsible physician is linked; its CPF
            // is reduced to digits and becomes null when none remain.
            if (aso.MedicoResponsavel != null)
            {
                exameMedico.ResponsavelMonitoramento = new ResponsavelMonitoramento
                {
                    Nome = aso.MedicoResponsavel.Nome,
                    Cpf = !string.IsNullOrEmpty(aso.MedicoResponsavel.CPF) && StringUtils.SomenteNumeros(aso.MedicoResponsavel.CPF).Length > 0 ? StringUtils.SomenteNumeros(aso.MedicoResponsavel.CPF) : null,
                    NumeroCRM = aso.MedicoResponsavel.CRM,
                    UfCRM = aso.MedicoResponsavel.UF,
                };
            }

            exameMedico.Aso = asoS2220;
            return exameMedico;
        }

        /// <summary>
        /// This overload takes an exposure record and builds the risk-exposure payload:
        /// environment, one activity, each harmful agent with its protection data, the responsible
        /// persons and an optional note.
        /// </summary>
        public static InformacaoExposicaoRisco ObterInformacaoExameMedicoOcupacional(ExposicaoRisco exposicaoRisco)
        {
            var informacao = new InformacaoExposicaoRisco();
            informacao.DataInicioCondicao = exposicaoRisco.DataInicioCondicao;
            // Inscription type 2 is sent as 3; every other type id is passed through unchanged.
            informacao.InformacaoAmbiente = new InformacaoAmbienteTrabalho
            {
                LocalAmbiente = exposicaoRisco.TipoLocalAmbiente,
                DescricaoSetor = exposicaoRisco.Setor,
                TipoInscricaoId = exposicaoRisco.TipoInscricaoId == 2 ? 3 : exposicaoRisco.TipoInscricaoId,
                Inscricao = StringUtils.SomenteNumeros(exposicaoRisco.CNPJ),
            };
            // Exactly one activity entry is added, holding the record's Atividade text.
            informacao.InformacaoAtividadeDesempenhada.Add(new InformacaoAtividadeDesempenhada { DescricaoAtividade = exposicaoRisco.Atividade });

            // Each harmful agent becomes one AgenteNocivo in source order.
            foreach (var item in exposicaoRisco.ExposicaoRiscoAgenteNocivos)
            {
                var listEpi = new List<Epi>();
                // EPI lines come only from the agent's first protection-info record; any later
                // records are ignored. Empty descriptions become null.
                if (item.ExposicaoRiscoInfoEpis.Count > 0)
                {
                    foreach (var itemEpi in item.ExposicaoRiscoInfoEpis.FirstOrDefault().ExposicaoRiscoEpis)
                    {
                        listEpi.Add(new Epi
                        {
                            Descricao = itemEpi.DescricaoEPI.Length > 0 ? itemEpi.DescricaoEPI : null,
                            DocumentoAvaliacao = itemEpi.DocumentoAprovacao.Length > 0 ? itemEpi.DocumentoAprovacao : null,
                        });

                    }
                }

                var listEpiComplementar = new List<EpiComplementar>();
                // Complementary EPI answers come from that same first record, each flag passed
                // through ToStringSN.
                if (item.ExposicaoRiscoInfoEpis.Count > 0)
                {
                    foreach (var itemEpiComplemento in item.ExposicaoRiscoInfoEpis.FirstOrDefault().ExposicaoRiscoEpiComplementos)
                    {
                        listEpiComplementar.Add(new EpiComplementar
                        {
                            MedidaProtecao = itemEpiComplemento.MedidaProtecao.ToStringSN(),
                            Higienizacao = itemEpiComplemento.Higienizacao.ToStringSN(),
                            CondicaoFuncionamento = itemEpiComplemento.CondicaoFuncionamento.ToStringSN(),
                            PeriodicidadeTroca = itemEpiComplemento.PeriodicidadeTroca.ToStringSN(),
                            PrazoValidade = itemEpiComplemento.PrazoValidade.ToStringSN(),
                            UsoIninterrupto = itemEpiComplemento.UsoIninterrupto.ToStringSN(),
                        });
                    }
                }

                var agenteNocivo = new AgenteNocivo();
                agenteNocivo.CodigoAgenteNocivo = item.AgenteNocivo.Codigo;
                // Here and below, optional texts that are empty are sent as null.
                agenteNocivo.DescricaoAgenteNocivo = item.DescricaoAgenteNocivo.Length > 0 ? item.DescricaoAgenteNocivo : null;
                agenteNocivo.TipoAvaliacao = item.TipoAvaliacao;
                // Intensity and tolerance limit are copied only when greater than zero, so a zero
                // reading leaves the field unset.
                if (item.IntensidadeConcentracao > 0)
                {
                    agenteNocivo.IntensidadeConcentracao = item.IntensidadeConcentracao;
                }
                if (item.LimiteTolerancia > 0)
                {
                    agenteNocivo.LimiteTolerancia = item.LimiteTolerancia;
                }
                agenteNocivo.TecnicaMedicao = item.TecnicaMedicao.Length > 0 ? item.TecnicaMedicao : null;
                agenteNocivo.UnidadeMedida = item.UnidadeId;
                agenteNocivo.ProcessoJudicial = item.ProcessoJudicial.Length > 0 ? item.ProcessoJudicial : null;
                // Without any protection-info record the agent carries no EquipamentoProtecao
                // block at all, not even empty lists.
                if (item.ExposicaoRiscoInfoEpis.Count > 0)
                {
                    agenteNocivo.EquipamentoProtecao = new EquipamentoProtecao();
                    agenteNocivo.EquipamentoProtecao.UtilizaEPC = item.ExposicaoRiscoInfoEpis.FirstOrDefault().UtilizaEpc;
                    // EPC efficacy is filled only when UtilizaEPC equals 2; the EPI efficacy below
                    // follows the same rule with UtilizaEPI.
                    if (agenteNocivo.EquipamentoProtecao.UtilizaEPC == 2)
                    {
                        agenteNocivo.EquipamentoProtecao.EficaciaEPC = item.ExposicaoRiscoInfoEpis.FirstOrDefault().EficaciaEpc.ToStringSN();
                    }
                    agenteNocivo.EquipamentoProtecao.UtilizaEPI = item.ExposicaoRiscoInfoEpis.FirstOrDefault().UtilizaEpi;
                    if (agenteNocivo.EquipamentoProtecao.UtilizaEPI == 2)
                    {
                        agenteNocivo.EquipamentoProtecao.EficaciaEPI = item.ExposicaoRiscoInfoEpis.FirstOrDefault().EficaciaEpi.ToStringSN();
                    }
                    // The two lists built above are attached here and may be empty when the first
                    // record has no entries.
                    agenteNocivo.EquipamentoProtecao.Epi = listEpi;
                    agenteNocivo.EquipamentoProtecao.EpiComplementar = listEpiComplementar;
                }
                informacao.AgenteNocivo.Add(agenteNocivo);
            }

            // Each responsible person becomes one entry. Their CPF is reduced to digits, an empty
            // class description becomes null, and the class code is sent as its string form.
            var responsavelRegistro = new List<ResponsavelRegistro>();
            foreach (var item in exposicaoRisco.Responsaveis)
            {
                responsavelRegistro.Add(new ResponsavelRegistro
                {
                    Cpf = StringUtils.SomenteNumeros(item.CPF),
                    DescricaoOC = item.DescricaoOrgaoClasse.Length > 0 ? item.DescricaoOrgaoClasse : null,
                    IdentificacaoOC = item.OrgaoClasse.ToString(),
                    NumeroOC = item.NumeroOrgaoClasse,
                    UfOC = item.UfOrgaoClasse,
                });
            }
            informacao.ResponsavelRegistro = responsavelRegistro;

            // The observation block is created only for a non-empty note, otherwise it stays
            // absent.
            if (exposicaoRisco.Observacao.Length > 0)
            {
                informacao.ObservacaoExposicaoRisco = new ObservacaoExposicaoRisco
                {
                    ObservacaoComplementar = exposicaoRisco.Observacao,
                };
            }
            return informacao;
        }
    }
}

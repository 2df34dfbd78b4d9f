/*
 * Builds the complementary blocks of an eSocial termination event from payroll data. The largest
 * method finds the payslips that reference a given payslip through folhaService and groups them by
 * collective agreement (dissídio). For each agreement it emits one entry. Each entry holds one
 * period per payslip that has events, and each period holds one establishment/lotação item per
 * tomador, or a single item when there are no tomadores. The smaller methods copy worker, contract
 * and toxicology-exam fields into the event models, keeping only the digits of document numbers.
 */
#pragma warning disable CS0472 // The result of the expression is always the same since a value of this type is never equal to 'null'

using Drararel.Framework.Core.Utils;
using Drararel.VisualContab.Domain;
using Drararel.VisualContab.Domain.EscritaFiscal;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Trabalhador = Drararel.VisualContab.Domain.FolhaPagamento.Trabalhador;
using Drararel.VisualContab.Domain.Geral;
using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.eSocial.S1200;
using Drararel.VisualContab.DomainModel.eSocial.S1210;
using Drararel.VisualContab.DomainModel.eSocial.S2200;
using Drararel.VisualContab.DomainModel.eSocial.S2205;
using Drararel.VisualContab.DomainModel.eSocial.S2206;
using Drararel.VisualContab.DomainModel.eSocial.S2221;
using Drararel.VisualContab.DomainModel.eSocial.S2230;
using Drararel.VisualContab.DomainModel.eSocial.S2298;
using Drararel.VisualContab.DomainModel.eSocial.S2299;
using Drararel.VisualContab.DomainModel.eSocial.S2300;
using Drararel.VisualContab.DomainModel.eSocial.S3000;
using Drararel.VisualContab.DomainModel.eSocial.S5003;
using Drararel.VisualContab.DomainModel.eSocial.S5011;
using Drararel.VisualContab.DomainModel.Entity;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DomainModel.Helper;
using Drararel.VisualContab.DomainModel.Helper.Remuneracao;
using Drararel.VisualContab.DomainModel.MensageriaModels;
using Drararel.VisualContab.EntityFramework.Mapping.FolhaPagamento;
using Drararel.VisualContab.Services.Converter;
using Drararel.VisualContab.Services.Generic;
using Drararel.VisualContab.Services.MensageriaServices;
using Drararel.VisualContab.Services.Sped.eSocial.VigenciaEvento;
using Drararel.VisualContab.Services.Utils;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Drararel.VisualContab.DomainModel.Sped.eSocial.S1200.DemonstrativosValoresCTPS;
using Drararel.VisualContab.DomainModel.Sped.eSocial.S5003.OutroRegimePrevidenciario1;
using Drararel.VisualContab.Domain.Sped.eSocial;
using Drararel.VisualContab.Services.Repositories;
using Drararel.VisualContab.Domain.Sped.eSocial.TransacoesBeneficioBaixaRenda;
using Drararel.VisualContab.DomainModel.Helper.BeneficioBaixaRenda;
using Drararel.VisualContab.Services.sped.eSocial.S5011;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public partial class TransmissaoHelper
    {
        public static InformacaoPeriodoAnteriorDesligamento ObterInformacaoPeriodoAnteriorDesligamento(ESocialControle eSocialControle, DemonstrativoFolha item, ITrabalhador trabalhador)
        {
            // Gets the payslips that reference the given payslip for this worker; the prior-period
            // block is built only from these, or from the payslip itself in the fallback below.
            List<DemonstrativoFolha> demonstrativoFolhaAnterior = folhaService.GetDemonstrativoFolhaByReferenciaId(item.DemonstrativoFolhaId, trabalhador.TrabalhadorIdBanco);

            // With no referencing payslips, the given payslip stands in for them only when it
            // carries an agreement and the control selects a single employee; otherwise there is
            // no prior-period block.
            if (!demonstrativoFolhaAnterior.Any())
            {
                if ((item.Dissidio != null) && (eSocialControle.Tipo == (int)TipoSelecao.Funcionario))
                {
                    demonstrativoFolhaAnterior.Add(item);
                }
                else
                {
                    return null;
                }
            }

            // Keeps one payslip per DissidioId to drive the outer loop. For example, payslips A
            // and B with agreement 1, C with agreement 2 and D with none yield two entries, for
            // agreements 1 and 2, and D is ignored.
            var periodoAnteriorDissidio = demonstrativoFolhaAnterior.Where(p => p.Dissidio != null).GroupBy(g => new { g.DissidioId }).Select(s => s.First()).ToList();
            // Referencing payslips exist but none carries an agreement, so no block is produced.
            if (periodoAnteriorDissidio.Count == 0)
                return null;

            var informacaoPeriodoAnterior = new InformacaoPeriodoAnteriorDesligamento();

            foreach (var dissidio in periodoAnteriorDissidio)
            {
                // The agreement date is cast from a nullable value, so a payslip's agreement must
                // have DataDissidio set or this line throws.
                var itemPeriodoAnteriorDissidio = new IdeADCDesligamento()
                {
                    DataAcordoConvencao = (DateTime)dissidio.Dissidio.DataDissidio,
                    Descricao = dissidio.Dissidio.Descricao,
                    Tipo = dissidio.Dissidio.Tipo
                };

                // Collects every payslip tied to this agreement, including the one picked as the
                // group's representative.
                foreach (var demonstrativo in demonstrativoFolhaAnterior.Where(p => p.Dissidio == dissidio.Dissidio))
                {
                    var employer = ObterLocalTrabalho(eSocialControle.Empresa);

                    // Passes true to fetch the events for the payslip's initial period; payslips
                    // without events add no period, but the agreement entry is still added after
                    // the loop.
                    var eventosPeriodoInicial = folhaService.GetEventosDemonstrativo(demonstrativo, trabalhador, true);
                    if (eventosPeriodoInicial == null || eventosPeriodoInicial.Count() <= 0)
                        continue;
                    
                    var itemPeriodo = new IdentificacaoPeriodoDesligamento()
                    {
                        PeriodoReferencia = demonstrativo.PeriodoInicial
                    };
                    // Flattens the tomador links of all events; several events can point at the
                    // same tomador, so the next line keeps the first link per TomadorId.
                    var tomadores = eventosPeriodoInicial.SelectMany(b => b.DemonstrativosTomadores);
                    var tomadoresDistintos = tomadores.GroupBy(x => x.TomadorId).Select(x => x.First());
                    if (tomadores.Count() > 0)
                    {
                        foreach (var tomador in tomadoresDistintos)
                        {
                            // Gathers every link to this tomador across all the payslip's events,
                            // so the rescission detail for one tomador sums over all of them.
                            var tomadoresLotacao = eventosPeriodoInicial.SelectMany(b => b.DemonstrativosTomadores.Where(t => t.TomadorId == tomador.TomadorId));
                            var lotacao = folhaService.GetTomadorById(tomador.TomadorId);
                            var eventos = tomadoresLotacao.Select(a => a.DemonstrativoEvento).ToList();

                            if (eventos.Count() > 0)
                            {
                                // The lotação code is the tomador id as text, while the
                                // registration number and type always come from the company's
                                // workplace.
                                var itemIdentificacao = new IdentificacaoEstabelecimentoLotacaoDesligamento()
                                {
                                    CodigoLotacao = tomador.TomadorId.ToString(),
                                    NumeroInscricao = employer.NumeroInscricao.SomenteNumeros(),
                                    TipoInscricao = employer.TipoInscricao,
                                    DetalhamentoVerbasRescisorias = ObterDetalhamentoVerbasRescisoriasTomador(tomadoresLotacao.ToList(), eSocialControle.Periodo),
                                    InformacaoAgenteNocivo = new InformacaoAgenteNocivo()
                                    {
                                        GrauExposicao = trabalhador.GrauExposicao
                                    }
                                };

                                // Every tomador's location goes under this payslip's one period entry.
                                itemPeriodo.IdentificacaoEstabelecimentoLotacao.Add(itemIdentificacao);
                            }
                        }
                    }
                    else
                    {
                        // With no tomador links at all, one item with lotação code "0" covers
                        // every event of the payslip.
                        var itemIdentificacao = new IdentificacaoEstabelecimentoLotacaoDesligamento()
                        {
                            CodigoLotacao = "0",
                            NumeroInscricao = employer.NumeroInscricao.SomenteNumeros(),
                            TipoInscricao = employer.TipoInscricao,
                            DetalhamentoVerbasRescisorias = ObterDetalhamentoVerbasRescisorias(eventosPeriodoInicial, eSocialControle.Periodo),
                            InformacaoAgenteNocivo = new InformacaoAgenteNocivo()
                            {
                                GrauExposicao = trabalhador.GrauExposicao
                            }
                        };

                        itemPeriodo.IdentificacaoEstabelecimentoLotacao.Add(itemIdentificacao);
                    }
                    // A period is kept only when it received at least one establishment/lotação
                    // item.
                    if (itemPeriodo.IdentificacaoEstabelecimentoLotacao.Count > 0)
                        itemPeriodoAnteriorDissidio.IdentificacaoPeriodo.Add(itemPeriodo);
                }

                // Added even if no payslip produced a period, so an agreement can appear with an
                // empty period list.
                informacaoPeriodoAnterior.IdeADC.Add(itemPeriodoAnteriorDissidio);
            }

            return informacaoPeriodoAnterior;
        }

        public static InformacaoComplementarContratual ObterInformacaoComplementarContratual(ITrabalhador trabalhador)
        {
            // Only the concrete Trabalhador type is supported. For any other ITrabalhador the
            // as-cast gives null and the member access throws, as it also does when Funcao or CBO
            // is missing. The CBO code is reduced to its digits.
            var informacaoComplementar = new InformacaoComplementarContratual()
            {
                CodCBO = (trabalhador as Trabalhador).Funcao.CBO.CodigoCBO.SomenteNumeros()
            };

            return informacaoComplementar;
        }

        public static InformacaoComplementar ObterInformacaoComplementarTrabalhador(ITrabalhador trabalhador)
        {
            // The name is trimmed. A missing birth date becomes DateTime.MinValue instead of being
            // left empty.
            var informacaoComplementar = new InformacaoComplementar()
            {
                NmTrab = trabalhador.Nome.Trim(),
                DtNascto = trabalhador.DataNascimento != null ? (DateTime)trabalhador.DataNascimento : DateTime.MinValue,
            };

            return informacaoComplementar;
        }

        public static DomainModel.eSocial.S2221.ExameToxicologico ObterExameToxicologico(Domain.FolhaPagamento.ExameToxicologico exameToxicologico)
        {
            // The laboratory CNPJ is stripped to digits. Doctor name, CRM and state come from the
            // exam's Medico, which must be set.
            var exame = new DomainModel.eSocial.S2221.ExameToxicologico() { CnpjLaboratorio = exameToxicologico.CnpjLaboratorio.SomenteNumeros(), CodigoSequencial = exameToxicologico.CodigoSequencialExame, DataExame = exameToxicologico.DataExame, NomeMedico = exameToxicologico.Medico.Nome, CRM = exameToxicologico.Medico.CRM, UFCRM = exameToxicologico.Medico.UF };

            return exame;
        }
    }
}

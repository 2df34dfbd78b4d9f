/*
 * Loads eSocial control records for one environment and labels each with the person, item or
 * company it refers to. The situacao value picks one of two repository queries, records without a
 * receipt or records with one, and each projected row is copied into a new ESocialControle. The
 * code then scans the loaded records by event type and fetches from folhaService and geralService
 * only the lookup lists that some record needs, while toxicology exams are fetched one by one
 * through exameToxicologicoService. A parallel loop then reads those lists to set ObjetoSecundario
 * on each record, falling back to the company's id and name. All lookups must be loaded before
 * that loop starts, because the loop only reads the lists and expects every list its case uses to
 * be present.
 */
using Drararel.Framework.Core;
using Drararel.Framework.Core.Convert;
using static Drararel.Framework.Core.Enumerador.Enumeradores;
using Drararel.Framework.Core.Extensions;
using Drararel.Framework.Core.Utils;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.Geral;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Drararel.VisualContab.Domain.Enumerators;
using Drararel.VisualContab.DomainModel.Geral.Consultas;

namespace Drararel.VisualContab.Services.Sped.eSocial
{
    public partial class ESocialService : IESocialService
    {
        /// <summary>
        /// Returns eSocial control records for one environment, filtered by status, company, event
        /// type, period and key, each labelled with ObjetoSecundario. situacao must not be null,
        /// since Equals is called on it. Only records whose company has GeraESocial == 1 and Ativo
        /// == 1 are returned.
        /// </summary>
        public IList<ESocialControle> GetAllESocialFiltros(string situacao, int? empresaId, int? tipoEvento,
            DateTime? periodoInicial, DateTime? periodoFinal, int tipoAmbiente, int? chaveSecundaria,
            int[] listaEmpresasPermitidas = null, int qtdRegistros = 1000)

        {
            // A null or empty permission list means no company restriction is applied further
            // down.
            if (listaEmpresasPermitidas == null || listaEmpresasPermitidas.Count() <= 0)
            {
                // An empty array instead of null lets both queries call Count() and Contains on
                // the list with no null test. Count() <= 0 in each filter then lets every company
                // through.
                listaEmpresasPermitidas = new int[0];
            }

            // Both queries compare Periodo with this bound using >= and the end bound using <=, so
            // the range is inclusive at both ends. A record whose Periodo equals either bound is
            // kept.
            DateTime periodoInicialDate;

            if (periodoInicial.HasValue)
            {
                periodoInicialDate = periodoInicial.Value;
            }
            else
            {
                // A missing start date becomes 1900-01-01 so the period range stays open at the
                // bottom.
                periodoInicialDate = new DateTime(1900, 1, 1);
            }

            DateTime periodoFinalDate;

            if (periodoFinal.HasValue)
            {
                periodoFinalDate = periodoFinal.Value;
            }
            else
            {
                // A missing end date becomes 2999-12-31 so the period range stays open at the top.
                periodoFinalDate = new DateTime(2999, 12, 31);
            }
            // contToRet is assigned only after one of the two branches has filled retorno, and
            // every later step enumerates it.
            IEnumerable<ESocialControle> contToRet;
            // Only one branch runs per call, so retorno holds either records without a receipt or
            // records with one, never both.
            var retorno = new List<ESocialControle>();

            // "P" and "R" select records without a receipt number. Any other value takes the else
            // branch, which lists records that already have one.
            if (situacao.Equals("P") || situacao.Equals("R"))
            {
                // && binds tighter than ||, so "P" matches any unsent record, or a sent record
                // with no receipt that has a return or lacks a protocol. "R" matches records that
                // were sent with a protocol but have no return yet. The limit qtdRegistros is
                // applied here in the database.
                var query = unitOfWork.ESocialControleRepository.Get(w => w.NumeroRecibo == null
            && (empresaId != null ? w.EmpresaId == empresaId : true)
            && (tipoEvento != null ? w.TipoEventoId == tipoEvento : true)
            && (periodoInicialDate != null ? (w.Periodo >= periodoInicialDate && w.Periodo <= periodoFinalDate) : true)
            && (w.Empresa.GeraESocial == 1 && w.Empresa.Ativo == 1)
            && w.TipoAmbiente == tipoAmbiente
            && (listaEmpresasPermitidas.Count() <= 0 || listaEmpresasPermitidas.Contains(w.EmpresaId))
            && (chaveSecundaria != null ? w.ChaveSecundaria == chaveSecundaria : true)
            && (situacao.Equals("P") ? w.DataEnvio != null && (
                w.DataRetorno != null || w.ProtocoloEnvio == null)
                                   && w.NumeroRecibo == null
                                 || w.DataEnvio == null
                : w.DataEnvio != null && w.DataRetorno == null && w.ProtocoloEnvio != null),
                s => new
                {
                    s.ESocialControleId,
                    s.EmpresaId,
                    s.Periodo,
                    s.TipoEventoId,
                    s.Acao,
                    s.DataEvento,
                    s.DataEnvio,
                    s.Mensagem,
                    s.ProtocoloEnvio,
                    s.DataRetorno,
                    s.CodigoResposta,
                    s.DescricaoResposta,
                    s.VersaoAppProcessamento,
                    s.DataHoraProcessamento,
                    s.NumeroRecibo,
                    s.HashRecibo,
                    s.ChaveSecundaria,
                    s.PeriodoFim,
                    s.TipoAmbiente,
                    s.NumeroReciboRetificarExcluir,
                    s.TipoEventoExcluirId,
                    s.Tipo,
                    s.Empresa,
                    s.Ocorrencias,
                    s.TipoEvento,
                    s.TipoEventoExcluir
                },
                o => o.OrderBy(e => e.EmpresaId)
                    .ThenBy(e => e.TipoEvento.OrdemEnvio)
                    .ThenByDescending(e => e.TipoEventoExcluir.OrdemEnvio),
                qtdRegistros, 0,
                e => e.Include(i => i.Empresa)
                    .Include(i => i.Ocorrencias)
                    .Include(i => i.TipoEvento)
                    .Include(i => i.TipoEventoExcluir));

                // Each projected row is copied into a new ESocialControle. ObjetoSecundario is set
                // later on these copies.
                foreach (var p in query.ToList())
                {
                    // The copy keeps the navigation properties loaded by the Include calls. The
                    // labelling loop reads Empresa for every company fallback, and
                    // TipoEventoExcluirId steers case 41.
                    var q = new ESocialControle()
                    {
                        ESocialControleId = p.ESocialControleId,
                        EmpresaId = p.EmpresaId,
                        Periodo = p.Periodo,
                        TipoEventoId = p.TipoEventoId,
                        Acao = p.Acao,
                        DataEvento = p.DataEvento,
                        DataEnvio = p.DataEnvio,
                        Mensagem = p.Mensagem,
                        ProtocoloEnvio = p.ProtocoloEnvio,
                        DataRetorno = p.DataRetorno,
                        CodigoResposta = p.CodigoResposta,
                        DescricaoResposta = p.DescricaoResposta,
                        VersaoAppProcessamento = p.VersaoAppProcessamento,
                        DataHoraProcessamento = p.DataHoraProcessamento,
                        NumeroRecibo = p.NumeroRecibo,
                        HashRecibo = p.HashRecibo,
                        ChaveSecundaria = p.ChaveSecundaria,
                        PeriodoFim = p.PeriodoFim,
                        TipoAmbiente = p.TipoAmbiente,
                        NumeroReciboRetificarExcluir = p.NumeroReciboRetificarExcluir,
                        TipoEventoExcluirId = p.TipoEventoExcluirId,
                        Tipo = p.Tipo,
                        Empresa = p.Empresa,
                        Ocorrencias = p.Ocorrencias,
                        TipoEvento = p.TipoEvento,
                        TipoEventoExcluir = p.TipoEventoExcluir
                    };

                    // Records are appended in query order: company, then the event's OrdemEnvio,
                    // then the excluded event's OrdemEnvio descending. The returned list keeps
                    // this order, because the parallel loop changes only properties and never the
                    // list itself.
                    retorno.Add(q);
                }
            }
            else
            { 
                Console.WriteLine(empresaId.ToString());
            
                // Receipted records are not filtered on send or return dates, only on company,
                // environment, key, event type and period.
                var query = unitOfWork.ESocialControleRepository
                    .Get(w => w.NumeroRecibo != null
        && (empresaId != null ? w.EmpresaId == empresaId : true)
            && (w.Empresa.GeraESocial == 1 && w.Empresa.Ativo == 1)
            && w.TipoAmbiente == tipoAmbiente
            && (listaEmpresasPermitidas.Count() <= 0 || listaEmpresasPermitidas.Contains(w.EmpresaId))
            && (chaveSecundaria != null ? w.ChaveSecundaria == chaveSecundaria : true)
            && (tipoEvento != null ? w.TipoEventoId == tipoEvento : true)
            && (periodoInicialDate != null ? (w.Periodo >= periodoInicialDate && w.Periodo <= periodoFinalDate) : true),
                    s => new
                    {
                        s.ESocialControleId,
                        s.EmpresaId,
                        s.Periodo,
                        s.TipoEventoId,
                        s.Acao,
                        s.DataEvento,
                        s.DataEnvio,
                        s.Mensagem,
                        s.ProtocoloEnvio,
                        s.DataRetorno,
                        s.CodigoResposta,
                        s.DescricaoResposta,
                        s.VersaoAppProcessamento,
                        s.DataHoraProcessamento,
                        s.NumeroRecibo,
                        s.HashRecibo,
                        s.ChaveSecundaria,
                        s.PeriodoFim,
                        s.TipoAmbiente,
                        s.NumeroReciboRetificarExcluir,
                        s.TipoEventoExcluirId,
                        s.Tipo,
                        s.Empresa,
                        s.Ocorrencias,
                        s.TipoEvento,
                        s.TipoEventoExcluir
                    },
                    o => o.OrderBy(e => e.EmpresaId)
                        .ThenBy(e => e.TipoEvento.OrdemEnvio)
                        .ThenByDescending(e => e.TipoEventoExcluir.OrdemEnvio),
                    qtdRegistros, 0,
                    e => e.Include(i => i.Empresa)
                        .Include(i => i.Ocorrencias)
                        .Include(i => i.TipoEvento)
                        .Include(i => i.TipoEventoExcluir));

                // The anonymous projection and this copy must list the same properties in both
                // branches. A property left out of either one keeps its default value in the
                // returned records for that branch only.
                foreach (var t in query.ToList())
                {
                    var v = new ESocialControle()
                    {
                        ESocialControleId = t.ESocialControleId,
                        EmpresaId = t.EmpresaId,
                        Periodo = t.Periodo,
                        TipoEventoId = t.TipoEventoId,
                        Acao = t.Acao,
                        DataEvento = t.DataEvento,
                        DataEnvio = t.DataEnvio,
                        Mensagem = t.Mensagem,
                        ProtocoloEnvio = t.ProtocoloEnvio,
                        DataRetorno = t.DataRetorno,
                        CodigoResposta = t.CodigoResposta,
                        DescricaoResposta = t.DescricaoResposta,
                        VersaoAppProcessamento = t.VersaoAppProcessamento,
                        DataHoraProcessamento = t.DataHoraProcessamento,
                        NumeroRecibo = t.NumeroRecibo,
                        HashRecibo = t.HashRecibo,
                        ChaveSecundaria = t.ChaveSecundaria,
                        PeriodoFim = t.PeriodoFim,
                        TipoAmbiente = t.TipoAmbiente,
                        NumeroReciboRetificarExcluir = t.NumeroReciboRetificarExcluir,
                        TipoEventoExcluirId = t.TipoEventoExcluirId,
                        Tipo = t.Tipo,
                        Empresa = t.Empresa,
                        Ocorrencias = t.Ocorrencias,
                        TipoEvento = t.TipoEvento,
                        TipoEventoExcluir = t.TipoEventoExcluir
                    };

                    retorno.Add(v);
                }
            }
            // contToRet holds the same instances as retorno, so every enumeration below yields
            // them. The labels set in the parallel loop are therefore kept in the returned list.
            // The company permission filter is part of both queries, before the limit.
            contToRet = retorno.ToList();

            // Each lookup list is loaded only when at least one record needs it and stays null
            // otherwise. Each switch case below reads only the list loaded for its event type.
            IList<Evento> eventos = null;
            // Count() > 0 only tests whether any record of type 3 exists. When none does, eventos
            // stays null and case 3 is never reached, so GetAllEvento is not called.
            if (contToRet.Where(w => w.TipoEventoId == 3).Count() > 0)
            {
                eventos = folhaService.GetAllEvento();
            }
            // Types 4, 5 and 8 follow the same pattern. Each loads one full list for its own case,
            // and the switch later matches TomadorId, FuncaoId or HorarioId against
            // ChaveSecundaria.
            IList<Tomador> tomadores = null;
            if (contToRet.Where(w => w.TipoEventoId == 4).Count() > 0)
            {
                tomadores = folhaService.GelAllTomador();
            }
            IList<Funcao> funcoes = null;
            if (contToRet.Where(w => w.TipoEventoId == 5).Count() > 0)
            {
                funcoes = folhaService.GetAllFuncao();
            }
            IList<Horario> horarios = null;
            if (contToRet.Where(w => w.TipoEventoId == 8).Count() > 0)
            {
                horarios = folhaService.GelAllHorario();
            }

            // For example, a type-30 record with Tipo 3 does not require this list, because case
            // 30 sends it to the vacation branch. One with a null Tipo counts as 0 and does
            // require it.
            IList<Funcionario> funcionarios = null;

            // This must stay in step with the switch cases that fall through to the employee
            // lookup, including exclusions (41) of the listed event types.
            if (contToRet.Where(w => w.TipoEventoId == 25 ||
                             w.TipoEventoId == 9 ||
                             w.TipoEventoId == 26 ||
                             w.TipoEventoId == 27 ||
                             w.TipoEventoId == 12 ||
                             w.TipoEventoId == 15 ||

                             (w.TipoEventoId == 30 && !w.Tipo.GetValueOrDefault().In(2, 3, 6, 7)) ||
                             (w.TipoEventoId == 41 && (w.TipoEventoExcluirId == 25 ||
                                                       w.TipoEventoExcluirId == 12 ||
                                                       w.TipoEventoExcluirId == 15 ||
                                                       w.TipoEventoExcluirId == 36 ||
                                                       w.TipoEventoExcluirId == 33 ||
                                                      (w.TipoEventoExcluirId == 30 && !w.Tipo.GetValueOrDefault().In(2, 3, 6, 7)))) ||
                             (w.TipoEventoId == 36) ||
                             (w.TipoEventoId.In(15) && w.Tipo == 10)
                             ).Count() > 0)
            {
                // With a company given, only that company's employees are loaded. empresaId ?? 0
                // never yields 0 here.
                if (empresaId != null)
                {
                    // The switch matches employees on EmpresaId and FuncionarioId together, so the
                    // company-scoped list gives the same result there as the full list.
                    funcionarios = folhaService.GetAllFuncionarioByEmpresaIdLookUp(empresaId ?? 0);
                }
                else
                {
                    // With no company filter the records can span several companies. The EmpresaId
                    // test in the switch keeps an employee id from matching a record of another
                    // company.
                    funcionarios = folhaService.GetAllFuncionarioLookUp();
                }
            }

            // Loaded when a type-30 record has Tipo 3, which the grouped cases send to the
            // vacation branch, where vacations are matched on FeriasId.
            IList<Ferias> ferias = null;

            if (contToRet.Where(w => (w.TipoEventoId == 30 && w.Tipo == 3)).Count() > 0) //Tipo de férias
            {
                ferias = folhaService.GetAllFerias();
            }

            // For example, a type-12 record with Tipo 1 passes this condition through its plain
            // TipoEventoId == 12 test, even though its case then reads funcionarios rather than
            // socios.
            IList<Socio> socios = null;

            // This must stay in step with the cases that read socios: Tipo 2, 6 or 7 under the
            // grouped cases and under 41, plus event types 37 and 38.
            if (contToRet.Where(w => (w.TipoEventoId == 30 && (w.Tipo == 6 || w.Tipo == 7)) ||
                                     w.TipoEventoId == 37 ||
                                     w.TipoEventoId == 38 ||
                                     w.TipoEventoId == 12 ||
                                     (w.TipoEventoId.In(9, 25, 26, 27, 12, 15, 36, 30, 41) && w.Tipo.GetValueOrDefault().In(2, 6, 7)) ||
                                     (w.TipoEventoExcluirId == 30 && (w.Tipo == 6 || w.Tipo == 7))).Count() > 0)
            {
                // The scoping is the same as for employees. In the switch, partners are always
                // matched on EmpresaId and SocioId together.
                if (empresaId != null)
                {
                   socios = geralService.GetAllSocioByEmpresaLookup(empresaId ?? 0);
                }
                else
                {
                    socios = geralService.GetAllSocioLookup();
                }

            }

            // Types 28, 29, 31, 34 and 35 each load one list used only by their own case. The case
            // matches CatId, AsoId, ExposicaoRiscoId, IntermitenteId or ReintegracaoId against
            // ChaveSecundaria.
            IList<Drararel.VisualContab.DomainModel.FolhaPagamento.SST.CAT> cats = null;
            if (contToRet.Where(w => w.TipoEventoId == 28).Count() > 0)
            {
                cats = folhaService.GetAllCAT(TipoRegistro.Normal);
            }
            IList<Drararel.VisualContab.DomainModel.FolhaPagamento.SST.ASO> asos = null;
            if (contToRet.Where(w => w.TipoEventoId == 29).Count() > 0)
            {
                asos = folhaService.GetAllASO();
            }
            IList<Drararel.VisualContab.DomainModel.FolhaPagamento.Intermitente> intermitentes = null;
            if (contToRet.Where(w => w.TipoEventoId == 34).Count() > 0)
            {
                intermitentes = folhaService.GetAllIntermitente();
            }
            IList<Drararel.VisualContab.DomainModel.FolhaPagamento.Reintegracao> reintegracoes = null;
            if (contToRet.Where(w => w.TipoEventoId == 35).Count() > 0)
            {
                reintegracoes = folhaService.GetAllReintegracao();
            }
            IList<Drararel.VisualContab.DomainModel.FolhaPagamento.SST.AmbienteTrabalho.ExposicaoRisco> expRiscos = null;
            if (contToRet.Where(w => w.TipoEventoId == 31).Count() > 0)
            {
                expRiscos = folhaService.GetAllExpRisco();
            }
            // This list starts empty rather than null. It is filled one GetById call per type-47
            // record, keyed by ChaveSecundaria.
            IList<Drararel.VisualContab.Domain.FolhaPagamento.ExameToxicologico> exameToxicologicos = new List<Drararel.VisualContab.Domain.FolhaPagamento.ExameToxicologico>();
            // The outer test and the foreach use the same condition, so the outer test only skips
            // an empty loop.
            if (contToRet.Where(w => w.TipoEventoId == 47).Count() > 0)
            {
                foreach (var currentControle in contToRet.Where(w => w.TipoEventoId == 47))
                {
                    // Each type-47 record costs one service call. Two records with the same key
                    // add the same exam twice, and FirstOrDefault in case 47 then takes the first
                    // of them.
                    exameToxicologicos.Add(exameToxicologicoService.GetById(ConvertUtils.ToInt32(currentControle.ChaveSecundaria)));
                }
            }

            // Records are labelled in parallel. Each iteration writes only to its own record and
            // only reads the shared lookup lists.
            Parallel.ForEach(contToRet, new Action<ESocialControle>(currentControle =>
            {
                // Records without a secondary key are labelled with their company. This relies on
                // Empresa being included in the query.
                if (currentControle.ChaveSecundaria != null)
                {
                    // The event type picks the lookup list that resolves ChaveSecundaria. Each
                    // case may read only lists that the loading steps above fill for that type.
                    switch (currentControle.TipoEventoId)
                    {
                        case 3:
                            // The event code is the key without its last four digits. For example,
                            // key 1234567 becomes "123", so the code is 123. Substring throws when
                            // the key has fewer than four digits.
                            int codigoEvento = ConvertUtils.ToInt32(ConvertUtils.ToString(currentControle.ChaveSecundaria).Substring(0, ConvertUtils.ToString(currentControle.ChaveSecundaria).Length - 4));
                            // eventos is matched on the derived code, while Codigo keeps the full
                            // key. Key 1234567 is therefore shown as 1234567 with the Descricao of
                            // event 123.
                            var evento = eventos.Where(w => w.EventoId == codigoEvento).FirstOrDefault();
                            currentControle.ObjetoSecundario = new DomainModel.eSocial.Controle.ObjetoSecundario()
                            {
                                Codigo = Convert.ToInt32(currentControle.ChaveSecundaria),
                                Descricao = evento?.Descricao ?? "NÃO ENCONTRADO"
                            };

                            break;
                        case 4:

                            // In this and the following lookups, a missing match falls back to the
                            // key itself as Codigo and "NÃO ENCONTRADO" as Descricao.
                            var tomador = tomadores.Where(w => w.TomadorId == currentControle.ChaveSecundaria).FirstOrDefault();
                            currentControle.ObjetoSecundario = new DomainModel.eSocial.Controle.ObjetoSecundario()
                            {
                                Codigo = tomador?.TomadorId ?? Convert.ToInt32(currentControle.ChaveSecundaria),
                                Descricao = tomador?.Nome ?? "NÃO ENCONTRADO"
                            };


                            break;
                        // For types 4, 5 and 8 a match requires the entity id to equal
                        // ChaveSecundaria. Codigo is therefore the key whether or not a match is
                        // found, and only Descricao differs.
                        case 5:

                            var funcao = funcoes.Where(w => w.FuncaoId == currentControle.ChaveSecundaria).FirstOrDefault();
                            currentControle.ObjetoSecundario = new DomainModel.eSocial.Controle.ObjetoSecundario()
                            {
                                Codigo = funcao?.FuncaoId ?? Convert.ToInt32(currentControle.ChaveSecundaria),
                                Descricao = funcao?.Descricao ?? "NÃO ENCONTRADO"
                            };

                            break;
                        // Horario entries are matched on HorarioId alone, with no EmpresaId test.
                        case 8:

                            var horario = horarios.Where(w => w.HorarioId == currentControle.ChaveSecundaria).FirstOrDefault();
                            currentControle.ObjetoSecundario = new DomainModel.eSocial.Controle.ObjetoSecundario()
                            {
                                Codigo = horario?.HorarioId ?? Convert.ToInt32(currentControle.ChaveSecundaria),
                                Descricao = horario?.Descricao ?? "NÃO ENCONTRADO"
                            };

                            break;
                        // These event types share one branch chosen by Tipo. Tipo 2, 6 or 7 reads
                        // socios, Tipo 3 reads ferias, and any other value, null included, reads
                        // funcionarios.
                        case 9:
                        case 25:
                        case 26:
                        case 27:
                        case 12:
                        case 15:
                        case 36:
                        case 30:

                            // A null Tipo counts as 0, which sends the record to the employee
                            // lookup in the last branch.
                            if (currentControle.Tipo.GetValueOrDefault().In(2, 6, 7))
                            {
                                // Partners and employees are matched by company as well as by id.
                                // The other lookups match on id alone.
                                var socio = socios.Where(w => w.EmpresaId == currentControle.EmpresaId && w.SocioId == currentControle.ChaveSecundaria).FirstOrDefault();
                                currentControle.ObjetoSecundario = new DomainModel.eSocial.Controle.ObjetoSecundario()
                                {
                                    Codigo = socio?.SocioId ?? Convert.ToInt32(currentControle.ChaveSecundaria),
                                    Descricao = socio?.Nome ?? "NÃO ENCONTRADO"
                                };
                            }
                            else if (currentControle.Tipo.GetValueOrDefault().In(3)) //Ferias
                            {
                                // The key is the vacation id, but Codigo takes the vacation's
                                // FuncionarioId.
                                var feria = ferias.Where(w => w.FeriasId == currentControle.ChaveSecundaria).FirstOrDefault();
                                // When no vacation is found, null concatenates as empty, so
                                // Descricao becomes " - Gozo Inicial: " rather than "NÃO
                                // ENCONTRADO".
                                currentControle.ObjetoSecundario = new DomainModel.eSocial.Controle.ObjetoSecundario()
                                {
                                    Codigo = feria?.FuncionarioId ?? Convert.ToInt32(currentControle.ChaveSecundaria),
                                    Descricao = feria?.Trabalhador.Nome + " - Gozo Inicial: " + feria?.GozoInicial.ToString("dd/MM/yyyy")
                                };
                            }
                            else
                            {
                                // For example, a type-9 record with Tipo 1 ends here. It needs
                                // funcionarios, which the employee condition loads for any type-9
                                // record.
                                var funcionario = funcionarios.Where(w => w.EmpresaId == currentControle.EmpresaId && w.FuncionarioId == currentControle.ChaveSecundaria).FirstOrDefault();
                                currentControle.ObjetoSecundario = new DomainModel.eSocial.Controle.ObjetoSecundario()
                                {
                                    Codigo = funcionario?.FuncionarioId ?? Convert.ToInt32(currentControle.ChaveSecundaria),
                                    Descricao = funcionario?.Nome ?? "NÃO ENCONTRADO"
                                };
                            }


                            break;
                        // For types 28, 31, 34 and 35, Codigo is the record's own id, while
                        // Descricao is the Nome of the record's Trabalhador.
                        case 28: //Cat

                            var cat = cats.Where(w => w.CatId == currentControle.ChaveSecundaria).FirstOrDefault();
                            currentControle.ObjetoSecundario = new DomainModel.eSocial.Controle.ObjetoSecundario()
                            {
                                Codigo = cat?.CatId ?? Convert.ToInt32(currentControle.ChaveSecundaria),
                                Descricao = cat?.Trabalhador.Nome ?? "NÃO ENCONTRADO"
                            };

                            break;
                        case 29:

                            var aso = asos.Where(w => w.AsoId == currentControle.ChaveSecundaria).FirstOrDefault();
                            // Codigo takes the exam's FuncionarioId, not AsoId.
                            currentControle.ObjetoSecundario = new DomainModel.eSocial.Controle.ObjetoSecundario()
                            {
                                Codigo = aso?.FuncionarioId ?? Convert.ToInt32(currentControle.ChaveSecundaria),
                                Descricao = aso?.Trabalhador.Nome ?? "NÃO ENCONTRADO"
                            };

                            break;
                        case 31:

                            var expRisco = expRiscos.Where(w => w.ExposicaoRiscoId == currentControle.ChaveSecundaria).FirstOrDefault();
                            currentControle.ObjetoSecundario = new DomainModel.eSocial.Controle.ObjetoSecundario()
                            {
                                Codigo = expRisco?.ExposicaoRiscoId ?? Convert.ToInt32(currentControle.ChaveSecundaria),
                                Descricao = expRisco?.Trabalhador.Nome ?? "NÃO ENCONTRADO"
                            };

                            break;
                        case 34:

                            var intermitente = intermitentes.Where(w => w.IntermitenteId == currentControle.ChaveSecundaria).FirstOrDefault();
                            currentControle.ObjetoSecundario = new DomainModel.eSocial.Controle.ObjetoSecundario()
                            {
                                Codigo = intermitente?.IntermitenteId ?? Convert.ToInt32(currentControle.ChaveSecundaria),
                                Descricao = intermitente?.Trabalhador.Nome ?? "NÃO ENCONTRADO"
                            };

                            break;
                        case 35:

                            var reintegracao = reintegracoes.Where(w => w.ReintegracaoId == currentControle.ChaveSecundaria).FirstOrDefault();
                            currentControle.ObjetoSecundario = new DomainModel.eSocial.Controle.ObjetoSecundario()
                            {
                                Codigo = reintegracao?.ReintegracaoId ?? Convert.ToInt32(currentControle.ChaveSecundaria),
                                Descricao = reintegracao?.Trabalhador.Nome ?? "NÃO ENCONTRADO"
                            };

                            break;
                        // Types 37 and 38 always read socios, whatever Tipo holds, which matches
                        // their unconditional test in the socios condition.
                        case 37:
                        case 38:

                            var socioEvento = socios.Where(w => w.EmpresaId == currentControle.EmpresaId && w.SocioId == currentControle.ChaveSecundaria).FirstOrDefault();
                            currentControle.ObjetoSecundario = new DomainModel.eSocial.Controle.ObjetoSecundario()
                            {
                                Codigo = socioEvento?.SocioId ?? Convert.ToInt32(currentControle.ChaveSecundaria),
                                Descricao = socioEvento?.Nome ?? "NÃO ENCONTRADO"
                            };

                            break;
                        case 41: //Excluir

                            // For exclusions, only these excluded event types resolve a person.
                            // All other excluded types are labelled with the company.
                            if (currentControle.TipoEventoExcluirId == 25 ||
                                currentControle.TipoEventoExcluirId == 12 ||
                                currentControle.TipoEventoExcluirId == 15 ||
                                currentControle.TipoEventoExcluirId == 36 ||
                                currentControle.TipoEventoExcluirId == 30)
                            {
                                // For example, an exclusion of type 12 with Tipo 6 takes this
                                // branch. The socios condition loads the list for it through its
                                // type-41 test with Tipo 2, 6 or 7.
                                if (currentControle.Tipo.GetValueOrDefault().In(2, 6, 7))
                                {
                                    var socio = socios.Where(w => w.EmpresaId == currentControle.EmpresaId && w.SocioId == currentControle.ChaveSecundaria).FirstOrDefault();
                                    currentControle.ObjetoSecundario = new DomainModel.eSocial.Controle.ObjetoSecundario()
                                    {
                                        Codigo = socio?.SocioId ?? Convert.ToInt32(currentControle.ChaveSecundaria),
                                        Descricao = socio?.Nome ?? "NÃO ENCONTRADO"
                                    };
                                }
                                else if (currentControle.TipoEventoExcluirId == 30 && currentControle.Tipo.GetValueOrDefault().In(3))
                                {

                                    // A vacation exclusion is labelled with the company name
                                    // followed by the vacation key in parentheses.
                                    currentControle.ObjetoSecundario = new DomainModel.eSocial.Controle.ObjetoSecundario()
                                    {
                                        Codigo = currentControle.EmpresaId,
                                        Descricao = currentControle.Empresa.Nome + " (Ferias: " + currentControle.ChaveSecundaria.ToString() + " )"
                                    };
                                }
                                else
                                {
                                    // An exclusion reaches this branch when Tipo is not 2, 6 or 7
                                    // and the pair is not excluded type 30 with Tipo 3. For
                                    // example, excluded type 25 with Tipo 3 reads funcionarios
                                    // here, and the employee condition loads the list for excluded
                                    // type 25.
                                    var funcionario = funcionarios.Where(w => w.EmpresaId == currentControle.EmpresaId && w.FuncionarioId == currentControle.ChaveSecundaria).FirstOrDefault();
                                    currentControle.ObjetoSecundario = new DomainModel.eSocial.Controle.ObjetoSecundario()
                                    {
                                        Codigo = funcionario?.FuncionarioId ?? Convert.ToInt32(currentControle.ChaveSecundaria),
                                        Descricao = funcionario?.Nome ?? "NÃO ENCONTRADO"
                                    };
                                }
                            }
                            else
                            {
                                // Excluded types outside the list above, such as 33, get the
                                // company label here, even though a key is present.
                                currentControle.ObjetoSecundario = new DomainModel.eSocial.Controle.ObjetoSecundario()
                                {
                                    Codigo = currentControle.EmpresaId,
                                    Descricao = currentControle.Empresa.Nome
                                };
                            }
                            break;
                        // Exams are matched on ExameToxicologicoId against the key, using the list
                        // built by the GetById calls above, one entry per type-47 record.
                        case 47: //ExameToxicologico
                            var exameTox = exameToxicologicos.Where(w => w.ExameToxicologicoId == currentControle.ChaveSecundaria).FirstOrDefault();
                            // Codigo takes the worker id, not the exam id.
                            currentControle.ObjetoSecundario = new DomainModel.eSocial.Controle.ObjetoSecundario()
                            {
                                Codigo = exameTox?.TrabalhadorId ?? Convert.ToInt32(currentControle.ChaveSecundaria),
                                Descricao = exameTox?.Trabalhador.Nome ?? "NÃO ENCONTRADO"
                            };
                            break;
                        default:

                            // Event types without their own lookup are labelled with the company,
                            // even when a key is present.
                            currentControle.ObjetoSecundario = new DomainModel.eSocial.Controle.ObjetoSecundario()
                            {
                                Codigo = currentControle.EmpresaId,
                                Descricao = currentControle.Empresa.Nome
                            };

                            break;
                    }
                }
                else
                {
                    currentControle.ObjetoSecundario = new DomainModel.eSocial.Controle.ObjetoSecundario()
                    {
                        Codigo = currentControle.EmpresaId,
                        Descricao = currentControle.Empresa.Nome
                    };
                }
            }));

            // ToList builds a new list, but it holds the same instances that were labelled above.
            return contToRet.ToList();


        }
    }
}

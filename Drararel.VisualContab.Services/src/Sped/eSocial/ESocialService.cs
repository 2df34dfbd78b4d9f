/*
 * Reads eSocial control records through the unit of work's ESocialControleRepository and answers
 * questions about them. It checks whether a receipted event still outnumbers its S3000 exclusions,
 * and whether periodic events for a period still lack a receipt. It also lists return records by
 * receipt or by period, and loads one record with its related data. When a record is loaded by id,
 * its secondary key becomes a code-and-description pair, looked up through the payroll service by
 * event type, or else taken from the company.
 */
using AutoMapper;
using System;
using System.Collections.Generic;
using System.Linq;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Convert = Drararel.Framework.Core.Convert.ConvertUtils;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using static Drararel.Framework.Core.Extensions.OperatorExtensions;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DataAccess.Context.Repositories;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using System.Xml.XPath;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.FolhaPagamento;
using int32 = System.Int32;
using Drararel.VisualContab.DomainModel.eSocial.Controle.TabelaEspecifica;
using Drararel.VisualContab.DomainModel.eSocial.Controle.ValoresPadrao;
using Drararel.VisualContab.DomainModel.BE4Disparo;
using Microsoft.EntityFrameworkCore;

namespace Drararel.VisualContab.Services.Sped.eSocial
{
    public partial class ESocialService : IESocialService
    {
        private readonly IUnitOfWork unitOfWork;

        private readonly IFolhaPagamentoService folhaService;
        private readonly IGeralService geralService;
        private readonly IExameToxicologicoService exameToxicologicoService;

        public ESocialService(IUnitOfWork unitOfWork, IFolhaPagamentoService folhaService, IGeralService geralService, IExameToxicologicoService exameToxicologicoService)
        {
            this.unitOfWork = unitOfWork;
            this.folhaService = folhaService;
            this.geralService = geralService;
            this.exameToxicologicoService = exameToxicologicoService;
        }

        #region Metodos Privados


        /// <summary>
        /// Only SoftwareHouse, Tomador, Cargo and Horario keys are resolved; any other type gets an
        /// empty ObjetoSecundario. When a lookup returns null, the given key is kept as Codigo and
        /// the description becomes "NÃO ENCONTRADO".
        /// </summary>
        private ObjetoSecundario GetObjetoSecundario(int tipoEventoId, int codigoChave)
        {
            switch (tipoEventoId)
            {
                case (int)eTipoEventoESocial.SoftwareHouse: //3
                    // The key's digits are the event id followed by four more digits, so dropping
                    // the last four characters leaves the id: 1230001 gives "1230001" and then
                    // 123. A key shorter than four characters makes Substring throw.
                    var codigoDecodificado = Convert.ToString(codigoChave);
                    var eventoId = Convert.ToInt32(codigoDecodificado.Substring(0, codigoDecodificado.Length - 4));
                    var evento = folhaService.GetEventoById(eventoId);
                    // Codigo keeps the full composite key, not the decoded event id.
                    return new ObjetoSecundario() { Codigo = codigoChave, Descricao = evento?.Descricao ?? "NÃO ENCONTRADO" };
                case (int)eTipoEventoESocial.Tomador: //4
                    var tomador = folhaService.GetTomadorById(codigoChave);
                    return new ObjetoSecundario() { Codigo = tomador?.TomadorId ?? codigoChave, Descricao = tomador?.Nome ?? "NÃO ENCONTRADO" };
                case (int)eTipoEventoESocial.Cargo: //5
                    var cargo = folhaService.GetFuncaoById(codigoChave);
                    return new ObjetoSecundario() { Codigo = cargo?.FuncaoId ?? codigoChave, Descricao = cargo?.Descricao ?? "NÃO ENCONTRADO" };
                case (int)eTipoEventoESocial.Horario: //8
                    var horario = folhaService.GetHorarioById(codigoChave);
                    return new ObjetoSecundario() { Codigo = horario?.HorarioId ?? codigoChave, Descricao = horario?.Descricao ?? "NÃO ENCONTRADO" };
                default:
                    return new ObjetoSecundario();
            }
        }

        /// <summary>
        /// Returns only records that have a receipt. A null periodoInicial or chaveSecundaria turns
        /// its filter into ESocialControleId &gt; 0, which keeps every row, so that filter is
        /// dropped. Only the id and the two receipt columns are read, so the returned entities
        /// carry nothing else.
        /// </summary>
        private IList<ESocialControle> GetAllESocialFiltrosSimplificado(int empresaId, int tipoEvento, DateTime? periodoInicial, DateTime? periodoFinal, int tipoAmbiente, int? chaveSecundaria)
        {
            IList<ESocialControle> eventos = new List<ESocialControle>();

            var recibos = unitOfWork.ESocialControleRepository.Get(w => w.NumeroRecibo != null && w.EmpresaId == empresaId && w.TipoEventoId == tipoEvento && ((periodoInicial != null && (w.Periodo >= periodoInicial && w.Periodo <= periodoFinal)) || periodoInicial == null && w.ESocialControleId > 0) && w.TipoAmbiente == tipoAmbiente && ((chaveSecundaria != null && w.ChaveSecundaria == chaveSecundaria) || chaveSecundaria == null && w.ESocialControleId > 0),
                w => new
                {
                    w.ESocialControleId,
                    w.NumeroRecibo,
                    w.NumeroReciboRetificarExcluir
                }
            ).ToList();

            // The list is filled in parallel under a lock on the list itself, so its order need
            // not follow the query's order.
            Parallel.ForEach(recibos, item =>
            {
                lock (eventos)
                {
                    eventos.Add(new ESocialControle() { ESocialControleId = item.ESocialControleId, NumeroRecibo = item.NumeroRecibo, NumeroReciboRetificarExcluir = item.NumeroReciboRetificarExcluir });
                }
            });

            return eventos;
        }

        #endregion


        /// <summary>
        /// Covers the company and every company whose MatrizId is that company. Rows whose
        /// TipoEventoExcluirId equals tipoEvento are fetched as well, so the S3000 exclusions aimed
        /// at this event type are counted. S2300 is matched by ChaveSecundaria, and every other
        /// type is matched by Periodo.
        /// </summary>
        public bool GetAllESocialFiltrosCnpjBase(ESocialControle eSocialControle, int tipoEvento)
        {
            var eventos = unitOfWork.ESocialControleRepository.GetAll(where: w => w.NumeroRecibo != null && (w.EmpresaId == eSocialControle.EmpresaId || w.Empresa.MatrizId == eSocialControle.EmpresaId) && (w.TipoEventoId == tipoEvento || w.TipoEventoExcluirId == tipoEvento) && (tipoEvento == (int)eTipoEventoESocial.S2300 ? w.ChaveSecundaria == eSocialControle.ChaveSecundaria : w.Periodo == eSocialControle.Periodo) && w.TipoAmbiente == eSocialControle.TipoAmbiente).ToList();

            // For RDirf, a normal declaration only counts rows of the same Tipo. Retificadora and
            // substitutiva rows are counted together, and the S3000 rows must pass the same Tipo
            // filter.
            if (tipoEvento == (int)eTipoEventoESocial.RDirf)
            {
                if (eSocialControle.Tipo.In((int)eTipoAmbiente.RDirfNormal))
                {
                    eventos = eventos.Where(w => w.Tipo.In(eSocialControle.Tipo)).ToList();
                }
                else
                {
                    eventos = eventos.Where(w => w.Tipo.In((int)eTipoAmbiente.RDirfRetificadora, (int)eTipoAmbiente.RdirfSubistitutiva)).ToList();
                }
            }

            var quantidadeExcluidas = eventos.Where(w => w.TipoEventoId == (int)eTipoEventoESocial.S3000).Count();

            var quantidadeConsultadas = eventos.Where(w => w.TipoEventoId == tipoEvento).Count();

            // True when receipted events outnumber exclusions. With 2 events and 1 S3000 the
            // result is true; with 1 and 1 it is false.
            return quantidadeConsultadas > quantidadeExcluidas;
        }

        /// <summary>
        /// A record is pending when it has no NumeroRecibo. Pending records of the listed periodic
        /// types, for the same period and environment in the company or its branches, are counted,
        /// and a single one makes the result true.
        /// </summary>
        public bool ExisteEventosPeriodicosPendentes(ESocialControle eSocialControle)
        {
            int[] eventosPeriodicos = new int[] { (int)eTipoEventoESocial.RInss, (int)eTipoEventoESocial.RIrrf, (int)eTipoEventoESocial.RQuantitativos, (int)eTipoEventoESocial.RMonitTrab, (int)eTipoEventoESocial.RMovOPortuario, (int)eTipoEventoESocial.RPagTrab, (int)eTipoEventoESocial.RPagTrabExterior, (int)eTipoEventoESocial.RcomProd, (int)eTipoEventoESocial.RInfoCRI };
            var quantidadePendentes = unitOfWork.ESocialControleRepository.GetAll(w => w.NumeroRecibo == null && (w.EmpresaId == eSocialControle.EmpresaId || w.Empresa.MatrizId == eSocialControle.EmpresaId) && w.Periodo == eSocialControle.Periodo && w.TipoAmbiente == eSocialControle.TipoAmbiente).Where(w => w.TipoEventoId.In(eventosPeriodicos)).Count();
            return quantidadePendentes > 0;
        }

        public IList<ESocialControle> GetAllESocialRetorno(int empresaId, string numeroRecibo)
        {
            // Matches the three lote protocol return types by receipt number, loading Ocorrencias
            // and Contribuicoes so callers can read them without further queries.
            var eventos = unitOfWork.ESocialControleRepository.GetAll(where: w => w.EmpresaId == empresaId && (w.TipoEventoId == (int)eTipoEventoESocial.RetornoProtocoloLoteEventos || w.TipoEventoId == (int)eTipoEventoESocial.RetornoProtocoloLoteEventosTotalizador || w.TipoEventoId == (int)eTipoEventoESocial.RetornoProtocoloLoteEventosIncremental) && w.NumeroRecibo == numeroRecibo, include: i => i.Include(s => s.Ocorrencias).Include(s => s.Contribuicoes)).ToList();


            return eventos;
        }

        public IList<ESocialControle> GetAllESocialRetorno(int empresaId, DateTime periodo)
        {
            // The period overload matches the three version return types instead of the protocol
            // ones, with the same includes.
            var eventos = unitOfWork.ESocialControleRepository.GetAll(where: w => w.EmpresaId == empresaId && (w.TipoEventoId == (int)eTipoEventoESocial.RetornoVersaoLoteEventosDCTWeb || w.TipoEventoId == (int)eTipoEventoESocial.RetornoVersaoLoteEventosTotalizador || w.TipoEventoId == (int)eTipoEventoESocial.RetornoVersaoLoteEventosIncremental) && w.Periodo == periodo,
                include: i => i.Include(s => s.Ocorrencias)
                               .Include(s => s.Contribuicoes))
                .ToList();

            return eventos;
        }

        public ESocialControle GetESocialControleById(int id)
        {
            // First throws when no record has this id. The company, its Matriz and both companies'
            // Enquadramentos are loaded here, and so are the event types and the exclusion link.
            var controle = unitOfWork.ESocialControleRepository.GetAll(w => w.ESocialControleId == id,
                include: e => e.Include(i => i.Empresa)
                               .ThenInclude(i => i.Enquadramentos)
                               .Include(i => i.Ocorrencias)
                               .Include(i => i.TipoEvento)
                               .Include(i => i.TipoEventoExcluir)
                               .Include(i => i.Empresa.Matriz)
                               .Include(i => i.Empresa.Matriz.Enquadramentos)
                               .Include(i => i.ESocialExclusao)
            ).First();

            // ChaveSecundaria goes through Convert.ToInt32 before it is passed to
            // GetObjetoSecundario.
            if (controle.ChaveSecundaria.HasValue)
            {
                controle.ObjetoSecundario = GetObjetoSecundario(controle.TipoEventoId, Convert.ToInt32(controle.ChaveSecundaria));
            }
            else
            {
                // Without a secondary key the record describes the company itself, which relies on
                // Empresa being included above.
                controle.ObjetoSecundario = new ObjetoSecundario() { Codigo = controle.EmpresaId, Descricao = controle.Empresa.Nome };
            }

            return controle;
        }
    }
}

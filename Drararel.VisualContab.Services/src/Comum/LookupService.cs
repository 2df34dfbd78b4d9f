/*
 * Turns reference tables into dropdown data for the web views. Most methods call an injected
 * repository's Get with a positive-id filter, an anonymous id-and-label projection and a sort,
 * then wrap the rows in a SelectList that names its value and text properties by string. The
 * methods with Cache in their name, plus Parentesco and TipoInscricao, keep the finished
 * SelectList in the shared IMemoryCache under a fixed prefix joined to the current connection, so
 * the first call per connection queries and later calls reuse that list until it expires. The
 * worker lookups load Trabalhador rows with their company and, for employees, their dismissal
 * records, optionally drop dismissed people, and return flat or company-grouped DTOs whose labels
 * carry the dismissal date. The payslip lookups filter by a worker's company and month, and the
 * last method folds payroll events into a company, worker and payslip tree.
 */
using AutoMapper;
using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Exceptions;
using Drararel.Framework.Core.Helpers;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.Domain.Geral;
using Drararel.VisualContab.Services.Abstraction.Base;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using System;
using System.Collections.Generic;
using System.Linq;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Services.Abstraction.Comum;
using Drararel.VisualContab.DomainModel.EscritaFiscal;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.FolhaPagamento.SST;
using Drararel.VisualContab.Domain.Legalizacao;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;
using static Drararel.Framework.Core.Enumerador.Enumeradores;
using DomainModel = Drararel.VisualContab.DomainModel;
using ESOCIAL = Drararel.VisualContab.Domain.ESOCIAL;
using Empresa = Drararel.VisualContab.DomainModel.Geral.Empresa;

namespace Drararel.VisualContab.Services.Comum
{
    /// <summary>
    /// Holds no state besides its injected services, so instances that share the same IMemoryCache
    /// see the same cached lists, and the methods can be called in any order.
    /// </summary>
    public class LookupService : ILookupService
    {
        /// <summary>
        /// Provides the repositories that are not injected one by one here, such as Funcao,
        /// Demissao, Sindicato, Municipio, Departamento, QualificacaoSocios, Gps, CBO,
        /// DemonstrativoFolha and TipoInscricao. The lookups for those tables read through it.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Holds the cached SelectList objects. Keys are a fixed prefix plus
        /// WebHelpers.GetCurrentConnection, so lists from different connections never mix. Each
        /// cached method needs its own prefix, or two lookups would return each other's list.
        /// </summary>
        private readonly IMemoryCache cacheService;

        /// <summary>
        /// Entity repositories received from the constructor. Each lookup reads the repository for
        /// its own table, and this class only reads from them.
        /// </summary>
        readonly IBaseRepository<ClienteFornecedor> clienteRepository;
        readonly IBaseRepository<Especie> especieRepository;
        readonly IBaseRepository<Contador> contadorRepository;
        readonly IBaseRepository<Empresa> empresaRepository;
        readonly IBaseRepository<Banco> bancoRepository;
        readonly IBaseRepository<ContaBancaria> contaBancariaRepository;
        readonly IBaseRepository<Raca> racaRepository;
        readonly IBaseRepository<Logradouro> logradouroRepository;
        readonly IBaseRepository<Sexo> sexoRepository;
        readonly IBaseRepository<Medico> medicoRepository;
        readonly IBaseRepository<Trabalhador> trabalhadorRepository;
        readonly IBaseRepository<Preliminar> preliminarRepository;
        readonly IBaseRepository<Admissao> admissaoRepository;
        readonly IBaseRepository<Categoria> categoriaRepository;
        readonly IBaseRepository<CategoriaEsocial> categoriaEsocialRepository;
        readonly IBaseRepository<Ocorrencias> ocorrenciasRepository;
        readonly IBaseRepository<Lotacao> lotacaoRepository;
        readonly IBaseRepository<Pais> paisRepository;
        readonly IBaseRepository<EstadoCivil> estadoCivilRepository;
        readonly IBaseRepository<Instrucao> instrucaoRepository;
        readonly IBaseRepository<TipoDeficiencia> tipoDeficienciaRepository;
        readonly IBaseRepository<Vinculos> vinculosRepository;
        readonly IBaseRepository<Municipio> municipioRepository;
        readonly IBaseRepository<Parentesco> parentescoRepository;
        readonly IBaseRepository<DemonstrativoFolha> demonstrativoFolhaRepository;
        readonly IBaseRepository<DemonstrativoEvento> demonstrativoEventoRepository;

        /// <summary>
        /// Absolute lifetime of every cached lookup list: 86400 s is 24 h.
        /// </summary>
        public const int cacheAgeSeconds = 86400;

        /// <summary>
        /// Only stores what it is given. Nothing is queried or cached here, so the first database
        /// access happens in whichever lookup is called first.
        /// </summary>
        public LookupService(IUnitOfWork unitOfWork,
                               IMemoryCache memoryCache,
                               IBaseRepository<ClienteFornecedor> clienteRepository,
                               IBaseRepository<Especie> especieRepository,
                               IBaseRepository<Contador> contadorRepositor,
                               IBaseRepository<Empresa> empresaRepository,
                               IBaseRepository<Banco> bancoRepository,
                               IBaseRepository<ContaBancaria> contaBancariaRepository,
                               IBaseRepository<Raca> racaRepository,
                               IBaseRepository<Logradouro> logradouroRepository,
                               IBaseRepository<Sexo> sexoRepository,
                               IBaseRepository<Medico> medicoRepository,
                               IBaseRepository<Trabalhador> trabalhadorRepository,
                               IBaseRepository<Preliminar> preliminarRepository,
                               IBaseRepository<Admissao> admissaoRepository,
                               IBaseRepository<Categoria> categoriaRepository,
                               IBaseRepository<CategoriaEsocial> categoriaEsocialRepository,
                               IBaseRepository<Ocorrencias> ocorrenciasRepository,
                               IBaseRepository<Lotacao> lotacaoRepository,
                               IBaseRepository<Pais> paisRepository,
                               IBaseRepository<EstadoCivil> estadoCivilRepository,
                               IBaseRepository<Instrucao> instrucaoRepository,
                               IBaseRepository<TipoDeficiencia> tipoDeficienciaRepository,
                               IBaseRepository<Vinculos> vinculosRepository,
                               IBaseRepository<Municipio> municipioRepository,
                               IBaseRepository<Parentesco> parentescoRepository,
                               IBaseRepository<DemonstrativoFolha> demonstrativoFolhaRepository,
                               IBaseRepository<DemonstrativoEvento> demonstrativoEventoRepository)
        {
            this.unitOfWork = unitOfWork;
            this.cacheService = memoryCache;
            this.clienteRepository = clienteRepository;
            this.especieRepository = especieRepository;
            // The parameter contadorRepositor lands in contadorRepository, which
            // RetornarViewDataContador reads.
            this.contadorRepository = contadorRepositor;
            this.empresaRepository = empresaRepository;
            this.bancoRepository = bancoRepository;
            this.contaBancariaRepository = contaBancariaRepository;
            this.racaRepository = racaRepository;
            this.logradouroRepository = logradouroRepository;
            this.sexoRepository = sexoRepository;
            this.medicoRepository = medicoRepository;
            this.trabalhadorRepository = trabalhadorRepository;
            this.preliminarRepository = preliminarRepository;
            this.admissaoRepository = admissaoRepository;
            this.categoriaRepository = categoriaRepository;
            this.categoriaEsocialRepository = categoriaEsocialRepository;
            this.ocorrenciasRepository = ocorrenciasRepository;
            this.lotacaoRepository = lotacaoRepository;
            this.paisRepository = paisRepository;
            this.estadoCivilRepository = estadoCivilRepository;
            this.instrucaoRepository = instrucaoRepository;
            this.tipoDeficienciaRepository = tipoDeficienciaRepository;
            this.vinculosRepository = vinculosRepository;
            this.municipioRepository = municipioRepository;
            this.parentescoRepository = parentescoRepository;
            this.demonstrativoFolhaRepository = demonstrativoFolhaRepository;
            this.demonstrativoEventoRepository = demonstrativoEventoRepository;
        }

        /// <summary>
        /// This list is not cached, so every call queries ClienteFornecedor again. Rows with an id
        /// of zero or below are dropped, and the rest are ordered by Nome.
        /// </summary>
        public SelectList RetornarViewDataClienteFornecedor()
        {
            var clienteFornecedorList = clienteRepository.Get(g => g.ClienteFornecedorId > 0, n => new { ClienteFornecedorId = n.ClienteFornecedorId, Nome = n.Nome }, o => o.OrderBy(s => s.Nome));
            // The two strings must match the property names of the anonymous projection above
            // exactly, because SelectList looks the values up by name when the list is rendered.
            return new SelectList(clienteFornecedorList, "ClienteFornecedorId", "Nome");
        }
        public SelectList RetornarViewDataEspecieCache()
        {
            // Starts as null only so it can serve as the out argument. A cache hit or the newly
            // built list then overwrites it.
            SelectList resultList = null;
            // The cache key includes the current connection, so each database keeps its own copy.
            // Entries expire 86400 s (one day) after they are written, and changes to the table do
            // not show until then.
            var stringTempoCacheEspecie = "CacheEspecie" + WebHelpers.GetCurrentConnection;

            // On a hit, the stored SelectList object itself is returned and the database is not
            // queried. If two requests miss at the same moment, both query and both call Set, and
            // the later write replaces the earlier entry.
            if (!cacheService.TryGetValue(stringTempoCacheEspecie, out resultList))
            {
                var tipoDocumentoList = especieRepository.Get(g => g.EspecieId > 0, n => new { EspecieId = n.EspecieId, Descricao = n.Descricao }, orderBy => orderBy.OrderBy(o => o.Descricao));
                resultList = new SelectList(tipoDocumentoList, "EspecieId", "Descricao");
                // The expiry is absolute, with no sliding window. An entry written at 10:00 UTC is
                // dropped at 10:00 UTC the next day, however often it is read in between.
                cacheService.Set(stringTempoCacheEspecie, resultList, DateTime.UtcNow.AddSeconds(cacheAgeSeconds));
            }
            return resultList;
        }

        /// <summary>
        /// The Contador list is not cached. Its text is Nome and it is sorted by Nome.
        /// </summary>
        public SelectList RetornarViewDataContador()
        {
            var ContadorList = contadorRepository.Get(g => g.ContadorId > 0, n => new { ContadorId = n.ContadorId, Nome = n.Nome }, orderBy => orderBy.OrderBy(o => o.Nome));
            return new SelectList(ContadorList, "ContadorId", "Nome");
        }

        /// <summary>
        /// Reads through unitOfWork instead of an injected repository. It is not cached and is
        /// sorted by Descricao.
        /// </summary>
        public SelectList RetornarViewFuncao()
        {
            var funcaoList = unitOfWork.FuncaoRepository.Get(g => g.FuncaoId > 0, n => new { FuncaoId = n.FuncaoId, Descricao = n.Descricao }, orderBy => orderBy.OrderBy(o => o.Descricao));
            return new SelectList(funcaoList, "FuncaoId", "Descricao");
        }

        /// <summary>
        /// Lists dismissal reasons with DemissaoId as the value and Motivo as the text, sorted by
        /// Motivo and rebuilt on every call.
        /// </summary>
        public SelectList RetornarViewDemissao()
        {
            var demissaoList = unitOfWork.DemissaoRepository.Get(g => g.DemissaoId > 0, n => new { DemissaoId = n.DemissaoId, Motivo = n.Motivo }, orderBy => orderBy.OrderBy(o => o.Motivo));
            return new SelectList(demissaoList, "DemissaoId", "Motivo");
        }

        public SelectList RetornarViewDataEmpresa()
        {
            // The list is ordered by id, and its text is "id - name", for example "5 - Loja
            // Centro".
            var empresaList = empresaRepository.Get(g => g.EmpresaId > 0, n => new { EmpresaId = n.EmpresaId, Nome = n.Nome, EmpresaIdNome = n.EmpresaId + " - " + n.Nome }, orderBy => orderBy.OrderBy(o => o.EmpresaId));
            // The value stays the numeric EmpresaId, while the text is the combined label built in
            // the projection.
            return new SelectList(empresaList, "EmpresaId", "EmpresaIdNome");
        }

        /// <summary>
        /// Each entry shows the CPF as its text, and the list is sorted by that string rather than
        /// by PreliminarId.
        /// </summary>
        public SelectList RetornarViewDataPreliminar()
        {
            var preliminarList = preliminarRepository.Get(g => g.PreliminarId > 0, n => new { PreliminarId = n.PreliminarId, Cpf = n.Cpf }, orderBy => orderBy.OrderBy(o => o.Cpf));
            return new SelectList(preliminarList, "PreliminarId", "Cpf");
        }

        /// <summary>
        /// Uses the prefix CacheBanco, with the same per-connection key and one-day expiry as the
        /// other cached lookups. Banks are sorted by Nome.
        /// </summary>
        public SelectList RetornarViewDataBancoCache()
        {
            SelectList resultList = null;
            var stringTempoCacheBanco = "CacheBanco" + WebHelpers.GetCurrentConnection;

            if (!cacheService.TryGetValue(stringTempoCacheBanco, out resultList))
            {
                var bancoList = bancoRepository.Get(g => g.BancoId > 0, n => new { BancoId = n.BancoId, Nome = n.Nome }, orderBy => orderBy.OrderBy(o => o.Nome));
                resultList = new SelectList(bancoList, "BancoId", "Nome");
                cacheService.Set(stringTempoCacheBanco, resultList, DateTime.UtcNow.AddSeconds(cacheAgeSeconds));
            }
            return resultList;
        }

        /// <summary>
        /// Not cached, because the result depends on the argument. It keeps only the accounts whose
        /// EmpresaId equals id, sorted by Conta, and an id with no accounts gives an empty
        /// SelectList.
        /// </summary>
        public SelectList RetornarViewDataContaBancaria(int id)
        {
            var contaBancariaList = contaBancariaRepository.Get(g => g.EmpresaId == id, n => new { ContaBancariaId = n.ContaBancariaId, Conta = n.Conta }, orderBy => orderBy.OrderBy(o => o.Conta));
            // The id of the company is also passed as the selected value. It is only preselected
            // if an account id happens to equal it.
            return new SelectList(contaBancariaList, "ContaBancariaId", "Conta", id);
        }

        /// <summary>
        /// The text joins the id and the description with a bare hyphen, so id 4 and "Parda" give
        /// "4-Parda". The list is sorted by Descricao, so the numeric prefixes need not be in
        /// order.
        /// </summary>
        public SelectList RetornarViewDataRacaCache()
        {
            SelectList resultList = null;
            var stringTempoCacheRaca = "CacheRaca" + WebHelpers.GetCurrentConnection;

            if (!cacheService.TryGetValue(stringTempoCacheRaca, out resultList))
            {
                var RacaList = racaRepository.Get(g => g.RacaId > 0, n => new { RacaId = n.RacaId, Descricao = n.Descricao, Text = n.RacaId + "-" + n.Descricao }, orderBy => orderBy.OrderBy(o => o.Descricao));
                resultList = new SelectList(RacaList, "RacaId", "Text");
                cacheService.Set(stringTempoCacheRaca, resultList, DateTime.UtcNow.AddSeconds(cacheAgeSeconds));
            }
            return resultList;
        }

        /// <summary>
        /// Unlike most lookups, the text starts with CodigoLogradouro rather than the id, and the
        /// list is sorted by that code. The posted value is still LogradouroId.
        /// </summary>
        public SelectList RetornarViewDataLogradouroCache()
        {
            SelectList resultList = null;
            var stringTempoCacheLogradouro = "CacheLogradouro" + WebHelpers.GetCurrentConnection;

            if (!cacheService.TryGetValue(stringTempoCacheLogradouro, out resultList))
            {
                var LogradouroList = logradouroRepository.Get(g => g.LogradouroId > 0, n => new { LogradouroId = n.LogradouroId, CodigoLogradouro = n.CodigoLogradouro, Text = n.CodigoLogradouro + "-" + n.Descricao }, orderBy => orderBy.OrderBy(o => o.CodigoLogradouro));
                resultList = new SelectList(LogradouroList, "LogradouroId", "Text");
                cacheService.Set(stringTempoCacheLogradouro, resultList, DateTime.UtcNow.AddSeconds(cacheAgeSeconds));
            }
            return resultList;
        }

        /// <summary>
        /// The Sexo list is not cached. It is sorted by Descricao, and its value is SexoId.
        /// </summary>
        public SelectList RetornarViewDataSexo()
        {
            var sexoList = sexoRepository.Get(g => g.SexoId > 0, n => new { SexoId = n.SexoId, Descricao = n.Descricao }, orderBy => orderBy.OrderBy(o => o.Descricao));
            return new SelectList(sexoList, "SexoId", "Descricao");
        }

        /// <summary>
        /// The country list is cached under CachePais and sorted by Nome, with PaisId as the value.
        /// </summary>
        public SelectList RetornarViewDataPaisCache()
        {
            SelectList resultList = null;
            var stringTempoCachePais = "CachePais" + WebHelpers.GetCurrentConnection;

            if (!cacheService.TryGetValue(stringTempoCachePais, out resultList))
            {
                var paisList = paisRepository.Get(g => g.PaisId > 0, n => new { PaisId = n.PaisId, Nome = n.Nome }, orderBy => orderBy.OrderBy(o => o.Nome));
                resultList = new SelectList(paisList, "PaisId", "Nome");
                cacheService.Set(stringTempoCachePais, resultList, DateTime.UtcNow.AddSeconds(cacheAgeSeconds));
            }
            return resultList;
        }

        /// <summary>
        /// The marital-status list is cached. Its text is "id-Descricao" and it is sorted by
        /// Descricao.
        /// </summary>
        public SelectList RetornarViewDataEstadoCivilCache()
        {
            SelectList resultList = null;
            var stringTempoCacheEstadoCivil = "CacheEstadoCivil" + WebHelpers.GetCurrentConnection;

            if (!cacheService.TryGetValue(stringTempoCacheEstadoCivil, out resultList))
            {
                var estadoCivilList = estadoCivilRepository.Get(g => g.EstadoCivilId > 0, n => new { EstadoCivilId = n.EstadoCivilId, Descricao = n.Descricao, Text = n.EstadoCivilId + "-" + n.Descricao }, orderBy => orderBy.OrderBy(o => o.Descricao));
                resultList = new SelectList(estadoCivilList, "EstadoCivilId", "Text");
                cacheService.Set(stringTempoCacheEstadoCivil, resultList, DateTime.UtcNow.AddSeconds(cacheAgeSeconds));
            }
            return resultList;
        }

        /// <summary>
        /// The Instrucao list is cached under its own prefix and has the same "id-Descricao" text
        /// and Descricao sort.
        /// </summary>
        public SelectList RetornarViewDataInstrucaoCache()
        {
            SelectList resultList = null;
            var stringTempoCacheInstrucao = "CacheInstrucao" + WebHelpers.GetCurrentConnection;

            if (!cacheService.TryGetValue(stringTempoCacheInstrucao, out resultList))
            {
                var instrucaoList = instrucaoRepository.Get(g => g.InstrucaoId > 0, n => new { InstrucaoId = n.InstrucaoId, Descricao = n.Descricao, Text = n.InstrucaoId + "-" + n.Descricao }, orderBy => orderBy.OrderBy(o => o.Descricao));
                resultList = new SelectList(instrucaoList, "InstrucaoId", "Text");
                cacheService.Set(stringTempoCacheInstrucao, resultList, DateTime.UtcNow.AddSeconds(cacheAgeSeconds));
            }
            return resultList;
        }

        /// <summary>
        /// The TipoDeficiencia list is cached and follows the same label shape and sort as the
        /// other "id-Descricao" lookups.
        /// </summary>
        public SelectList RetornarViewDataTipoDeficienciaCache()
        {
            SelectList resultList = null;
            var stringTempoCacheTipoDeficiencia = "CacheTipoDeficiencia" + WebHelpers.GetCurrentConnection;

            if (!cacheService.TryGetValue(stringTempoCacheTipoDeficiencia, out resultList))
            {
                var tipoDeficienciaList = tipoDeficienciaRepository.Get(g => g.TipoDeficienciaId > 0, n => new { TipoDeficienciaId = n.TipoDeficienciaId, Descricao = n.Descricao, Text = n.TipoDeficienciaId + "-" + n.Descricao }, orderBy => orderBy.OrderBy(o => o.Descricao));
                resultList = new SelectList(tipoDeficienciaList, "TipoDeficienciaId", "Text");
                cacheService.Set(stringTempoCacheTipoDeficiencia, resultList, DateTime.UtcNow.AddSeconds(cacheAgeSeconds));
            }
            return resultList;
        }

        /// <summary>
        /// The union list is read through unitOfWork, is not cached and is sorted by Nome.
        /// </summary>
        public SelectList RetornarViewDataSindicato()
        {
            var sindicatoList = unitOfWork.SindicatoRepository.Get(g => g.SindicatoId > 0, n => new { SindicatoId = n.SindicatoId, Nome = n.Nome }, orderBy => orderBy.OrderBy(o => o.Nome));
            return new SelectList(sindicatoList, "SindicatoId", "Nome");
        }

        public SelectList RetornarViewDataEstado()
        {
            // Lists each state once by keeping the first municipality per UF. The codes "XX" and
            // "EX" are excluded. The filter runs in the query, while grouping and sorting happen
            // on the loaded rows.
            IEnumerable<Municipio> estadoList = this.unitOfWork.MunicipioRepository.GetAll(where: g => g.UF != "XX" && g.UF != "EX", null).GroupBy(g => g.UF).Select(g => g.First()).OrderBy(g => g.UF);

            // The value and the text are both the UF string, so the value posted back is the state
            // code itself, not a numeric id.
            return new SelectList(estadoList, "UF", "UF");
        }

        /// <summary>
        /// The Admissao list is cached under CacheAdmissao, with an "id-Descricao" text and a
        /// Descricao sort.
        /// </summary>
        public SelectList RetornarViewDataAdmissaoCache()
        {
            SelectList resultList = null;
            var stringTempoCacheAdmissao = "CacheAdmissao" + WebHelpers.GetCurrentConnection;

            if (!cacheService.TryGetValue(stringTempoCacheAdmissao, out resultList))
            {
                var admissaoList = admissaoRepository.Get(g => g.AdmissaoId > 0, n => new { AdmissaoId = n.AdmissaoId, Descricao = n.Descricao, Text = n.AdmissaoId + "-" + n.Descricao }, orderBy => orderBy.OrderBy(o => o.Descricao));
                resultList = new SelectList(admissaoList, "AdmissaoId", "Text");
                cacheService.Set(stringTempoCacheAdmissao, resultList, DateTime.UtcNow.AddSeconds(cacheAgeSeconds));
            }
            return resultList;
        }

        /// <summary>
        /// Cached under CacheVinculo. The entity here is Vinculos, and its key property is
        /// VinculoId.
        /// </summary>
        public SelectList RetornarViewDataVinculoCache()
        {
            SelectList resultList = null;
            var stringTempoCacheVinculo = "CacheVinculo" + WebHelpers.GetCurrentConnection;

            if (!cacheService.TryGetValue(stringTempoCacheVinculo, out resultList))
            {
                var vinculosList = vinculosRepository.Get(g => g.VinculoId > 0, n => new { VinculoId = n.VinculoId, Descricao = n.Descricao, Text = n.VinculoId + "-" + n.Descricao }, orderBy => orderBy.OrderBy(o => o.Descricao));
                resultList = new SelectList(vinculosList, "VinculoId", "Text");
                cacheService.Set(stringTempoCacheVinculo, resultList, DateTime.UtcNow.AddSeconds(cacheAgeSeconds));
            }
            return resultList;
        }

        /// <summary>
        /// The Categoria list is cached, with an "id-Descricao" text and a Descricao sort.
        /// </summary>
        public SelectList RetornarViewDataCategoriaCache()
        {
            SelectList resultList = null;
            var stringTempoCacheCategoria = "CacheCategoria" + WebHelpers.GetCurrentConnection;

            if (!cacheService.TryGetValue(stringTempoCacheCategoria, out resultList))
            {
                var categoriaList = categoriaRepository.Get(g => g.CategoriaId > 0, n => new { CategoriaId = n.CategoriaId, Descricao = n.Descricao, Text = n.CategoriaId + "-" + n.Descricao }, orderBy => orderBy.OrderBy(o => o.Descricao));
                resultList = new SelectList(categoriaList, "CategoriaId", "Text");
                cacheService.Set(stringTempoCacheCategoria, resultList, DateTime.UtcNow.AddSeconds(cacheAgeSeconds));
            }
            return resultList;
        }

        /// <summary>
        /// Has its own key, CacheCategoriaEsocial, so it never collides with the Categoria list,
        /// even though both project CategoriaId and build the same label shape.
        /// </summary>
        public SelectList RetornarViewDataCategoriaEsocialCache()
        {
            SelectList resultList = null;
            var stringTempoCacheCategoriaEsocial = "CacheCategoriaEsocial" + WebHelpers.GetCurrentConnection;

            if (!cacheService.TryGetValue(stringTempoCacheCategoriaEsocial, out resultList))
            {
                var categoriaList = categoriaEsocialRepository.Get(g => g.CategoriaId > 0, n => new { CategoriaId = n.CategoriaId, Descricao = n.Descricao, Text = n.CategoriaId + "-" + n.Descricao }, orderBy => orderBy.OrderBy(o => o.Descricao));
                resultList = new SelectList(categoriaList, "CategoriaId", "Text");
                cacheService.Set(stringTempoCacheCategoriaEsocial, resultList, DateTime.UtcNow.AddSeconds(cacheAgeSeconds));
            }
            return resultList;
        }

        /// <summary>
        /// Cached under CacheOcorrencia, with OcorrenciaId as the value and the "id-Descricao"
        /// text.
        /// </summary>
        public SelectList RetornarViewDataOcorrenciasCache()
        {
            SelectList resultList = null;
            var stringTempoCacheOcorrencia = "CacheOcorrencia" + WebHelpers.GetCurrentConnection;

            if (!cacheService.TryGetValue(stringTempoCacheOcorrencia, out resultList))
            {
                var ocorrenciaList = ocorrenciasRepository.Get(g => g.OcorrenciaId > 0, n => new { OcorrenciaId = n.OcorrenciaId, Descricao = n.Descricao, Text = n.OcorrenciaId + "-" + n.Descricao }, orderBy => orderBy.OrderBy(o => o.Descricao));
                resultList = new SelectList(ocorrenciaList, "OcorrenciaId", "Text");
                cacheService.Set(stringTempoCacheOcorrencia, resultList, DateTime.UtcNow.AddSeconds(cacheAgeSeconds));
            }
            return resultList;
        }

        /// <summary>
        /// Sorted by Descricao, while the labels carry the padded id, so the numbers in the labels
        /// need not be in sequence.
        /// </summary>
        public SelectList RetornarViewDataLotacaoCache()
        {
            SelectList resultList = null;
            var stringTempoCacheLotacao = "CacheLotacao" + WebHelpers.GetCurrentConnection;

            if (!cacheService.TryGetValue(stringTempoCacheLotacao, out resultList))
            {
                // Pads the id to two digits in the label. Example: id 7 and "Matriz" give
                // "07-Matriz"; ids of 100 or more are shown in full.
                var lotacaoList = lotacaoRepository.Get(g => g.LotacaoId > 0, n => new { LotacaoId = n.LotacaoId, Descricao = n.Descricao, Text = n.LotacaoId.ToString("00") + "-" + n.Descricao }, orderBy => orderBy.OrderBy(o => o.Descricao));
                resultList = new SelectList(lotacaoList, "LotacaoId", "Text");
                cacheService.Set(stringTempoCacheLotacao, resultList, DateTime.UtcNow.AddSeconds(cacheAgeSeconds));
            }
            return resultList;
        }

        /// <summary>
        /// The department list is read through unitOfWork, is not cached and is sorted by
        /// Descricao.
        /// </summary>
        public SelectList RetornarViewDataDepartamento()
        {
            var departamentoList = unitOfWork.DepartamentoRepository.Get(g => g.DepartamentoId > 0, n => new { DepartamentoId = n.DepartamentoId, Descricao = n.Descricao }, orderBy => orderBy.OrderBy(o => o.Descricao));
            return new SelectList(departamentoList, "DepartamentoId", "Descricao");
        }

        /// <summary>
        /// The partner-qualification list is not cached. Its value is QualificacaoSocioId and it is
        /// sorted by Descricao.
        /// </summary>
        public SelectList RetornarViewDataQualificacaoSocios()
        {
            var qualificacaoSociosList = unitOfWork.QualificacaoSociosRepository.Get(g => g.QualificacaoSocioId > 0, n => new { QualificacaoSocioId = n.QualificacaoSocioId, Descricao = n.Descricao }, orderBy => orderBy.OrderBy(o => o.Descricao));
            return new SelectList(qualificacaoSociosList, "QualificacaoSocioId", "Descricao");
        }

        public SelectList RetornarViewDataGps()
        {
            // The label is "GpsId - Descricao" and the list is sorted by the numeric id, not by
            // the text.
            var gpsList = unitOfWork.GpsRepository.Get(g => g.GpsId > 0, n => new { GpsId = n.GpsId, Descricao = n.GpsId.ToString() + " - " + n.Descricao }, orderBy => orderBy.OrderBy(o => o.GpsId));
            return new SelectList(gpsList, "GpsId", "Descricao");
        }

        /// <summary>
        /// Sorted by MedicoId even though only Nome is shown, so the order follows the id rather
        /// than the alphabet.
        /// </summary>
        public SelectList RetornarViewDataMedico()
        {
            var medicoList = medicoRepository.Get(g => g.MedicoId > 0, n => new { MedicoId = n.MedicoId, Nome = n.Nome }, orderBy => orderBy.OrderBy(o => o.MedicoId));
            return new SelectList(medicoList, "MedicoId", "Nome");
        }

        public SelectList RetornarViewDataCbo()
        {
            // The label is "CBOId - Descricao" and the list is sorted by the numeric code.
            var cboList = unitOfWork.CBORepository.Get(g => g.CBOId > 0, n => new { CBOId = n.CBOId, Descricao = n.CBOId.ToString() + " - " + n.Descricao }, orderBy => orderBy.OrderBy(o => o.CBOId));
            return new SelectList(cboList, "CBOId", "Descricao");
        }

        /// <summary>
        /// Returns the workers grouped under their company for grouped dropdowns.
        /// TipoTrabalhador.Trabalhador keeps rows with FuncionarioId, Sócio keeps rows with
        /// SocioId, and any other value keeps all rows. When incluiDemitidos is false, dismissed
        /// people are left out.
        /// </summary>
        public IEnumerable<TrabalhadorEmpresaDTO> RetornarViewDataTrabalhadorAgrupado(TipoTrabalhador tipoTrabalhador, bool incluiDemitidos)
        {
            // Assigned by exactly one of the three branches below. Each branch filters and sorts
            // by TrabalhadorIdBanco, so the later steps see workers in that order.
            IEnumerable<Trabalhador> trabalhadorList;

            // For employees, it keeps rows with a FuncionarioId. It loads Demitidos for the active
            // check and the date, and Empresa for the company label.
            if (tipoTrabalhador == TipoTrabalhador.Trabalhador)
            {
                trabalhadorList = trabalhadorRepository.GetAll(g => g.TrabalhadorIdBanco > 0 && g.FuncionarioId != null, orderBy => orderBy.OrderBy(o => o.TrabalhadorIdBanco),
                    e => e.Include(i => i.Demitidos).Include(i => i.Empresa));
            }
            else if (tipoTrabalhador == TipoTrabalhador.Sócio)
            {
                // For partners, it keeps rows with a SocioId and includes only Empresa. The
                // dismissal filter and the DataDemissao projection below are written to work
                // without Demitidos.
                trabalhadorList = trabalhadorRepository.GetAll(g => g.TrabalhadorIdBanco > 0 && g.SocioId != null, orderBy => orderBy.OrderBy(o => o.TrabalhadorIdBanco),
                    e => e.Include(i => i.Empresa));
            }
            else
            {
                // Any other TipoTrabalhador value keeps every row with a positive
                // TrabalhadorIdBanco, employees and partners alike, with both includes.
                trabalhadorList = trabalhadorRepository.GetAll(g => g.TrabalhadorIdBanco > 0, orderBy => orderBy.OrderBy(o => o.TrabalhadorIdBanco),
                    e => e.Include(i => i.Demitidos).Include(i => i.Empresa));
            }

            // When incluiDemitidos is true, the loaded list is used as it is, dismissed workers
            // included, and their labels later show the dismissal date.
            if (!incluiDemitidos)
            {
                if (tipoTrabalhador == TipoTrabalhador.Sócio)
                {
                    // Partner queries do not include Demitidos, so only the worker's own
                    // DataDemissao decides whether a partner is still active.
                    trabalhadorList = trabalhadorList.Where(s => !s.DataDemissao.HasValue).ToList();
                }
                else
                {
                    // Counts a worker as active only when both dismissal sources are empty: no
                    // linked Demitidos row, so FirstOrDefault yields default(DateTime), and no
                    // DataDemissao on the worker itself. The date is compared directly, so the
                    // result does not depend on the culture.
                    trabalhadorList = trabalhadorList.Where(s => s.Demitidos.Select(e => e.DataDemissao).FirstOrDefault().Date == default(DateTime) && !s.DataDemissao.HasValue).ToList();
                }
            }

            // Picks one worker per company so the loop below can read the company id and name;
            // ordering by EmpresaId fixes the order of the top-level groups. Item.Empresa is read
            // later, so every query above must include Empresa.
            var x = trabalhadorList.GroupBy(g => g.EmpresaId).Select(g => g.First()).OrderBy(g => g.EmpresaId);

            // DataDemissao comes from the first Demitidos row when there is one, truncated to
            // midnight, so 05/03/2021 14:30 becomes 05/03/2021 00:00; otherwise it is the worker's
            // own DataDemissao. The label prefix is FuncionarioId when set and SocioId otherwise,
            // so employee 12 named Ana reads "12 - Ana". If both ids are null, the label begins
            // with " - ".
            var trabalhadorDtoList = trabalhadorList.Select(s => new TrabalhadorAgrupadoDTO
            {
                EmpresaId = s.EmpresaId,
                Cpf = s.CPF,
                Value = s.TrabalhadorIdBanco,
                DataDemissao = s.Demitidos != null && s.Demitidos.Count > 0 ? s.Demitidos.Select(g => g.DataDemissao).FirstOrDefault().Date : s.DataDemissao,
                Label = (s.FuncionarioId != null ? s.FuncionarioId : s.SocioId) + " - " + s.Nome,
            }).ToList();

            // A second pass appends the dismissal date after DataDemissao has been settled above.
            // Example: "12 - Ana Demissão: 05/03/2021", with the date format taken from the
            // current culture. Workers with no date keep their label unchanged.
            trabalhadorDtoList = trabalhadorDtoList.Select(s => new TrabalhadorAgrupadoDTO
            {
                EmpresaId = s.EmpresaId,
                Cpf = s.Cpf,
                Value = s.Value,
                DataDemissao = s.DataDemissao,
                Label = s.Label + (s.DataDemissao != null ? " Demissão: " + s.DataDemissao.Value.ToShortDateString() : ""),
            }).ToList();

            // The company nodes are added here in the order of x.
            var list = new List<TrabalhadorEmpresaDTO>();

            // Builds one node per company, each holding that company's workers in
            // TrabalhadorIdBanco order. Companies whose workers were all filtered out produce no
            // node, and an empty input returns an empty list.
            foreach (var item in x)
            {
                // Items scans the whole DTO list once per company, so the work grows with
                // companies times workers. item.Empresa.Nome relies on the Empresa include in
                // whichever query ran.
                list.Add(new TrabalhadorEmpresaDTO
                {
                    Label = item.EmpresaId + " - " + item.Empresa.Nome,
                    Value = item.EmpresaId,
                    Items = trabalhadorDtoList.Where(w => w.EmpresaId == item.EmpresaId).ToList()
                });
            }

            // A fully built List is returned through the IEnumerable type, so no query or
            // projection is deferred to the caller.
            return list;
        }

        /// <summary>
        /// Returns the same worker filtering as the grouped version, but as a flat list, with each
        /// entry carrying its company label "EmpresaId - Nome".
        /// </summary>
        public IEnumerable<TrabalhadorDTO> RetornarViewDataTrabalhador(TipoTrabalhador tipoTrabalhador, bool incluiDemitidos)
        {
            // Selects the workers branch by branch exactly as the grouped version does, so changes
            // to the rules for who is listed belong in both methods.
            IEnumerable<Trabalhador> trabalhadorList;

            if (tipoTrabalhador == TipoTrabalhador.Trabalhador)
            {
                trabalhadorList = trabalhadorRepository.GetAll(g => g.TrabalhadorIdBanco > 0 && g.FuncionarioId != null, orderBy => orderBy.OrderBy(o => o.TrabalhadorIdBanco),
                    e => e.Include(i => i.Demitidos).Include(i => i.Empresa));
            }
            else if (tipoTrabalhador == TipoTrabalhador.Sócio)
            {
                // Partners are again loaded without Demitidos, so their dismissal state comes only
                // from the worker row.
                trabalhadorList = trabalhadorRepository.GetAll(g => g.TrabalhadorIdBanco > 0 && g.SocioId != null, orderBy => orderBy.OrderBy(o => o.TrabalhadorIdBanco),
                    e => e.Include(i => i.Empresa));
            }
            else
            {
                trabalhadorList = trabalhadorRepository.GetAll(g => g.TrabalhadorIdBanco > 0, orderBy => orderBy.OrderBy(o => o.TrabalhadorIdBanco),
                    e => e.Include(i => i.Demitidos).Include(i => i.Empresa));
            }

            // The same incluiDemitidos rule as in the grouped list. Keep the two filters in step,
            // or the flat and grouped dropdowns will show different people.
            if (!incluiDemitidos)
            {
                if (tipoTrabalhador == TipoTrabalhador.Sócio)
                {
                    // Partners are loaded without Demitidos, so only DataDemissao is checked here.
                    trabalhadorList = trabalhadorList.Where(s => !s.DataDemissao.HasValue).ToList();
                }
                else
                {
                    // Same active-worker test as the grouped list: the first Demitidos date must
                    // be default(DateTime), compared directly as a date, and DataDemissao must be
                    // null. The Include of Demitidos is required for this to work.
                    trabalhadorList = trabalhadorList.Where(s => s.Demitidos.Select(e => e.DataDemissao).FirstOrDefault().Date == default(DateTime) && !s.DataDemissao.HasValue).ToList();
                }
            }

            // Empresa.Nome is read for every worker to build NomeEmpresa, for example "3 -
            // Matriz", so each query above needs the Empresa include. DataDemissao and Nome follow
            // the same rules as the grouped list.
            var trabalhadorDtoList = trabalhadorList.Select(s => new TrabalhadorDTO
            {
                EmpresaId = s.EmpresaId,
                Cpf = s.CPF,
                NomeEmpresa = s.EmpresaId + " - " + s.Empresa.Nome,
                TrabalhadorId = s.TrabalhadorIdBanco,
                DataDemissao = s.Demitidos != null && s.Demitidos.Count > 0 ? s.Demitidos.Select(g => g.DataDemissao).FirstOrDefault().Date : s.DataDemissao,
                Nome = (s.FuncionarioId != null ? s.FuncionarioId : s.SocioId) + " - " + s.Nome,
            }).ToList();

            // Appends " Demissão: " and the short date in the current culture to Nome when a date
            // is set. This matches the second pass of the grouped list.
            trabalhadorDtoList = trabalhadorDtoList.Select(s => new TrabalhadorDTO
            {
                EmpresaId = s.EmpresaId,
                Cpf = s.Cpf,
                NomeEmpresa = s.NomeEmpresa,
                TrabalhadorId = s.TrabalhadorId,
                DataDemissao = s.DataDemissao,
                Nome = s.Nome + (s.DataDemissao != null ? " Demissão: " + s.DataDemissao.Value.ToShortDateString() : ""),
            }).ToList();

            // The flat list keeps the TrabalhadorIdBanco order from the query, because the
            // projections preserve input order.
            return trabalhadorDtoList;
        }

        /// <summary>
        /// Cached under CacheParentesco, although the local key variable is named
        /// stringTempoCacheVinculo. The list is sorted by Descricao.
        /// </summary>
        public SelectList RetornarViewDataParentesco()
        {
            SelectList resultList = null;
            var stringTempoCacheVinculo = "CacheParentesco" + WebHelpers.GetCurrentConnection;

            if (!cacheService.TryGetValue(stringTempoCacheVinculo, out resultList))
            {
                // Uses >= 0, unlike the other lookups, so a row with id 0 is included. Its label
                // is shown as "00-…".
                var parentescoList = parentescoRepository.Get(g => g.ParentescoId >= 0, n => new { ParentescoId = n.ParentescoId, Descricao = n.Descricao, Text = n.ParentescoId.ToString("00") + "-" + n.Descricao }, orderBy => orderBy.OrderBy(o => o.Descricao));
                resultList = new SelectList(parentescoList, "ParentescoId", "Text");
                cacheService.Set(stringTempoCacheVinculo, resultList, DateTime.UtcNow.AddSeconds(cacheAgeSeconds));
            }
            return resultList;
        }

        /// <summary>
        /// Lists every payslip with a positive id, newest id first, and is rebuilt on every call.
        /// </summary>
        public SelectList RetornarViewDataDemonstrativoFolha()
        {
            // Descricao and FeriasId.ToString() are joined with no separator, so "Folha" and 7
            // give "Folha7".
            var demonstrativoFolhaList = unitOfWork.DemonstrativoFolhaRepository.Get(g => g.DemonstrativoFolhaId > 0, n => new
            {
                DemonstrativoFolhaId = n.DemonstrativoFolhaId,
                Descricao = n.Descricao + n.FeriasId.ToString(),
            }, orderBy => orderBy.OrderByDescending(o => o.DemonstrativoFolhaId));
            return new SelectList(demonstrativoFolhaList, "DemonstrativoFolhaId", "Descricao");
        }

        /// <summary>
        /// Narrows the payslips to one worker's company and, when a period is given, to the month
        /// of that period.
        /// </summary>
        public SelectList RetornarViewDataDemonstrativoFolha(int trabalhadorId, DateTime? periodo)
        {
            // Get is given a predicate on TrabalhadorIdBanco. The EmpresaId of the returned worker
            // then limits the payslips to that worker's company.
            var trabalhador = trabalhadorRepository.Get(w => w.TrabalhadorIdBanco == trabalhadorId);

            // Normalises the period to the first day of its month to match PeriodoInicial.
            // Example: 17/08/2023 becomes 01/08/2023. A null period maps to DateTime(1,1,1), which
            // the query treats as "any period".
            DateTime periodoFiltro = periodo != null ? new DateTime(periodo.Value.Year, periodo.Value.Month, 1) : new DateTime(1, 1, 1);

            // All three conditions must hold. The company test uses the EmpresaId of the worker
            // loaded above, and the period test compares exact dates, so only payslips whose
            // PeriodoInicial falls on the first of the month can match a given period.
            var demonstrativoFolhaList = unitOfWork.DemonstrativoFolhaRepository.Get(g => g.DemonstrativoFolhaId > 0 &&
                (g.PeriodoInicial == periodoFiltro || periodoFiltro == new DateTime(1, 1, 1)) &&
                g.EmpresaId == trabalhador.EmpresaId, n => new
                {
                    DemonstrativoFolhaId = n.DemonstrativoFolhaId,
                    Descricao = n.Descricao + n.FeriasId.ToString(),
                }, orderBy => orderBy.OrderByDescending(o => o.DemonstrativoFolhaId).OrderBy(o => o.DemonstrativoTipoId));

            // The text is the description joined to FeriasId, as in the parameterless overload.
            return new SelectList(demonstrativoFolhaList, "DemonstrativoFolhaId", "Descricao");
        }

        /// <summary>
        /// The inscription-type list is read through unitOfWork, cached under CacheTipoInscricao
        /// and sorted by Descricao. Its label pads the id to two digits, so id 1 gives "01-"
        /// followed by the description.
        /// </summary>
        public SelectList RetornarViewDataTipoInscricao()
        {
            SelectList resultList = null;
            var stringTempoCacheVinculo = "CacheTipoInscricao" + WebHelpers.GetCurrentConnection;

            if (!cacheService.TryGetValue(stringTempoCacheVinculo, out resultList))
            {
                // Uses >= 0, so id 0 is included as well; the cache key is separate from the one
                // for Parentesco.
                var parentescoList = unitOfWork.TipoInscricaoRepository.Get(g => g.TipoInscricaoId >= 0, n => new { TipoInscricaoId = n.TipoInscricaoId, Descricao = n.Descricao, Text = n.TipoInscricaoId.ToString("00") + "-" + n.Descricao }, orderBy => orderBy.OrderBy(o => o.Descricao));
                resultList = new SelectList(parentescoList, "TipoInscricaoId", "Text");
                cacheService.Set(stringTempoCacheVinculo, resultList, DateTime.UtcNow.AddSeconds(cacheAgeSeconds));
            }
            return resultList;
        }

        /// <summary>
        /// Builds a three-level tree of company → worker → payslip for a tree selector; the Icon
        /// values are the tree's icon class names. Key joins the ids with "-" so each node stays
        /// unique across levels, for example "3-15-210".
        /// </summary>
        public IEnumerable<DemonstrativoEventoLookupDTO> RetornarViewDataDemonstrativoAgrupado()
        {
            // Loads every event with a positive DemonstrativoFolhaId, together with its payslip,
            // that payslip's company, the Socio and the Funcionario. ToList materialises them
            // before any grouping, so all grouping below runs in memory.
            var data = demonstrativoEventoRepository.GetAll(where: w => w.DemonstrativoFolhaId > 0,
                    include: i => i.Include(f => f.DemonstrativoFolha).ThenInclude(e => e.Empresa)
                                    .Include(s => s.Socio)
                                    .Include(s => s.Funcionario)).ToList();

            // Receives the company nodes in a single AddRange and is then returned.
            List<DemonstrativoEventoLookupDTO> listaAgrupamento = new List<DemonstrativoEventoLookupDTO>();

            // Company nodes follow the order in which each EmpresaId first appears in data, with
            // no sort applied. Events without a Trabalhador are left out of the lower levels, so a
            // company whose events all lack one gets a node with an empty Children list. Inside a
            // company, events group by worker and then by payslip, and the payslip nodes set no
            // Children. A worker's Key prefixes the company id, so the same worker under two
            // companies gives two distinct keys, such as "3-15" and "4-15".
            var grupoPorEmpresa = data.GroupBy(e => e.DemonstrativoFolha.EmpresaId).Select(empGroup => new DemonstrativoEventoLookupDTO
            {
                Key = empGroup.Key.ToString(),
                Label = empGroup.Key.ToString() + " - " + empGroup.FirstOrDefault().DemonstrativoFolha.Empresa.Nome,
                Data = "Empresa: " + empGroup.Key.ToString(),
                Icon = "pi pi-fw pi-briefcase",

                Children = empGroup.Where(e => e.Trabalhador != null)
                .GroupBy(t => t.Trabalhador?.TrabalhadorIdBanco)
                .Select(trabGroup => new DemonstrativoEventoLookupDTO
                {
                    Key = empGroup.Key.ToString() + "-" + trabGroup.Key,
                    Label = trabGroup.Key + " - " + trabGroup.FirstOrDefault().Trabalhador.Nome,
                    Data = "Trabalhador: " + (trabGroup.Key?.ToString() ?? "N/A"),
                    Icon = "pi pi-fw pi-user",

                    Children = trabGroup.GroupBy(d => d.DemonstrativoFolhaId).Select(demoGroup => new DemonstrativoEventoLookupDTO
                    {
                        Key = empGroup.Key.ToString() + "-" + trabGroup.Key + "-" + demoGroup.Key,
                        Label = demoGroup.Key + " - " + demoGroup.FirstOrDefault().DemonstrativoFolha.Descricao,
                        Data = "Demonstrativo Folha: " + demoGroup.Key,
                        Icon = "pi pi-fw pi-list"
                    }).ToList()
                }).ToList()
            }).ToList();

            // The tree is returned in the order built above, and an empty event set yields an
            // empty list.
            listaAgrupamento.AddRange(grupoPorEmpresa);

            return listaAgrupamento;
        }
    }
}

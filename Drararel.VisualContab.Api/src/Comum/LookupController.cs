/*
 * Read-only GET endpoints that feed dropdowns and pickers: each action forwards to one method of
 * the injected lookup service and returns its result unchanged. Most return a SelectList, and
 * three return DTO lists for workers and pay-slip events. The controller holds no state beyond
 * that service and does no filtering or validation of its own.
 */
using Drararel.Framework.Core.Enumerador;
using Drararel.VisualContab.Services.Comum;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Drararel.VisualContab.Api.Controllers.Comum
{
    /// <summary>
    /// The class route makes every URL Lookup/&lt;segment&gt;, e.g. GET Lookup/Sexo. ApiController
    /// binds simple parameters from the query string, and Authorize demands an authenticated caller
    /// for every action.
    /// </summary>
    [ApiController]
    [Route("[controller]")]
    [Authorize]
    public class LookupController : Controller
    {
        private readonly ILookupService lookupService;

        public LookupController(ILookupService lookupService)
        {
            this.lookupService = lookupService;
        }

        [HttpGet("ClienteFornecedor")]
        public SelectList GetLookupClienteFornecedor() => lookupService.RetornarViewDataClienteFornecedor();

        [HttpGet("Contador")]
        public SelectList GetLookupContador() => lookupService.RetornarViewDataContador();

        [HttpGet("Funcao")]
        public SelectList GetLookupFuncao() => lookupService.RetornarViewFuncao();

        [HttpGet("Demissao")]
        public SelectList GetLookupDemissao() => lookupService.RetornarViewDemissao();

        [HttpGet("Empresa")]
        public SelectList GetLookupEmpresa() => lookupService.RetornarViewDataEmpresa();

        [HttpGet("Raca")]
        public SelectList GetLookupRaca() => lookupService.RetornarViewDataRacaCache();

        /// <summary>
        /// The public segment is Lougradoro as written while the service method says Logradouro;
        /// clients call Lookup/Lougradoro, so editing the template changes the route.
        /// </summary>
        [HttpGet("Lougradoro")]
        public SelectList GetLookupLougradoro() => lookupService.RetornarViewDataLogradouroCache();

        [HttpGet("Sexo")]
        public SelectList GetLookupSexo() => lookupService.RetornarViewDataSexo();

        [HttpGet("Pais")]
        public SelectList GetLookupPais() => lookupService.RetornarViewDataPaisCache();

        [HttpGet("QualificacaoSocios")]
        public SelectList GetLookupQualificacaoSocios() => lookupService.RetornarViewDataQualificacaoSocios();

        [HttpGet("EstadoCivil")]
        public SelectList GetLookupEstadoCivil() => lookupService.RetornarViewDataEstadoCivilCache();

        [HttpGet("Instrucao")]
        public SelectList GetLookupInstrucao() => lookupService.RetornarViewDataInstrucaoCache();

        [HttpGet("TipoDeficiencia")]
        public SelectList GetLookupTipoDeficiencia() => lookupService.RetornarViewDataTipoDeficienciaCache();

        [HttpGet("Admissao")]
        public SelectList GetLookupAdmissao() => lookupService.RetornarViewDataAdmissaoCache();

        [HttpGet("Vinculo")]
        public SelectList GetLookupVinculo() => lookupService.RetornarViewDataVinculoCache();

        [HttpGet("Categoria")]
        public SelectList GetLookupCategoria() => lookupService.RetornarViewDataCategoriaCache();

        /// <summary>
        /// Method name casing here, as with RetornarViewDataPreliminar below, does not affect the
        /// URL; only the HttpGet template does.
        /// </summary>
        [HttpGet("Sindicato")]
        public SelectList GetlookupSindicato() => lookupService.RetornarViewDataSindicato();

        [HttpGet("Estado")]
        public SelectList GetlookupEstado() => lookupService.RetornarViewDataEstado();

        [HttpGet("Departamento")]
        public SelectList GetlookupDepartamento() => lookupService.RetornarViewDataDepartamento();

        [HttpGet("CategoriaEsocial")]
        public SelectList GetLookupCategoriaEsocial() => lookupService.RetornarViewDataCategoriaEsocialCache();

        [HttpGet("Preliminar")]
        public SelectList RetornarViewDataPreliminar() => lookupService.RetornarViewDataPreliminar();

        [HttpGet("Ocorrencias")]
        public SelectList GetLookupOcorrencias() => lookupService.RetornarViewDataOcorrenciasCache();

        [HttpGet("Lotacao")]
        public SelectList GetLookupLotacao() => lookupService.RetornarViewDataLotacaoCache();

        [HttpGet("Gps")]
        public SelectList GetLookupGps() => lookupService.RetornarViewDataGps();

        [HttpGet("CBO")]
        public SelectList GetLookupCBO() => lookupService.RetornarViewDataCbo();

        [HttpGet("Medico")]
        public SelectList GetLookupMedico() => lookupService.RetornarViewDataMedico();

        /// <summary>
        /// Returns worker DTOs instead of a SelectList; both arguments come from the query, e.g.
        /// Lookup/Trabalhador?tipoTrabalhador=1&amp;incluiDemitidos=true.
        /// </summary>
        [HttpGet("Trabalhador")]
        public IEnumerable<Services.FolhaPagamento.DTO.TrabalhadorDTO> GetLookupTrabalhador(Enumeradores.TipoTrabalhador tipoTrabalhador, bool incluiDemitidos) => lookupService.RetornarViewDataTrabalhador(tipoTrabalhador, incluiDemitidos);

        /// <summary>
        /// Same inputs as the Trabalhador lookup, but the service returns TrabalhadorEmpresaDTO
        /// entries.
        /// </summary>
        [HttpGet("TrabalhadorAgrupado")]
        public IEnumerable<Services.FolhaPagamento.DTO.TrabalhadorEmpresaDTO> GetLookupTrabalhadorAgrupado(Enumeradores.TipoTrabalhador tipoTrabalhador, bool incluiDemitidos) => lookupService.RetornarViewDataTrabalhadorAgrupado(tipoTrabalhador, incluiDemitidos);

        [HttpGet("Parentesco")]
        public SelectList GetLookupParentesco() => lookupService.RetornarViewDataParentesco();

        /// <summary>
        /// Two actions share the DemonstrativoFolha prefix: this one takes no parameters, while the
        /// next matches only when an integer segment follows.
        /// </summary>
        [HttpGet("DemonstrativoFolha")]
        public SelectList GetLookupDemonstrativoFolha() => lookupService.RetornarViewDataDemonstrativoFolha();

        /// <summary>
        /// The :int constraint sends Lookup/DemonstrativoFolha/7 here with trabalhadorId 7, while a
        /// non-integer segment matches neither action; periodo is an optional query value that
        /// reaches the service as null when omitted.
        /// </summary>
        [HttpGet("DemonstrativoFolha/{trabalhadorId:int}")]
        public SelectList GetLookupDemonstrativoFolha(int trabalhadorId, DateTime? periodo) => lookupService.RetornarViewDataDemonstrativoFolha(trabalhadorId, periodo);
        
        [HttpGet("TipoInscricao")]
        public SelectList GetLookupTipoInscricao() => lookupService.RetornarViewDataTipoInscricao();

        [HttpGet("Banco")]
        public SelectList GetLookupBanco() => lookupService.RetornarViewDataBancoCache();

        /// <summary>
        /// Returns grouped event DTOs rather than a SelectList and takes no inputs.
        /// </summary>
        [HttpGet("DemonstrativoFolhaAgrupado")]
        public IEnumerable<Services.FolhaPagamento.DTO.DemonstrativoEventoLookupDTO> GetLookupDemonstrativoFolhaAgrupado() => lookupService.RetornarViewDataDemonstrativoAgrupado();
    }
}

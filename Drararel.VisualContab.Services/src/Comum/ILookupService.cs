using Drararel.Framework.Core.Enumerador;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Drararel.VisualContab.Services.Comum
{
    /// <summary>
    /// Lookup lists for MVC dropdowns, each returned ready to bind as a SelectList.
    /// </summary>
    public interface ILookupService
    {
        #region Geral

        SelectList RetornarViewDataClienteFornecedor();
        #region Especie Cache
        SelectList RetornarViewDataEspecieCache();
        #endregion

        #region Contador Cache

        SelectList RetornarViewDataContador();

        #endregion

        #region Empresa Cache
        SelectList RetornarViewDataEmpresa();
        #endregion

        #region Preliminar Cache

        SelectList RetornarViewDataPreliminar();   
        #endregion

        #region BancoCache 
        /// <summary>
        /// Retorna lista de Bancos
        /// </summary>
        /// <returns>Retorna um SelectList com lista de Id, código e nome de Bancos </returns>
        SelectList RetornarViewDataBancoCache();
        /// <summary>
        /// id narrows the bank accounts listed.
        /// </summary>
        SelectList RetornarViewDataContaBancaria(int id);
        #endregion

        #region RacaCache 
        /// <summary>
        /// Retorna lista de Raças
        /// </summary>
        /// <returns>Retorna um SelectList com lista de Id, código e nome de Raças </returns>
        SelectList RetornarViewDataRacaCache();
        #endregion

        #region LogradouroCache 
        /// <summary>
        /// Retorna lista de Logradouros
        /// </summary>
        /// <returns>Retorna um SelectList com lista de Id, código e nome de Logradouros </returns>
        SelectList RetornarViewDataLogradouroCache();
        #endregion

        #region Sexo
        SelectList RetornarViewDataSexo();
        #endregion

        #region Funcao
        SelectList RetornarViewFuncao();

        #endregion
        #region DemissaoCache
        SelectList RetornarViewDemissao();
        #endregion

        #region PaisCache 
        /// <summary>
        /// Retorna lista de paises.
        /// </summary>
        /// <returns>Retorna um SelectList com lista de Id, código e nome de paises. </returns>
        SelectList RetornarViewDataPaisCache();
        #endregion

        #region EstadoCivilCache 
        /// <summary>
        /// Retorna lista de Estado Civil.
        /// </summary>
        /// <returns>Retorna um SelectList com lista de Id, código e nome de Estado civil. </returns>
        SelectList RetornarViewDataEstadoCivilCache();
        #endregion

        #region InstrucaoCache
        SelectList RetornarViewDataInstrucaoCache();
        #endregion

        #region TipoDeficienciaCache 
        /// <summary>
        /// Retorna lista de Tipo de deficiências.
        /// </summary>
        /// <returns>Retorna um SelectList com lista de Id, código e nome de Tipo de deficiência.</returns>
        SelectList RetornarViewDataTipoDeficienciaCache();
        #endregion

        #region AdmissaoCache 
        /// <summary>
        /// Retorna lista de Tipo de admissões.
        /// </summary>
        /// <returns>Retorna um SelectList com lista de Id, código e nome de Tipo de admissões.</returns>
        SelectList RetornarViewDataAdmissaoCache();
        #endregion

        #region VinculoCache 
        /// <summary>
        /// Retorna lista de Tipo de vinculos.
        /// </summary>
        /// <returns>Retorna um SelectList com lista de Id, código e nome de Tipo de vinculos.</returns>
        SelectList RetornarViewDataVinculoCache();
        #endregion

        #region CategoriaCache 
        /// <summary>
        /// Retorna lista de Categorias.
        /// </summary>
        /// <returns>Retorna um SelectList com lista de Id, código e nome de Categoria.</returns>
        SelectList RetornarViewDataCategoriaCache();
        #endregion

        #region CategoriaEsocialCache 
        /// <summary>
        /// Retorna lista de Categorias.
        /// </summary>
        /// <returns>Retorna um SelectList com lista de Id, código e nome de Categoria e-legis.</returns>
        SelectList RetornarViewDataCategoriaEsocialCache();
        #endregion

        #region OcorrenciasCache
        /// <summary>
        /// Retorna lista de Ocorrencias CAGED.
        /// </summary>
        /// <returns>Retorna um SelectList com lista de Id, código e nome de Ocorrencias do caged.</returns>
        SelectList RetornarViewDataOcorrenciasCache();
        #endregion
        #region LotacaoCache 

        /// <summary>
        /// Retorna lista de Lotação.
        /// </summary>
        /// <returns>Retorna um SelectList com lista de Id, código e nome de Lotação</returns>
        SelectList RetornarViewDataLotacaoCache();
        #endregion
        #region DepartamentoCache 
        /// <summary>
        /// Retorna lista de Departamentos
        /// </summary>
        SelectList RetornarViewDataDepartamento();
        #endregion

        #region FolhaPagamento
        #region GpsCache 
        /// <summary>
        /// Retorna lista de Gps
        /// </summary>
        SelectList RetornarViewDataGps();
        #endregion

        #region CBOCache 
        /// <summary>
        /// Retorna lista de CBO
        /// </summary>
        SelectList RetornarViewDataCbo();
        #endregion

        #region SindicatoCache
        /// <summary>
        /// Retorna lista de Sindicato
        /// </summary>
        SelectList RetornarViewDataSindicato();
        #endregion

        #region Estados
        /// <summary>
        /// Retorna lista de Estados
        /// </summary>
        SelectList RetornarViewDataEstado();
        #endregion

        #region Medico
        /// <summary>
        /// Retorna lista de Medicos
        /// </summary>
        SelectList RetornarViewDataMedico();
        #endregion

        #region Qualificação Associados
        SelectList RetornarViewDataQualificacaoSocios();
        #endregion

        #region Parentesco
        SelectList RetornarViewDataParentesco();
        #endregion

        #region DemonstrativoFolha
        SelectList RetornarViewDataDemonstrativoFolha();
        /// <summary>
        /// Overload filtered by worker; periodo may be null.
        /// </summary>
        SelectList RetornarViewDataDemonstrativoFolha(int trabalhador, DateTime? periodo);
        #endregion DemonstrativoFolha

        #region Tipo Inscrição
        SelectList RetornarViewDataTipoInscricao();

        #endregion

        #region Trabalhador
        /// <summary>
        /// Retorna lista de Trabalhadores
        /// </summary>
        IEnumerable<TrabalhadorDTO> RetornarViewDataTrabalhador(Enumeradores.TipoTrabalhador tipoTrabalhador, bool incluiDemitidos);

        /// <summary>
        /// Same filters as RetornarViewDataTrabalhador, grouped by company.
        /// </summary>
        IEnumerable<TrabalhadorEmpresaDTO> RetornarViewDataTrabalhadorAgrupado(Enumeradores.TipoTrabalhador tipoTrabalhador,bool incluiDemitidos);
        #endregion


        #region Demonstrativo evento
        IEnumerable<DemonstrativoEventoLookupDTO> RetornarViewDataDemonstrativoAgrupado();
        #endregion

        #endregion

        #endregion
    }
}

/*
 * Read-side contract for payroll data: events, roles, schedules, employees, occupational health
 * records, vacations, terminations, payslips, pensions, dependents and workers, mostly fetched by
 * id or listed whole. Many lookups are keyed by a company id together with an employee or partner
 * id, and often a reference date, so callers must supply the full combination. The only methods
 * returning void are UpdatePreliminar and UpdatePensaoAlimenticia. Payslip queries return
 * statements first, and their events are then read per statement, taking an ITrabalhador to select
 * the worker.
 */
using Drararel.Framework.Core.Enumerador;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.FolhaPagamento.SST;
using Drararel.VisualContab.DomainModel.FolhaPagamento.SST.AmbienteTrabalho;
using Drararel.VisualContab.DomainModel.FolhaPagamento.Tabelas;

namespace Drararel.VisualContab.Services;

public interface IFolhaPagamentoService
{
    #region Evento
    IList<Evento> GetAllEvento();
    Evento GetEventoById(int Id);
    #endregion

    #region Função
    IList<Funcao> GetAllFuncao();
    Funcao GetFuncaoById(int id);
    #endregion

    #region Horarios
    IList<Horario> GelAllHorario();
    Horario GetHorarioById(int id);

    #endregion

    #region Funcionario

    /// <summary>
    /// The lookup takes the company id and the employee id together, not the employee id alone.
    /// </summary>
    Funcionario GetFuncionarioById(int empresaId, int funcionarioId);
    IList<Funcionario> GetAllFuncionarioLookUp();
    IList<Funcionario> GetAllFuncionarioByEmpresaIdLookUp(int empresaId);
    #endregion

    #region CAT
    /// <summary>
    /// Both the list and the single lookup take a TipoRegistro, so callers must pass the record
    /// type alongside any id.
    /// </summary>
    IList<CAT> GetAllCAT(Enumeradores.TipoRegistro tipoTrabalhador);
    CAT GetCATById(int id, Enumeradores.TipoRegistro tipoTrabalhador);
    #endregion

    #region ASO
    IList<ASO> GetAllASO();
    ASO GetASOById(int id);
    #endregion

    #region Exposicao Risco
    ExposicaoRisco GetExposicaoRisco(int id);
    IList<ExposicaoRisco> GetAllExpRisco();
    #endregion

    #region Preliminar
    Preliminar GetPreliminarById(int id);
    void UpdatePreliminar(Preliminar preliminar);
    #endregion

    #region Ferias

    Ferias GetFeriasById(int feriasId);
    IList<Ferias> GetAllFerias();


    #endregion

    #region Movimentacao
    /// <summary>
    /// Movements are addressed by company, person and movement date; the next method takes a
    /// partner id in place of the employee id.
    /// </summary>
    Movimentacao GetMovimentacaoById(int empresaId, int funcionarioId, DateTime dataMovimentacao);
    Movimentacao GetMovimentacaoSocioById(int empresaId, int socioId, DateTime dataMovimentacao);
    #endregion

    #region Demitido

    Demitido GetDemitidoById(int empresaId, int funcionarioId);
    /// <summary>
    /// Unlike GetDemitidoById, this adds a reference period to the company and employee pair.
    /// </summary>
    Demitido GetDemitidoByEmpresaFuncionarioPeriodo(int empresaId, int funcionarioId, DateTime periodo);

    #endregion
    #region Tabela IR
    /// <summary>
    /// Takes only a date, and the table is chosen by that period.
    /// </summary>
    TabelaIR GetTabelaIRVigente(DateTime periodo);

    #endregion

    #region Tomador
    IList<Tomador> GelAllTomador();
    Tomador GetTomadorById(int id);

    #endregion       
    
    #region Intermitente
    /// <summary>
    /// Busca intermitente por empresa, funcionario e periodo
    /// </summary>
    /// <param name="empresaId">Id da empresa</param>
    /// <param name="funcionarioId">Id do funcionario</param>
    /// <param name="periodo">Periodo referencia</param>
    IList<Intermitente> GetIntermitenteByEmpresaFuncionarioPeriodo(int empresaId, int funcionarioId, DateTime periodo);
    IList<Intermitente> GetAllIntermitente();
    #endregion
    #region ContribuicaoSindical
    /// <summary>
    /// Returns the list for one company and one reference period.
    /// </summary>
    IList<ContribuicaoSindical> GetContribuicaoSindicalByEmpresaPeriodo(int empresaId, DateTime periodo);
    #endregion 
    #region Multiplo Vinculo E-Social
    /// <summary>
    /// Employee variant; the next method takes a partner id with the same company and period.
    /// </summary>
    IList<Proporcionalidade> GetMultiploVinculoESocialByEmpresaFuncionarioPeriodo(int empresaId, int funcionarioId, DateTime periodo);
    IList<Proporcionalidade> GetMultiploVinculoESocialByEmpresaSocioPeriodo(int empresaId, int socioId, DateTime periodo);
    #endregion
    #region Inss Patronal
    /// <summary>
    /// The decimoTerceiro flag is part of the lookup together with company and period, so callers
    /// must state it explicitly.
    /// </summary>
    InssPatronal GetInssPatronalById(int empresaId, DateTime periodo, bool decimoTerceiro);
    #endregion
    #region Reintegração
    /// <summary>
    /// Verifica se o afastamento possui categoria obrigatoria
    /// </summary>
    /// <param name="afastamentoId">Id do afastamento</param>
    /// <param name="categoriaId">Id da categoria de afastamento</param>
    bool ObrigatoriedadeAfastamentoCategoria(int afastamentoId, int categoriaId);
    #endregion

    #region Reintegração
    Reintegracao GetReintegracaoById(int id);
    IList<Reintegracao> GetAllReintegracao();
    #endregion

    #region Demonstrativo de Folha
    DemonstrativoFolha GetDemonstrativoFolhaById(int id);
    /// <summary>
    /// When callers omit them, apuracao defaults to 1 and s1200 to true.
    /// </summary>
    List<DemonstrativoFolha> GetDemonstrativoFolha(int empresaId, DateTime periodo, int apuracao = 1, bool s1200 = true);
    List<DemonstrativoFolha> GetDemonstrativoFolhaByDataPagto(int empresaId, DateTime periodo);
    /// <summary>
    /// Finds statements by a reference statement id combined with a worker id.
    /// </summary>
    List<DemonstrativoFolha> GetDemonstrativoFolhaByReferenciaId(int demonstrativoFolhaReferenciaId, int trabalhadorIdBanco);

    #region Demonstrativo de Evento
    /// <summary>
    /// Overloads: this one reads the events of a given statement for a partner, while the next
    /// scans a company's period for that partner.
    /// </summary>
    List<DemonstrativoEvento> GetDemonstrativoEventoBySocio(int demonstrativoFolhaId, int socioId);
    List<DemonstrativoEvento> GetDemonstrativoEventoBySocio(int empresaId, int socioId, DateTime periodo);
    /// <summary>
    /// incluiEventosDissidio defaults to true when callers omit it.
    /// </summary>
    List<DemonstrativoEvento> GetDemonstrativoEventoByFuncionario(int demonstrativoFolhaId, ITrabalhador trabalhador, bool incluiEventosDissidio = true);
    /// <summary>
    /// Takes the statement object itself instead of its id, with the same true default for dissidio
    /// events.
    /// </summary>
    List<DemonstrativoEvento> GetEventosDemonstrativo(DemonstrativoFolha demonstrativoFolha, ITrabalhador trabalhador, bool incluiEventosDissidio = true);
    #endregion
    #endregion

    #region Pensão
    /// <summary>
    /// Overloads: without arguments it returns the whole list, and with an id it returns one
    /// pension.
    /// </summary>
    List<Pensao> GetPensaoAlimenticia();
    Pensao GetPensaoAlimenticia(int id);
    void UpdatePensaoAlimenticia(Pensao pensaoAlimenticia);
    #endregion

    #region Fapi
    FAPI GetFapiById(int id);
    #endregion

    #region Plano de Saude
    PlanoSaude GetPlanoSaudeById(int Id);
    List<PlanoSaudeValor> GetPlanoSaudeValorByEmpresaSocioPeriodo(int empresaId, int socioId, DateTime periodo);
    #endregion

    #region Dependente
    Dependente GetDependenteById(int Id);
    /// <summary>
    /// Lists the dependents of one worker, selected by worker id.
    /// </summary>
    IList<Dependente> GetAllDependenteIrrfByTrabalhador(int trabalhadorId);
    #endregion

    #region Trabalhador
    /// <summary>
    /// Returns a list, so callers must handle zero or several matches for the company, CPF,
    /// funcionario flag and period.
    /// </summary>
    List<Trabalhador> GetTrabalhadorByCpf(int empresaId, string cpf, bool funcionario, DateTime periodo);
    Trabalhador GetTrabalhadorById(int id);
    /// <summary>
    /// The argument order differs between these two: here the employee id comes before empresaId,
    /// while the partner variant takes empresaId first.
    /// </summary>
    Trabalhador GetTrabalhadorByFuncionarioId(int id, int empresaId);
    Trabalhador GetTrabalhadorBySocioId(int empresaId, int socioId);
    Trabalhador GeTrabalhadorLookup(int id);
    IList<Trabalhador> GetAllTrabalhador();

    #endregion

    #region Trabalhador

    /// <summary>
    /// empresaId is nullable, and socio defaults to false.
    /// </summary>
    IList<Trabalhador> GetAllTrabalhadorByEmpresaLookup(int? empresaId, bool socio = false);

    #endregion

    #region Salario
    /// <summary>
    /// Salary is read for a company, an employee and a reference period.
    /// </summary>
    Salario GetSalarioByPeriodo(int empresaId, int funcionarioId, DateTime periodo);
    #endregion

    #region Emprestimo
    Emprestimo GetEmprestimoById(int id);
    #endregion

    #region Periodo Aquisitivo
    PeriodoAquisitivo GetPeriodoAquisitivoById(int id);
    #endregion
}

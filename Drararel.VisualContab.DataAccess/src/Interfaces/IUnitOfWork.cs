/*
 * Declares a single access point over the data layer: one read-only property per entity type, each
 * typed as the generic IBaseRepository for that entity, plus four parameterless void methods named
 * for transaction control and saving. Callers take their repositories from one IUnitOfWork
 * instance instead of building them separately, so every entity they touch is reached through the
 * same object. Because the interface extends IDisposable, an instance can be placed in a using
 * block and released when the unit of work ends. The interface itself fixes no order for
 * CreateTransaction, Commit, Rollback and Save; that contract belongs to the implementing class.
 */
using System;
using Drararel.VisualContab.Domain.Financeiro;
using Drararel.VisualContab.Domain.Geral;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.DomainModel.ControleAcesso;
using Drararel.VisualContab.DomainModel.EscritaFiscal;
using Drararel.VisualContab.DomainModel.eSocial.Consulta;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.FolhaPagamento.SST;
using Drararel.VisualContab.DomainModel.FolhaPagamento.SST.AmbienteTrabalho;
using Drararel.VisualContab.DomainModel.FolhaPagamento.Tabelas;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DomainModel.Reinf.Controle;
using Drararel.VisualContab.DomainModel.Reinf.ConsultaRetorno;

namespace Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces
{
    /// <summary>
    /// Every member is either a get-only property or a parameterless void method, so consumers can
    /// only read repositories and trigger actions, while the implementation decides how and when
    /// each repository is created.
    /// </summary>
    public interface IUnitOfWork : IDisposable

    {
        /// <summary>
        /// The type argument of each property selects the entity its repository works with; the
        /// property name does not always match that type, as several entries further down show.
        /// </summary>
        IBaseRepository<Controle> ControleRepository { get; }

        IBaseRepository<Parametro> ParametroRepository { get; }

        IBaseRepository<ESocialControle> ESocialControleRepository { get; }

        /// <summary>
        /// Ocorrencia here and Ocorrencias in OcorrenciasRepository are different type names, so
        /// the two properties return repositories over different entities.
        /// </summary>
        IBaseRepository<Ocorrencia> ESocialOcorrenciasRepository { get; }

        IBaseRepository<ESocialContribuicao> ESocialContribuicaoRepository { get; }

        IBaseRepository<TipoEvento> ESocialTipoEventoRepository { get; }

        IBaseRepository<Escritorio> EscritorioRepository { get; }

        IBaseRepository<Contador> ContadorRepository { get; }

        IBaseRepository<Usuario> UsuarioRepository { get; }

        IBaseRepository<PlanoSaude> PlanoSaudeRepository { get; }

        IBaseRepository<PlanoSaudeValor> PlanoSaudeValorRepository { get; }

        IBaseRepository<Empresa> EmpresaRepository { get; }

        IBaseRepository<Enquadramento> EnquadramentoRepository { get; }

        IBaseRepository<ClienteFornecedor> ClienteFornecedorRepository { get; }

        IBaseRepository<Socio> SocioRepository { get; }

        IBaseRepository<Municipio> MunicipioRepository { get; }

        IBaseRepository<Fechamento> FechamentoRepository { get; }

        IBaseRepository<Saida> SaidaRepository { get; }

        IBaseRepository<Entrada> EntradaRepository { get; }

        IBaseRepository<Servico> ServicoRepository { get; }

        IBaseRepository<EntradaServico> EntradaServicoRepository { get; }

        /// <summary>
        /// Uses the same entity type as ClienteFornecedorRepository, so both properties expose
        /// repositories over ClienteFornecedor; whether they return the same instance is up to the
        /// implementation.
        /// </summary>
        IBaseRepository<ClienteFornecedor> ParticipanteRepository { get; }

        IBaseRepository<Evento> EventoRepository { get; }

        IBaseRepository<Funcao> FuncaoRepository { get; }

        IBaseRepository<Demissao> DemissaoRepository { get; }

        IBaseRepository<Tomador> TomadorRepository { get; }

        IBaseRepository<Horario> HorarioRepository { get; }

        IBaseRepository<Funcionario> FuncionarioRepository { get; }

        IBaseRepository<Preliminar> PreliminarRepository { get; }

        IBaseRepository<Ferias> FeriasRepository { get; }

        IBaseRepository<Movimentacao> MovimentacaoRepository { get; }

        IBaseRepository<Demitido> DemitidoRepository { get; }

        IBaseRepository<DemonstrativoFolha> DemonstrativoFolhaRepository { get; }

        IBaseRepository<DemonstrativoEvento> DemonstrativoEventoRepository { get; }

        IBaseRepository<DemonstrativoDetalhamento> DemonstrativoDetalhamentoRepository { get; }

        IBaseRepository<Dependente> DependenteRepository { get; }

        IBaseRepository<CAT> CATRepository { get; }

        IBaseRepository<ASO> ASORepository { get; }

        IBaseRepository<ExposicaoRisco> ExposicaoRiscoRepository { get; }

        IBaseRepository<ExposicaoRiscoInfoEpi> ExposicaoRiscoInfoEpiRepository { get; }

        IBaseRepository<TabelaIR> TabelaIRRepository { get; }

        IBaseRepository<Intermitente> IntermitenteRepository { get; }

        IBaseRepository<ContribuicaoSindical> ContribuicaoSindicalRepository { get; }

        IBaseRepository<Proporcionalidade> ProporcionalidadeRepository { get; }

        IBaseRepository<InssPatronal> InssPatronalRepository { get; }

        IBaseRepository<ObrigatoriedadeAfastamentoCategoria> ObrigatoriedadeAfastamentoCategoriaRepository { get; }

        IBaseRepository<Reintegracao> ReintegracaoRepository { get; }

        /// <summary>
        /// Named without a Controle suffix, but typed over ReinfControle, the same pattern as
        /// ESocialControleRepository.
        /// </summary>
        IBaseRepository<ReinfControle> ReinfRepository { get; }

        IBaseRepository<ReinfTipoEvento> ReinfTipoEventoRepository { get; }

        IBaseRepository<ReinfOcorrencia> ReinfOcorrenciaRepository { get; }

        /// <summary>
        /// Name and type differ here: PensaoAlimenticiaRepository works with the Pensao entity.
        /// </summary>
        IBaseRepository<Pensao> PensaoAlimenticiaRepository { get; }

        IBaseRepository<Sindicato> SindicatoRepository { get; }

        IBaseRepository<TipoInscricao> TipoInscricaoRepository { get; }

        /// <summary>
        /// The property name is spelled Fapi while the entity type is FAPI.
        /// </summary>
        IBaseRepository<FAPI> FapiRepository { get; }

        IBaseRepository<Financeiro> FinanceiroRepository { get; }

        IBaseRepository<FinanceiroBaixa> FinanceiroBaixaRepository { get; }

        IBaseRepository<Especie> EspecieRepository { get; }

        IBaseRepository<Banco> BancoRepository { get; }

        IBaseRepository<ContaBancaria> ContaBancariaRepository { get; }

        IBaseRepository<Raca> RacaRepository { get; }

        IBaseRepository<Logradouro> LogradouroRepository { get; }

        IBaseRepository<Sexo> SexoRepository { get; }

        IBaseRepository<Pais> PaisRepository { get; }

        IBaseRepository<EstadoCivil> EstadoCivilRepository { get; }

        IBaseRepository<Instrucao> InstrucaoRepository { get; }

        IBaseRepository<TipoDeficiencia> TipoDeficienciaRepository { get; }

        IBaseRepository<Admissao> AdmissaoRepository { get; }

        /// <summary>
        /// Singular property name over the plural-named Vinculos type.
        /// </summary>
        IBaseRepository<Vinculos> VinculoRepository { get; }

        IBaseRepository<Categoria> CategoriaRepository { get; }

        IBaseRepository<CategoriaEsocial> CategoriaEsocialRepository { get; }

        IBaseRepository<Ocorrencias> OcorrenciasRepository { get; }

        IBaseRepository<Departamento> DepartamentoRepository { get; }

        IBaseRepository<QualificacaoSocios> QualificacaoSociosRepository { get; }

        IBaseRepository<Lotacao> LotacaoRepository { get; }

        IBaseRepository<Gps> GpsRepository { get; }

        IBaseRepository<CBO> CBORepository { get; }

        IBaseRepository<Trabalhador> TrabalhadorRepository { get; }

        IBaseRepository<ExameToxicologico> ExameToxicologicoRepository { get; }

        IBaseRepository<Medico> MedicoRepository { get; }

        IBaseRepository<Salario> SalarioRepository { get; }

        IBaseRepository<Emprestimo> EmprestimoRepository { get; }

        IBaseRepository<PeriodoAquisitivo> PeriodoAquisitivoRepository { get; }

        IBaseRepository<UnidadeMedida> UnidadeMedidaRepository { get; }

        IBaseRepository<Contabil> ContabilRepository { get; }

        /// <summary>
        /// Takes no arguments and returns nothing, so any transaction it opens must be held inside
        /// the implementing object for Commit and Rollback to act on.
        /// </summary>
        void CreateTransaction();

        /// <summary>
        /// Commit receives no transaction handle, so it works on whatever transaction state the
        /// implementing object currently holds.
        /// </summary>
        void Commit();

        /// <summary>
        /// Like Commit, Rollback has no parameters and relies on state held by the implementation.
        /// </summary>
        void Rollback();

        /// <summary>
        /// Save is declared apart from Commit; the interface does not say whether Save needs an
        /// open transaction, so check the implementing class before changing the order of these
        /// calls.
        /// </summary>
        void Save();
    }
}

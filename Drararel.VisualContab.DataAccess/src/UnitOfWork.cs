/*
 * Gives calling code one Entity Framework Core context plus a repository per entity type and
 * explicit transaction control, so records of many kinds can be loaded, changed and saved
 * together. The constructor stores the EntitiesContext. Each repository property builds a
 * BaseRepository on that same context the first time it is read, caches it in its private field
 * and returns the cached instance afterwards. Because all repositories share one context, a single
 * Save call writes everything that context tracks. Transactions follow a fixed order:
 * CreateTransaction, then Save as often as needed, then Commit or Rollback. Dispose releases the
 * context.
 */
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.DomainModel.ControleAcesso;
using Drararel.VisualContab.DomainModel.EscritaFiscal;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.FolhaPagamento.SST;
using Drararel.VisualContab.DomainModel.FolhaPagamento.SST.AmbienteTrabalho;
using Drararel.VisualContab.DomainModel.FolhaPagamento.Tabelas;
using Drararel.VisualContab.DomainModel.Geral;
using System;

namespace Drararel.VisualContab.DataAccess.Context.Repositories
{
    /// <summary>
    /// Implements IUnitOfWork. One instance owns one EntitiesContext for its whole life, and all
    /// repositories, the transaction and Save act on it. EF Core contexts are not thread-safe, so
    /// an instance and the repositories it hands out should be used from one thread at a time and
    /// disposed when the unit of work ends.
    /// </summary>
    public class UnitOfWork : IUnitOfWork
    {
        /// <summary>
        /// Assigned only in the constructor and never replaced. It is passed to each BaseRepository
        /// and disposed in Dispose(bool); after that, every repository already cached here refers
        /// to a disposed context.
        /// </summary>
        private EntitiesContext _contexto;
        /// <summary>
        /// Holds the transaction opened by CreateTransaction. It stays null until then, so Commit
        /// and Rollback require CreateTransaction to have run first on this instance. Each call to
        /// CreateTransaction overwrites the reference.
        /// </summary>
        private Microsoft.EntityFrameworkCore.Storage.IDbContextTransaction _objTran;
        /// <summary>
        /// Backing fields for the lazily built repositories. Each starts null and is assigned only
        /// by its own property getter on first read. The Domain and DomainModel prefixes resolve
        /// against the enclosing Drararel.VisualContab namespace, so a prefix decides which entity
        /// type a field holds.
        /// </summary>
        private IBaseRepository<DomainModel.Geral.Controle> controleRepository;
        private IBaseRepository<DomainModel.Geral.Parametro> parametroRepository;
        private IBaseRepository<DomainModel.eSocial.Controle.ESocialControle> esocialControleRepository;
        private IBaseRepository<DomainModel.eSocial.Controle.TipoEvento> esocialTipoEventoRepository;
        private IBaseRepository<DomainModel.eSocial.Controle.ESocialContribuicao> esocialContribuicaoRepository;
        private IBaseRepository<DomainModel.eSocial.Consulta.Ocorrencia> esocialOcorrenciaRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.CBO> cboRepository;
        private IBaseRepository<DomainModel.EscritaFiscal.UnidadeMedida> unidadeMedidaRepository;
        private IBaseRepository<DomainModel.EscritaFiscal.Contabil> contabilRepository;
        private IBaseRepository<DomainModel.Geral.Escritorio> escritorioRepository;
        private IBaseRepository<DomainModel.Geral.Contador> contadorRepository;
        private IBaseRepository<DomainModel.ControleAcesso.Usuario> usuarioRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.PlanoSaude> planoSaudeRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.PlanoSaudeValor> planoSaudeValorRepository;
        private IBaseRepository<DomainModel.Geral.Empresa> empresaRepository;
        private IBaseRepository<DomainModel.Geral.Enquadramento> enquadramentoRepository;
        private IBaseRepository<DomainModel.EscritaFiscal.ClienteFornecedor> clienteFornecedorRepository;
        private IBaseRepository<DomainModel.Geral.Socio> socioRepository;
        private IBaseRepository<DomainModel.Geral.Municipio> municipioRepository;
        private IBaseRepository<DomainModel.Geral.Fechamento> fechamentoRepository;
        private IBaseRepository<DomainModel.EscritaFiscal.Saida> saidaRepository;
        private IBaseRepository<DomainModel.EscritaFiscal.Entrada> entradaRepository;
        private IBaseRepository<DomainModel.EscritaFiscal.Servico> servicoRepository;
        private IBaseRepository<DomainModel.EscritaFiscal.EntradaServico> entradaServicoRepository;
        /// <summary>
        /// Same entity type as clienteFornecedorRepository, but a separate field. The two
        /// properties therefore cache two distinct repository objects, both built on the one shared
        /// context.
        /// </summary>
        private IBaseRepository<DomainModel.EscritaFiscal.ClienteFornecedor> participanteRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.Evento> eventoRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.Funcao> funcaoRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.Tomador> tomadorRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.Horario> horarioRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.Funcionario> funcionarioRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.Preliminar> preliminarRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.Ferias> feriasRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.Movimentacao> movimentacaoRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.Demitido> demitidoRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.Demissao> demissaoRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.DemonstrativoFolha> demonstrativoFolhaRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.DemonstrativoEvento> demonstrativoEventoRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.DemonstrativoDetalhamento> demonstrativoDetalhamentoRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.Salario> salarioRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.SST.CAT> catRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.SST.ASO> asoRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.SST.AmbienteTrabalho.ExposicaoRisco> exposicaoRiscoRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.SST.AmbienteTrabalho.ExposicaoRiscoInfoEpi> exposicaoRiscoInfoEpiRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.Tabelas.TabelaIR> tabelaIRRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.Intermitente> intermitenteRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.ContribuicaoSindical> contribuicaoSindicalRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.Proporcionalidade> proporcionalidadeRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.InssPatronal> inssPatronalRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.ObrigatoriedadeAfastamentoCategoria> obrigatoriedadeAfastamentoCategoriaRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.Reintegracao> reintegracaoRepository;
        private IBaseRepository<DomainModel.Reinf.Controle.ReinfControle> reinfRepository;
        private IBaseRepository<DomainModel.Reinf.Controle.ReinfTipoEvento> reinfTipoEventoRepository;
        private IBaseRepository<DomainModel.Reinf.ConsultaRetorno.ReinfOcorrencia> reinfOcorrenciaRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.Pensao> pensaoAlimenticiaRepository;
        /// <summary>
        /// From here on, several fields use Domain.* types instead of DomainModel.*. Changing one
        /// of these prefixes makes the field refer to a different entity type.
        /// </summary>
        private IBaseRepository<Domain.FolhaPagamento.Sindicato> sindicatoRepository;
        private IBaseRepository<DomainModel.Geral.TipoInscricao> tipoInscricaoRepository;
        private IBaseRepository<Domain.FolhaPagamento.FAPI> fapiRepository;
        private IBaseRepository<Domain.Financeiro.Financeiro> financeiroRepository;
        private IBaseRepository<Domain.Financeiro.FinanceiroBaixa> financeiroBaixaRepository;
        private IBaseRepository<Domain.Geral.Especie> especieRepository;
        private IBaseRepository<Domain.Geral.Banco> bancoRepository;
        private IBaseRepository<Domain.Geral.ContaBancaria> contaBancariaRepository;
        private IBaseRepository<Domain.FolhaPagamento.Trabalhador> trabalhadorRepository;
        private IBaseRepository<DomainModel.Geral.Raca> racaRepository;
        private IBaseRepository<DomainModel.Geral.Logradouro> logradouroRepository;
        private IBaseRepository<DomainModel.Geral.Sexo> sexoRepository;
        private IBaseRepository<DomainModel.Geral.Pais> paisRepository;
        private IBaseRepository<DomainModel.Geral.EstadoCivil> estadoCivilRepository;
        private IBaseRepository<DomainModel.Geral.Instrucao> instrucaoRepository;
        private IBaseRepository<DomainModel.Geral.TipoDeficiencia> tipoDeficienciaRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.Admissao> admissaoRepository;
        private IBaseRepository<Domain.FolhaPagamento.Vinculos> vinculoRepository;
        private IBaseRepository<Domain.FolhaPagamento.Categoria> categoriaRepository;
        private IBaseRepository<Domain.FolhaPagamento.CategoriaEsocial> categoriaEsocialRepository;
        private IBaseRepository<Domain.FolhaPagamento.Ocorrencias> ocorrenciasRepository;
        private IBaseRepository<Domain.FolhaPagamento.Lotacao> lotacaoRepository;
        private IBaseRepository<Domain.FolhaPagamento.Gps> gpsRepository;
        private IBaseRepository<Domain.FolhaPagamento.Departamento> departamentoRepository;
        private IBaseRepository<Domain.FolhaPagamento.ExameToxicologico> exameToxicologicoRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.SST.Medico> medicoRepository;
        private IBaseRepository<Domain.FolhaPagamento.QualificacaoSocios> qualificacaoSociosRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.Dependente> dependenteRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.Emprestimo> emprestimoRepository;
        private IBaseRepository<DomainModel.FolhaPagamento.PeriodoAquisitivo> periodoAquisitivoRepository;

        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="context"></param>
        public UnitOfWork(EntitiesContext context)
        {
            // The argument is not checked. With a null context, CreateTransaction, Save and
            // Dispose throw NullReferenceException when they dereference _contexto.
            this._contexto = context;
        }

        /// <summary>
        /// Trace of the lazy pattern used by every property below. On the first read cboRepository
        /// is null, so a BaseRepository over _contexto is built and stored. A second read finds the
        /// field set and returns that same object. Callers can therefore re-read the property
        /// instead of keeping their own reference.
        /// </summary>
        public IBaseRepository<DomainModel.FolhaPagamento.CBO> CBORepository
        {
            get
            {
                // A null field is the only signal that no repository has been created yet; nothing
                // resets it, so once built the instance lasts as long as this unit of work.
                if (this.cboRepository == null)
                {
                    this.cboRepository = new BaseRepository<DomainModel.FolhaPagamento.CBO>(_contexto);
                }
                return cboRepository;
            }
        }
        /// <summary>
        /// UnidadeMedida is written unqualified and resolves through the EscritaFiscal using
        /// directive to the same type as its fully qualified field.
        /// </summary>
        public IBaseRepository<UnidadeMedida> UnidadeMedidaRepository
        {
            get
            {
                if (this.unidadeMedidaRepository == null)
                {
                    this.unidadeMedidaRepository = new BaseRepository<UnidadeMedida>(_contexto);
                }
                return unidadeMedidaRepository;
            }
        }
        /// <summary>
        /// Contabil also resolves through the EscritaFiscal import; the repository is created only
        /// when this getter is first read.
        /// </summary>
        public IBaseRepository<Contabil> ContabilRepository
        {
            get
            {
                if (this.contabilRepository == null)
                {
                    this.contabilRepository = new BaseRepository<Contabil>(_contexto);
                }
                return contabilRepository;
            }
        }
        /// <summary>
        /// Escritorio resolves through the Geral using directive.
        /// </summary>
        public IBaseRepository<Escritorio> EscritorioRepository
        {
            get
            {
                if (this.escritorioRepository == null)
                {
                    this.escritorioRepository = new BaseRepository<Escritorio>(_contexto);
                }
                return escritorioRepository;
            }
        }
        /// <summary>
        /// Contador resolves through the Geral using directive, matching its field.
        /// </summary>
        public IBaseRepository<Contador> ContadorRepository
        {
            get
            {
                if (this.contadorRepository == null)
                {
                    this.contadorRepository = new BaseRepository<Contador>(_contexto);
                }
                return contadorRepository;
            }
        }
        /// <summary>
        /// Usuario comes from the ControleAcesso import. Like all the getters here, this property
        /// has no setter, so callers can neither replace nor clear the cached repository.
        /// </summary>
        public IBaseRepository<Usuario> UsuarioRepository
        {
            get
            {
                if (this.usuarioRepository == null)
                {
                    this.usuarioRepository = new BaseRepository<Usuario>(_contexto);
                }
                return usuarioRepository;
            }
        }
        /// <summary>
        /// Written with the full DomainModel.FolhaPagamento name, exactly as its field is, so the
        /// two types always match.
        /// </summary>
        public IBaseRepository<DomainModel.FolhaPagamento.PlanoSaude> PlanoSaudeRepository
        {
            get
            {
                if (this.planoSaudeRepository == null)
                {
                    this.planoSaudeRepository = new BaseRepository<DomainModel.FolhaPagamento.PlanoSaude>(_contexto);
                }
                return planoSaudeRepository;
            }
        }
        /// <summary>
        /// Built independently of PlanoSaudeRepository. Reading one of these properties does not
        /// create the other.
        /// </summary>
        public IBaseRepository<DomainModel.FolhaPagamento.PlanoSaudeValor> PlanoSaudeValorRepository
        {
            get
            {
                if (this.planoSaudeValorRepository == null)
                {
                    this.planoSaudeValorRepository = new BaseRepository<DomainModel.FolhaPagamento.PlanoSaudeValor>(_contexto);
                }
                return planoSaudeValorRepository;
            }
        }
        /// <summary>
        /// Empresa resolves through the Geral using directive.
        /// </summary>
        public IBaseRepository<Empresa> EmpresaRepository
        {
            get
            {
                if (this.empresaRepository == null)
                {
                    this.empresaRepository = new BaseRepository<Empresa>(_contexto);
                }
                return empresaRepository;
            }
        }
        /// <summary>
        /// QualificacaoSocios resolves through the Domain.FolhaPagamento import, not DomainModel,
        /// matching its field's type.
        /// </summary>
        public IBaseRepository<QualificacaoSocios> QualificacaoSociosRepository
        {
            get
            {
                if (this.qualificacaoSociosRepository == null)
                {
                    this.qualificacaoSociosRepository = new BaseRepository<QualificacaoSocios>(_contexto);
                }
                return qualificacaoSociosRepository;
            }
        }
        /// <summary>
        /// First of two properties over ClienteFornecedor. This one caches in
        /// clienteFornecedorRepository; ParticipanteRepository uses a separate field.
        /// </summary>
        public IBaseRepository<ClienteFornecedor> ClienteFornecedorRepository
        {
            get
            {
                if (this.clienteFornecedorRepository == null)
                {
                    this.clienteFornecedorRepository = new BaseRepository<ClienteFornecedor>(_contexto);
                }
                return clienteFornecedorRepository;
            }
        }
        /// <summary>
        /// Uses the full eSocial namespace because no using directive imports
        /// DomainModel.eSocial.Controle.
        /// </summary>
        public IBaseRepository<DomainModel.eSocial.Controle.ESocialControle> ESocialControleRepository
        {
            get
            {
                if (this.esocialControleRepository == null)
                {
                    this.esocialControleRepository = new BaseRepository<DomainModel.eSocial.Controle.ESocialControle>(_contexto);
                }
                return esocialControleRepository;
            }
        }
        /// <summary>
        /// Enquadramento resolves through the Geral import.
        /// </summary>
        public IBaseRepository<Enquadramento> EnquadramentoRepository
        {
            get
            {
                if (this.enquadramentoRepository == null)
                {
                    this.enquadramentoRepository = new BaseRepository<Enquadramento>(_contexto);
                }
                return enquadramentoRepository;
            }
        }
        /// <summary>
        /// Socio resolves through the Geral import. It is a separate entity type from the one
        /// behind QualificacaoSociosRepository.
        /// </summary>
        public IBaseRepository<Socio> SocioRepository
        {
            get
            {
                if (this.socioRepository == null)
                {
                    this.socioRepository = new BaseRepository<Socio>(_contexto);
                }
                return socioRepository;
            }
        }
        /// <summary>
        /// Municipio resolves through the Geral import and is built on first read like the rest.
        /// </summary>
        public IBaseRepository<Municipio> MunicipioRepository
        {
            get
            {
                if (this.municipioRepository == null)
                {
                    this.municipioRepository = new BaseRepository<Municipio>(_contexto);
                }
                return municipioRepository;
            }
        }
        /// <summary>
        /// Fechamento resolves through the Geral import.
        /// </summary>
        public IBaseRepository<Fechamento> FechamentoRepository
        {
            get
            {
                if (this.fechamentoRepository == null)
                {
                    this.fechamentoRepository = new BaseRepository<Fechamento>(_contexto);
                }
                return fechamentoRepository;
            }
        }
        /// <summary>
        /// Saida resolves through the EscritaFiscal import.
        /// </summary>
        public IBaseRepository<Saida> SaidaRepository
        {
            get
            {
                if (this.saidaRepository == null)
                {
                    this.saidaRepository = new BaseRepository<Saida>(_contexto);
                }
                return saidaRepository;
            }
        }
        /// <summary>
        /// Entrada resolves through the EscritaFiscal import. EntradaServicoRepository caches a
        /// different type in its own field.
        /// </summary>
        public IBaseRepository<Entrada> EntradaRepository
        {
            get
            {
                if (this.entradaRepository == null)
                {
                    this.entradaRepository = new BaseRepository<Entrada>(_contexto);
                }
                return entradaRepository;
            }
        }
        /// <summary>
        /// Returns a different object from ClienteFornecedorRepository even though the entity type
        /// is identical, because this getter caches in participanteRepository. A reference
        /// comparison between the two properties is therefore false, while both work against the
        /// same context.
        /// </summary>
        public IBaseRepository<ClienteFornecedor> ParticipanteRepository
        {
            get
            {
                if (this.participanteRepository == null)
                {
                    this.participanteRepository = new BaseRepository<ClienteFornecedor>(_contexto);
                }
                return participanteRepository;
            }
        }
        /// <summary>
        /// Servico resolves through the EscritaFiscal import.
        /// </summary>
        public IBaseRepository<Servico> ServicoRepository
        {
            get
            {
                if (this.servicoRepository == null)
                {
                    this.servicoRepository = new BaseRepository<Servico>(_contexto);
                }
                return servicoRepository;
            }
        }
        /// <summary>
        /// EntradaServico resolves through the EscritaFiscal import.
        /// </summary>
        public IBaseRepository<EntradaServico> EntradaServicoRepository
        {
            get
            {
                if (this.entradaServicoRepository == null)
                {
                    this.entradaServicoRepository = new BaseRepository<EntradaServico>(_contexto);
                }
                return entradaServicoRepository;
            }
        }
        /// <summary>
        /// Evento resolves to the FolhaPagamento type through the using directive. The eSocial
        /// TipoEvento type below is a separate type with its own repository.
        /// </summary>
        public IBaseRepository<Evento> EventoRepository
        {
            get
            {
                if (this.eventoRepository == null)
                {
                    this.eventoRepository = new BaseRepository<Evento>(_contexto);
                }
                return eventoRepository;
            }
        }
        /// <summary>
        /// Departamento resolves through the Domain.FolhaPagamento import, matching the
        /// Domain-prefixed field.
        /// </summary>
        public IBaseRepository<Departamento> DepartamentoRepository
        {
            get
            {
                if (this.departamentoRepository == null)
                {
                    this.departamentoRepository = new BaseRepository<Departamento>(_contexto);
                }
                return departamentoRepository;
            }
        }
        /// <summary>
        /// Funcao resolves through the DomainModel.FolhaPagamento import.
        /// </summary>
        public IBaseRepository<Funcao> FuncaoRepository
        {
            get
            {
                if (this.funcaoRepository == null)
                {
                    this.funcaoRepository = new BaseRepository<Funcao>(_contexto);
                }
                return funcaoRepository;
            }
        }
        /// <summary>
        /// Demissao has its own repository, separate from the one over Demitido further down.
        /// </summary>
        public IBaseRepository<Demissao> DemissaoRepository
        {
            get
            {
                if (this.demissaoRepository == null)
                {
                    this.demissaoRepository = new BaseRepository<Demissao>(_contexto);
                }
                return demissaoRepository;
            }
        }
        /// <summary>
        /// Tomador resolves through the DomainModel.FolhaPagamento import.
        /// </summary>
        public IBaseRepository<Tomador> TomadorRepository
        {
            get
            {
                if (this.tomadorRepository == null)
                {
                    this.tomadorRepository = new BaseRepository<Tomador>(_contexto);
                }
                return tomadorRepository;
            }
        }
        /// <summary>
        /// Horario resolves through the DomainModel.FolhaPagamento import.
        /// </summary>
        public IBaseRepository<Horario> HorarioRepository
        {
            get
            {
                if (this.horarioRepository == null)
                {
                    this.horarioRepository = new BaseRepository<Horario>(_contexto);
                }
                return horarioRepository;
            }
        }
        /// <summary>
        /// Funcionario resolves through the DomainModel.FolhaPagamento import. It is a separate
        /// type from the Trabalhador entity handled by TrabalhadorRepository.
        /// </summary>
        public IBaseRepository<Funcionario> FuncionarioRepository
        {
            get
            {
                if (this.funcionarioRepository == null)
                {
                    this.funcionarioRepository = new BaseRepository<Funcionario>(_contexto);
                }
                return funcionarioRepository;
            }
        }
        /// <summary>
        /// CAT resolves through the FolhaPagamento.SST using directive.
        /// </summary>
        public IBaseRepository<CAT> CATRepository
        {
            get
            {
                if (this.catRepository == null)
                {
                    this.catRepository = new BaseRepository<CAT>(_contexto);
                }
                return catRepository;
            }
        }
        /// <summary>
        /// ASO resolves through the FolhaPagamento.SST using directive, like CAT and Medico.
        /// </summary>
        public IBaseRepository<ASO> ASORepository
        {
            get
            {
                if (this.asoRepository == null)
                {
                    this.asoRepository = new BaseRepository<ASO>(_contexto);
                }
                return asoRepository;
            }
        }
        /// <summary>
        /// ExposicaoRisco resolves through the SST.AmbienteTrabalho import.
        /// </summary>
        public IBaseRepository<ExposicaoRisco> ExposicaoRiscoRepository
        {
            get
            {
                if (this.exposicaoRiscoRepository == null)
                {
                    this.exposicaoRiscoRepository = new BaseRepository<ExposicaoRisco>(_contexto);
                }
                return exposicaoRiscoRepository;
            }
        }
        /// <summary>
        /// Kept in its own field, separate from ExposicaoRiscoRepository. Both are built on the
        /// same context, so changes made through either one are written by the same Save call.
        /// </summary>
        public IBaseRepository<ExposicaoRiscoInfoEpi> ExposicaoRiscoInfoEpiRepository
        {
            get
            {
                if (this.exposicaoRiscoInfoEpiRepository == null)
                {
                    this.exposicaoRiscoInfoEpiRepository = new BaseRepository<ExposicaoRiscoInfoEpi>(_contexto);
                }
                return exposicaoRiscoInfoEpiRepository;
            }
        }
        /// <summary>
        /// Preliminar resolves through the DomainModel.FolhaPagamento import.
        /// </summary>
        public IBaseRepository<Preliminar> PreliminarRepository
        {
            get
            {
                if (this.preliminarRepository == null)
                {
                    this.preliminarRepository = new BaseRepository<Preliminar>(_contexto);
                }
                return preliminarRepository;
            }
        }
        /// <summary>
        /// Ferias resolves through the DomainModel.FolhaPagamento import.
        /// </summary>
        public IBaseRepository<Ferias> FeriasRepository
        {
            get
            {
                if (this.feriasRepository == null)
                {
                    this.feriasRepository = new BaseRepository<Ferias>(_contexto);
                }
                return feriasRepository;
            }
        }
        /// <summary>
        /// Movimentacao resolves through the DomainModel.FolhaPagamento import.
        /// </summary>
        public IBaseRepository<Movimentacao> MovimentacaoRepository
        {
            get
            {
                if (this.movimentacaoRepository == null)
                {
                    this.movimentacaoRepository = new BaseRepository<Movimentacao>(_contexto);
                }
                return movimentacaoRepository;
            }
        }
        /// <summary>
        /// Demitido resolves through the DomainModel.FolhaPagamento import.
        /// </summary>
        public IBaseRepository<Demitido> DemitidoRepository
        {
            get
            {
                if (this.demitidoRepository == null)
                {
                    this.demitidoRepository = new BaseRepository<Demitido>(_contexto);
                }
                return demitidoRepository;
            }
        }
        /// <summary>
        /// TabelaIR resolves through the FolhaPagamento.Tabelas using directive.
        /// </summary>
        public IBaseRepository<TabelaIR> TabelaIRRepository
        {
            get
            {
                if (this.tabelaIRRepository == null)
                {
                    this.tabelaIRRepository = new BaseRepository<TabelaIR>(_contexto);
                }
                return tabelaIRRepository;
            }
        }
        /// <summary>
        /// Intermitente resolves through the DomainModel.FolhaPagamento import.
        /// </summary>
        public IBaseRepository<Intermitente> IntermitenteRepository
        {
            get
            {
                if (this.intermitenteRepository == null)
                {
                    this.intermitenteRepository = new BaseRepository<Intermitente>(_contexto);
                }
                return intermitenteRepository;
            }
        }
        /// <summary>
        /// ContribuicaoSindical resolves through the DomainModel.FolhaPagamento import.
        /// </summary>
        public IBaseRepository<ContribuicaoSindical> ContribuicaoSindicalRepository
        {
            get
            {
                if (this.contribuicaoSindicalRepository == null)
                {
                    this.contribuicaoSindicalRepository = new BaseRepository<ContribuicaoSindical>(_contexto);
                }
                return contribuicaoSindicalRepository;
            }
        }
        /// <summary>
        /// Proporcionalidade resolves through the DomainModel.FolhaPagamento import.
        /// </summary>
        public IBaseRepository<Proporcionalidade> ProporcionalidadeRepository
        {
            get
            {
                if (this.proporcionalidadeRepository == null)
                {
                    this.proporcionalidadeRepository = new BaseRepository<Proporcionalidade>(_contexto);
                }
                return proporcionalidadeRepository;
            }
        }
        /// <summary>
        /// InssPatronal resolves through the DomainModel.FolhaPagamento import.
        /// </summary>
        public IBaseRepository<InssPatronal> InssPatronalRepository
        {
            get
            {
                if (this.inssPatronalRepository == null)
                {
                    this.inssPatronalRepository = new BaseRepository<InssPatronal>(_contexto);
                }
                return inssPatronalRepository;
            }
        }
        /// <summary>
        /// ObrigatoriedadeAfastamentoCategoria resolves through the DomainModel.FolhaPagamento
        /// import.
        /// </summary>
        public IBaseRepository<ObrigatoriedadeAfastamentoCategoria> ObrigatoriedadeAfastamentoCategoriaRepository
        {
            get
            {
                if (this.obrigatoriedadeAfastamentoCategoriaRepository == null)
                {
                    this.obrigatoriedadeAfastamentoCategoriaRepository = new BaseRepository<ObrigatoriedadeAfastamentoCategoria>(_contexto);
                }
                return obrigatoriedadeAfastamentoCategoriaRepository;
            }
        }
        /// <summary>
        /// Reintegracao resolves through the DomainModel.FolhaPagamento import.
        /// </summary>
        public IBaseRepository<Reintegracao> ReintegracaoRepository
        {
            get
            {
                if (this.reintegracaoRepository == null)
                {
                    this.reintegracaoRepository = new BaseRepository<Reintegracao>(_contexto);
                }
                return reintegracaoRepository;
            }
        }
        /// <summary>
        /// First of three Demonstrativo repositories. Each is cached independently, so reading this
        /// one does not create the Evento or Detalhamento repositories.
        /// </summary>
        public IBaseRepository<DemonstrativoFolha> DemonstrativoFolhaRepository
        {
            get
            {
                if (this.demonstrativoFolhaRepository == null)
                {
                    this.demonstrativoFolhaRepository = new BaseRepository<DemonstrativoFolha>(_contexto);
                }
                return demonstrativoFolhaRepository;
            }
        }
        /// <summary>
        /// DemonstrativoEvento is a separate type from Evento and from the eSocial TipoEvento.
        /// </summary>
        public IBaseRepository<DemonstrativoEvento> DemonstrativoEventoRepository
        {
            get
            {
                if (this.demonstrativoEventoRepository == null)
                {
                    this.demonstrativoEventoRepository = new BaseRepository<DemonstrativoEvento>(_contexto);
                }
                return demonstrativoEventoRepository;
            }
        }
        /// <summary>
        /// DemonstrativoDetalhamento resolves through the DomainModel.FolhaPagamento import.
        /// </summary>
        public IBaseRepository<DemonstrativoDetalhamento> DemonstrativoDetalhamentoRepository
        {
            get
            {
                if (this.demonstrativoDetalhamentoRepository == null)
                {
                    this.demonstrativoDetalhamentoRepository = new BaseRepository<DemonstrativoDetalhamento>(_contexto);
                }
                return demonstrativoDetalhamentoRepository;
            }
        }
        /// <summary>
        /// The property name is plural while its backing field, esocialOcorrenciaRepository, is
        /// singular. The entity is the eSocial Consulta Ocorrencia type, not the
        /// Domain.FolhaPagamento Ocorrencias type behind OcorrenciasRepository.
        /// </summary>
        public IBaseRepository<DomainModel.eSocial.Consulta.Ocorrencia> ESocialOcorrenciasRepository
        {
            get
            {
                if (this.esocialOcorrenciaRepository == null)
                {
                    this.esocialOcorrenciaRepository = new BaseRepository<DomainModel.eSocial.Consulta.Ocorrencia>(_contexto);
                }
                return esocialOcorrenciaRepository;
            }
        }
        /// <summary>
        /// Fully qualified because the eSocial namespaces are not imported.
        /// </summary>
        public IBaseRepository<DomainModel.eSocial.Controle.ESocialContribuicao> ESocialContribuicaoRepository
        {
            get
            {
                if (this.esocialContribuicaoRepository == null)
                {
                    this.esocialContribuicaoRepository = new BaseRepository<DomainModel.eSocial.Controle.ESocialContribuicao>(_contexto);
                }
                return esocialContribuicaoRepository;
            }
        }
        /// <summary>
        /// TipoEvento is named with its eSocial namespace, which separates it from the Reinf
        /// event-type entity below.
        /// </summary>
        public IBaseRepository<DomainModel.eSocial.Controle.TipoEvento> ESocialTipoEventoRepository
        {
            get
            {
                if (this.esocialTipoEventoRepository == null)
                {
                    this.esocialTipoEventoRepository = new BaseRepository<DomainModel.eSocial.Controle.TipoEvento>(_contexto);
                }
                return esocialTipoEventoRepository;
            }
        }
        /// <summary>
        /// The full name points to the Geral Controle type. It is unrelated to the eSocial and
        /// Reinf namespaces that also contain a Controle segment.
        /// </summary>
        public IBaseRepository<DomainModel.Geral.Controle> ControleRepository
        {
            get
            {
                if (this.controleRepository == null)
                {
                    this.controleRepository = new BaseRepository<DomainModel.Geral.Controle>(_contexto);
                }
                return controleRepository;
            }
        }
        public IBaseRepository<Parametro> ParametroRepository
        {
            get
            {
                if (this.parametroRepository == null)
                {
                    this.parametroRepository = new BaseRepository<Parametro>(_contexto);
                }
                return parametroRepository;
            }
        }
        /// <summary>
        /// The property name omits Controle, but the entity is ReinfControle. It is cached in
        /// reinfRepository.
        /// </summary>
        public IBaseRepository<DomainModel.Reinf.Controle.ReinfControle> ReinfRepository
        {
            get
            {
                if (this.reinfRepository == null)
                {
                    this.reinfRepository = new BaseRepository<DomainModel.Reinf.Controle.ReinfControle>(_contexto);
                }
                return reinfRepository;
            }
        }
        /// <summary>
        /// ReinfTipoEvento is named with its full Reinf namespace because that namespace is not
        /// imported.
        /// </summary>
        public IBaseRepository<DomainModel.Reinf.Controle.ReinfTipoEvento> ReinfTipoEventoRepository
        {
            get
            {
                if (this.reinfTipoEventoRepository == null)
                {
                    this.reinfTipoEventoRepository = new BaseRepository<DomainModel.Reinf.Controle.ReinfTipoEvento>(_contexto);
                }
                return reinfTipoEventoRepository;
            }
        }
        /// <summary>
        /// Third repository over an occurrence-like entity, alongside ESocialOcorrenciasRepository
        /// and OcorrenciasRepository. All three use distinct types and fields.
        /// </summary>
        public IBaseRepository<DomainModel.Reinf.ConsultaRetorno.ReinfOcorrencia> ReinfOcorrenciaRepository
        {
            get
            {
                if (this.reinfOcorrenciaRepository == null)
                {
                    this.reinfOcorrenciaRepository = new BaseRepository<DomainModel.Reinf.ConsultaRetorno.ReinfOcorrencia>(_contexto);
                }
                return reinfOcorrenciaRepository;
            }
        }
        /// <summary>
        /// The property and field are named PensaoAlimenticia, while the entity type is Pensao,
        /// resolved through the DomainModel.FolhaPagamento import.
        /// </summary>
        public IBaseRepository<Pensao> PensaoAlimenticiaRepository
        {
            get
            {
                if (this.pensaoAlimenticiaRepository == null)
                {
                    this.pensaoAlimenticiaRepository = new BaseRepository<Pensao>(_contexto);
                }
                return pensaoAlimenticiaRepository;
            }
        }
        /// <summary>
        /// Sindicato is named with its full Domain.FolhaPagamento path, exactly as its field is, so
        /// the two types always match.
        /// </summary>
        public IBaseRepository<Domain.FolhaPagamento.Sindicato> SindicatoRepository
        {
            get
            {
                if (this.sindicatoRepository == null)
                {
                    this.sindicatoRepository = new BaseRepository<Domain.FolhaPagamento.Sindicato>(_contexto);
                }
                return sindicatoRepository;
            }
        }
        /// <summary>
        /// TipoInscricao resolves through the Geral import.
        /// </summary>
        public IBaseRepository<TipoInscricao> TipoInscricaoRepository
        {
            get
            {
                if (this.tipoInscricaoRepository == null)
                {
                    this.tipoInscricaoRepository = new BaseRepository<TipoInscricao>(_contexto);
                }
                return tipoInscricaoRepository;
            }
        }
        /// <summary>
        /// Domain.Financeiro is not imported, so both this entity and FinanceiroBaixa are written
        /// with their full names.
        /// </summary>
        public IBaseRepository<Domain.Financeiro.Financeiro> FinanceiroRepository
        {
            get
            {
                if (this.financeiroRepository == null)
                {
                    this.financeiroRepository = new BaseRepository<Domain.Financeiro.Financeiro>(_contexto);
                }
                return financeiroRepository;
            }
        }
        /// <summary>
        /// Built independently of FinanceiroRepository; each property creates only its own
        /// repository.
        /// </summary>
        public IBaseRepository<Domain.Financeiro.FinanceiroBaixa> FinanceiroBaixaRepository
        {
            get
            {
                if (this.financeiroBaixaRepository == null)
                {
                    this.financeiroBaixaRepository = new BaseRepository<Domain.Financeiro.FinanceiroBaixa>(_contexto);
                }
                return financeiroBaixaRepository;
            }
        }
        /// <summary>
        /// Domain.Geral is not imported, unlike DomainModel.Geral, so Especie, Banco and
        /// ContaBancaria carry the Domain prefix explicitly.
        /// </summary>
        public IBaseRepository<Domain.Geral.Especie> EspecieRepository
        {
            get
            {
                if (this.especieRepository == null)
                {
                    this.especieRepository = new BaseRepository<Domain.Geral.Especie>(_contexto);
                }
                return especieRepository;
            }
        }
        /// <summary>
        /// Banco lives under Domain.Geral. The DomainModel.Geral types above are looked up through
        /// the using directive instead.
        /// </summary>
        public IBaseRepository<Domain.Geral.Banco> BancoRepository
        {
            get
            {
                if (this.bancoRepository == null)
                {
                    this.bancoRepository = new BaseRepository<Domain.Geral.Banco>(_contexto);
                }
                return bancoRepository;
            }
        }
        /// <summary>
        /// ContaBancaria lives under Domain.Geral, like Banco.
        /// </summary>
        public IBaseRepository<Domain.Geral.ContaBancaria> ContaBancariaRepository
        {
            get
            {
                if (this.contaBancariaRepository == null)
                {
                    this.contaBancariaRepository = new BaseRepository<Domain.Geral.ContaBancaria>(_contexto);
                }
                return contaBancariaRepository;
            }
        }
        /// <summary>
        /// Trabalhador is the Domain.FolhaPagamento type, distinct from the DomainModel Funcionario
        /// entity.
        /// </summary>
        public IBaseRepository<Domain.FolhaPagamento.Trabalhador> TrabalhadorRepository
        {
            get
            {
                if (this.trabalhadorRepository == null)
                {
                    this.trabalhadorRepository = new BaseRepository<Domain.FolhaPagamento.Trabalhador>(_contexto);
                }
                return trabalhadorRepository;
            }
        }
        /// <summary>
        /// Raca resolves through the DomainModel.Geral import, as do Logradouro, Sexo, Pais,
        /// EstadoCivil, Instrucao and TipoDeficiencia below.
        /// </summary>
        public IBaseRepository<Raca> RacaRepository
        {
            get
            {
                if (this.racaRepository == null)
                {
                    this.racaRepository = new BaseRepository<Raca>(_contexto);
                }
                return racaRepository;
            }
        }
        /// <summary>
        /// Logradouro resolves through the DomainModel.Geral import.
        /// </summary>
        public IBaseRepository<Logradouro> LogradouroRepository
        {
            get
            {
                if (this.logradouroRepository == null)
                {
                    this.logradouroRepository = new BaseRepository<Logradouro>(_contexto);
                }
                return logradouroRepository;
            }
        }
        /// <summary>
        /// Sexo resolves through the DomainModel.Geral import.
        /// </summary>
        public IBaseRepository<Sexo> SexoRepository
        {
            get
            {
                if (this.sexoRepository == null)
                {
                    this.sexoRepository = new BaseRepository<Sexo>(_contexto);
                }
                return sexoRepository;
            }
        }
        /// <summary>
        /// Pais resolves through the DomainModel.Geral import and is created lazily like the rest.
        /// </summary>
        public IBaseRepository<Pais> PaisRepository
        {
            get
            {
                if (this.paisRepository == null)
                {
                    this.paisRepository = new BaseRepository<Pais>(_contexto);
                }
                return paisRepository;
            }
        }
        /// <summary>
        /// EstadoCivil resolves through the DomainModel.Geral import.
        /// </summary>
        public IBaseRepository<EstadoCivil> EstadoCivilRepository
        {
            get
            {
                if (this.estadoCivilRepository == null)
                {
                    this.estadoCivilRepository = new BaseRepository<EstadoCivil>(_contexto);
                }
                return estadoCivilRepository;
            }
        }
        /// <summary>
        /// Instrucao resolves through the DomainModel.Geral import.
        /// </summary>
        public IBaseRepository<Instrucao> InstrucaoRepository
        {
            get
            {
                if (this.instrucaoRepository == null)
                {
                    this.instrucaoRepository = new BaseRepository<Instrucao>(_contexto);
                }
                return instrucaoRepository;
            }
        }
        /// <summary>
        /// TipoDeficiencia resolves through the DomainModel.Geral import.
        /// </summary>
        public IBaseRepository<TipoDeficiencia> TipoDeficienciaRepository
        {
            get
            {
                if (this.tipoDeficienciaRepository == null)
                {
                    this.tipoDeficienciaRepository = new BaseRepository<TipoDeficiencia>(_contexto);
                }
                return tipoDeficienciaRepository;
            }
        }
        /// <summary>
        /// Admissao resolves through the DomainModel.FolhaPagamento import.
        /// </summary>
        public IBaseRepository<Admissao> AdmissaoRepository
        {
            get
            {
                if (this.admissaoRepository == null)
                {
                    this.admissaoRepository = new BaseRepository<Admissao>(_contexto);
                }
                return admissaoRepository;
            }
        }
        /// <summary>
        /// The property and field use the singular Vinculo, while the entity type is Vinculos.
        /// </summary>
        public IBaseRepository<Domain.FolhaPagamento.Vinculos> VinculoRepository
        {
            get
            {
                if (this.vinculoRepository == null)
                {
                    this.vinculoRepository = new BaseRepository<Domain.FolhaPagamento.Vinculos>(_contexto);
                }
                return vinculoRepository;
            }
        }
        /// <summary>
        /// Categoria and CategoriaEsocial are separate Domain.FolhaPagamento types, each with its
        /// own cached repository.
        /// </summary>
        public IBaseRepository<Domain.FolhaPagamento.Categoria> CategoriaRepository
        {
            get
            {
                if (this.categoriaRepository == null)
                {
                    this.categoriaRepository = new BaseRepository<Domain.FolhaPagamento.Categoria>(_contexto);
                }
                return categoriaRepository;
            }
        }
        /// <summary>
        /// Cached in categoriaEsocialRepository, independently of CategoriaRepository.
        /// </summary>
        public IBaseRepository<Domain.FolhaPagamento.CategoriaEsocial> CategoriaEsocialRepository
        {
            get
            {
                if (this.categoriaEsocialRepository == null)
                {
                    this.categoriaEsocialRepository = new BaseRepository<Domain.FolhaPagamento.CategoriaEsocial>(_contexto);
                }
                return categoriaEsocialRepository;
            }
        }
        /// <summary>
        /// Ocorrencias is the Domain.FolhaPagamento type, not the eSocial or Reinf occurrence
        /// entities.
        /// </summary>
        public IBaseRepository<Domain.FolhaPagamento.Ocorrencias> OcorrenciasRepository
        {
            get
            {
                if (this.ocorrenciasRepository == null)
                {
                    this.ocorrenciasRepository = new BaseRepository<Domain.FolhaPagamento.Ocorrencias>(_contexto);
                }
                return ocorrenciasRepository;
            }
        }
        /// <summary>
        /// Lotacao is written with its full Domain.FolhaPagamento path.
        /// </summary>
        public IBaseRepository<Domain.FolhaPagamento.Lotacao> LotacaoRepository
        {
            get
            {
                if (this.lotacaoRepository == null)
                {
                    this.lotacaoRepository = new BaseRepository<Domain.FolhaPagamento.Lotacao>(_contexto);
                }
                return lotacaoRepository;
            }
        }
        /// <summary>
        /// Gps is written with its full Domain.FolhaPagamento path.
        /// </summary>
        public IBaseRepository<Domain.FolhaPagamento.Gps> GpsRepository
        {
            get
            {
                if (this.gpsRepository == null)
                {
                    this.gpsRepository = new BaseRepository<Domain.FolhaPagamento.Gps>(_contexto);
                }
                return gpsRepository;
            }
        }
        /// <summary>
        /// ExameToxicologico is written with its full Domain.FolhaPagamento path.
        /// </summary>
        public IBaseRepository<Domain.FolhaPagamento.ExameToxicologico> ExameToxicologicoRepository
        {
            get
            {
                if (this.exameToxicologicoRepository == null)
                {
                    this.exameToxicologicoRepository = new BaseRepository<Domain.FolhaPagamento.ExameToxicologico>(_contexto);
                }
                return exameToxicologicoRepository;
            }
        }
        /// <summary>
        /// Medico resolves through the FolhaPagamento.SST import, matching the fully qualified
        /// field.
        /// </summary>
        public IBaseRepository<Medico> MedicoRepository
        {
            get
            {
                if (this.medicoRepository == null)
                {
                    this.medicoRepository = new BaseRepository<Medico>(_contexto);
                }
                return medicoRepository;
            }
        }
        /// <summary>
        /// Dependente is written with its full DomainModel.FolhaPagamento path.
        /// </summary>
        public IBaseRepository<DomainModel.FolhaPagamento.Dependente> DependenteRepository
        {
            get
            {
                if (this.dependenteRepository == null)
                {
                    this.dependenteRepository = new BaseRepository<DomainModel.FolhaPagamento.Dependente>(_contexto);
                }
                return dependenteRepository;
            }
        }
        /// <summary>
        /// The property is spelled Fapi, while the entity type is FAPI from Domain.FolhaPagamento.
        /// </summary>
        public IBaseRepository<Domain.FolhaPagamento.FAPI> FapiRepository
        {
            get
            {
                if (this.fapiRepository == null)
                {
                    this.fapiRepository = new BaseRepository<Domain.FolhaPagamento.FAPI>(_contexto);
                }
                return fapiRepository;
            }
        }
        /// <summary>
        /// Salario is written with its full DomainModel.FolhaPagamento path.
        /// </summary>
        public IBaseRepository<DomainModel.FolhaPagamento.Salario> SalarioRepository
        {
            get
            {
                if (this.salarioRepository == null)
                {
                    this.salarioRepository = new BaseRepository<DomainModel.FolhaPagamento.Salario>(_contexto);
                }
                return salarioRepository;
            }
        }
        /// <summary>
        /// Emprestimo is written with its full DomainModel.FolhaPagamento path.
        /// </summary>
        public IBaseRepository<DomainModel.FolhaPagamento.Emprestimo> EmprestimoRepository
        {
            get
            {
                if (this.emprestimoRepository == null)
                {
                    this.emprestimoRepository = new BaseRepository<DomainModel.FolhaPagamento.Emprestimo>(_contexto);
                }
                return emprestimoRepository;
            }
        }
        /// <summary>
        /// Last lazily built repository. Like the others, it lives until the context is disposed.
        /// </summary>
        public IBaseRepository<DomainModel.FolhaPagamento.PeriodoAquisitivo> PeriodoAquisitivoRepository
        {
            get
            {
                if (this.periodoAquisitivoRepository == null)
                {
                    this.periodoAquisitivoRepository = new BaseRepository<DomainModel.FolhaPagamento.PeriodoAquisitivo>(_contexto);
                }
                return periodoAquisitivoRepository;
            }
        }
        /// <summary>
        /// Makes permanent everything written by Save since CreateTransaction. Required order:
        /// CreateTransaction, then Save, then Commit. Changes still only tracked in memory are not
        /// written here. _objTran is not cleared afterwards; the next CreateTransaction replaces
        /// it.
        /// </summary>
        public void Commit()
        {
            _objTran.Commit();
        }
        #region IDisposable Members
        /// <summary>
        /// Guards Dispose(bool) so the context is released at most once, no matter how many times
        /// Dispose is called.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Dispose pattern: disposing is true when called from the public Dispose(), and only then
        /// is the managed context released. With false, nothing is freed, but the flag is still
        /// set.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    //Liberar logo os contextos depois de usados!
                    _contexto.Dispose();
                }
            }

            // Set on both paths. For example, Dispose(false) followed by Dispose(true) finds
            // disposed already true, so the second call does not release the context.
            this.disposed = true;
        }

        #endregion Disposable Members

        /// <summary>
        /// Public entry point, reached directly or at the end of a using block. It releases the
        /// context through Dispose(true).
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Runs after Dispose(true) and tells the runtime that this object needs no
            // finalization.
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Opens a database transaction on the context's connection through EF Core's
        /// Database.BeginTransaction. SaveChanges calls on this context then run inside it until
        /// Commit or Rollback ends it.
        /// </summary>
        public void CreateTransaction()
        {
            _objTran = this._contexto.Database.BeginTransaction();
        }
        /// <summary>
        /// Undoes in the database everything saved since CreateTransaction, then disposes the
        /// transaction. The entities held in memory by the context keep their current values and
        /// states. _objTran still points to the disposed transaction, so call CreateTransaction
        /// again before the next Commit or Rollback.
        /// </summary>
        public void Rollback()
        {
            _objTran.Rollback();
            _objTran.Dispose();
        }
        /// <summary>
        /// Calls SaveChanges on the shared context, which writes everything the context tracks,
        /// whichever repository it came through. Without an open CreateTransaction, EF Core wraps
        /// this single call in its own transaction. The affected-row count SaveChanges returns is
        /// discarded.
        /// </summary>
        public void Save()
        {
            _contexto.SaveChanges();
        }
    }
}

/*
 * Maps the application's domain entities onto a Firebird database through Entity Framework Core
 * and exposes one queryable set per entity type. Options come from one of two routes: the string
 * constructor builds Firebird options up front, while the parameterless constructor leaves them
 * empty so OnConfiguring reads a connection string from a configuration file. OnConfiguring also
 * sets logging on every instance, whichever constructor was used. OnModelCreating runs once per
 * model build and declares the composite primary keys, most of them beginning with the company and
 * the period.
 */
using FirebirdSql.EntityFrameworkCore.Firebird;
using Drararel.VisualContab.DomainModel.ControleAcesso;
using Drararel.VisualContab.DomainModel.eSocial.Consulta;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.EscritaFiscal;
using Drararel.VisualContab.Domain.EscritaFiscal;
using Drararel.VisualContab.Domain.Financeiro;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.Domain.Geral;
using Drararel.VisualContab.DomainModel.FolhaPagamento.Tabelas;
using Drararel.VisualContab.DomainModel.FolhaPagamento.SST;
using Drararel.VisualContab.DomainModel.FolhaPagamento.SST.AmbienteTrabalho;
using Drararel.Framework.Core.Utils;
using Drararel.VisualContab.DomainModel;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.Geral;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System;
using System.Text;
using Drararel.VisualContab.DomainModel.Reinf.Controle;
using Drararel.VisualContab.DomainModel.Reinf.ConsultaRetorno;

namespace Drararel.VisualContab.DataAccess.Context
{
    /// <summary>
    /// Each instance holds its own change tracker and connection, so callers create one per unit of
    /// work and dispose it when done.
    /// </summary>
    public class EntitiesContext : DbContext
    {
        /// <summary>
        /// Every DbSet here adds its entity type to the model; by EF Core's default, the table name
        /// comes from the property name, not the type name, unless the entity is mapped otherwise.
        /// </summary>
        public DbSet<Controle> Controle { get; set; }
        public DbSet<Parametro> Parametro { get; set; }
        public DbSet<Escritorio> Escritorio { get; set; }
        public DbSet<Empresa> Empresas { get; set; }
        public DbSet<Fechamento> Fechamento { get; set; }
        public DbSet<Evento> Eventos { get; set; }
        public DbSet<Departamento> Departamentos { get; set; }
        public DbSet<CBO> CBO { get; set; }
        public DbSet<TipoInscricao> TiposInscricoes { get; set; }       
        public DbSet<Socio> Socios { get; set; }
        public DbSet<NaturezaJuridica> NaturezaJuridica { get; set; }
        public DbSet<Enquadramento> Enquadramento { get; set; }
        public DbSet<RegimeEstadual> RegimeEstadual { get; set; }
        public DbSet<Horario> Horarios { get; set; }
        public DbSet<Tomador> Tomadores { get; set; }
        public DbSet<Funcao> Funcoes { get; set; }
        public DbSet<Funcionario> Funcionarios { get; set; }
        public DbSet<Sexo> Sexo { get; set; }
        public DbSet<Municipio> Municipios { get; set; }
        public DbSet<Raca> Raca { get; set; }
        public DbSet<QualificacaoSocios> QualificacaoSocios { get; set; }
        public DbSet<Instrucao> Instrucao { get; set; }
        public DbSet<EstadoCivil> EstadoCivel { get; set; }
        public DbSet<Admissao> Admissao { get; set; }
        public DbSet<Pais> Pais { get; set; }
        public DbSet<Sindicato> Sindicato { get; set; }
        public DbSet<Logradouro> Logradouro { get; set; }
        public DbSet<TipoDeficiencia> TipoDeficiencia { get; set; }
        public DbSet<Dependente> Dependente { get; set; }
        public DbSet<Parentesco> Parentesco { get; set; }
        public DbSet<Salario> Salario { get; set; }
        public DbSet<TipoSalario> TipoSalario { get; set; }
        public DbSet<FormaPagamento> FormaPagamento { get; set; }
        public DbSet<HorarioSemanal> HorarioSemanal { get; set; }
        public DbSet<Preliminar> Preliminar { get; set; }
        public DbSet<Retirada> Retirada { get; set; }
        public DbSet<Alocacao> Alocacao { get; set; }
        public DbSet<AlocacaoSocio> AlocacaoSocio { get; set; }
        public DbSet<AlocacaoESocial> AlocacaoESocial { get; set; }
        public DbSet<Intermitente> Intermitente { get; set; }
        public DbSet<Medico> Medico { get; set; }
        public DbSet<ASO> ASO { get; set; }
        public DbSet<ASOExame> ASOExame { get; set; }
        public DbSet<CAT> CAT { get; set; }
        public DbSet<ParteAtingida> ParteAtingida { get; set; }
        public DbSet<CATParteAtingida> CATParteAtingida { get; set; }
        public DbSet<CATAgenteCausador> CATAgenteCausador { get; set; }
        public DbSet<TipoAcidente> TipoAcidente { get; set; }
        public DbSet<AgenteCausador> AgenteCausador { get; set; }
        public DbSet<AgenteNocivo> AgenteNocivo { get; set; }
        public DbSet<ExposicaoRisco> ExposicaoRisco { get; set; }
        public DbSet<ExposicaoRiscoAgenteNocivo> ExposicaoRiscoAgenteNocivo { get; set; }
        public DbSet<ExposicaoRiscoEpi> ExposicaoRiscoEpi { get; set; }
        public DbSet<ExposicaoRiscoInfoEpi> ExposicaoRiscoInfoEpi { get; set; }
        public DbSet<ExposicaoRiscoEpiComplemento> ExposicaoRiscoEpiComplemento { get; set; }
        public DbSet<ExposicaoRiscoResponsavel> ExposicaoRiscoResponsavel { get; set; }
        public DbSet<Ferias> Ferias { get; set; }
        public DbSet<Afastamento> Afastamento { get; set; }
        public DbSet<Movimentacao> Movimentacao { get; set; }
        public DbSet<Demitido> Demitido { get; set; }
        public DbSet<Demissao> Demissao { get; set; }
        public DbSet<Pensao> PensaoAlimenticia { get; set; }
        public DbSet<PensaoValor> PensaoAlimenticiaValor { get; set; }
        public DbSet<PlanoSaude> PlanoSaude { get; set; }
        public DbSet<FAPI> Fapi { get; set; }
        public DbSet<Dissidio> Dissidio { get; set; }
        public DbSet<Tomador> Tomador { get; set; }
        public DbSet<Vinculos> Vinculo { get; set; }
        public DbSet<Categoria> Categoria { get; set; }
        public DbSet<CategoriaEsocial> CategoriaEsocial { get; set; }
        public DbSet<Ocorrencias> Ocorrencias { get; set; }
        public DbSet<Gps> Gps { get; set; }
        public DbSet<Lotacao> Lotacao { get; set; }
        public DbSet<Trabalhador> Trabalhador { get; set; }
        public DbSet<FAPI> FAPI { get; set; }
        public DbSet<PlanoSaudeValor> PlanoSaudeValor { get; set; }
        public DbSet<TabelaIR> TabelaIR { get; set; }
        public DbSet<TabelaINSS> TabelaINSS { get; set; }
        public DbSet<ContribuicaoSindical> ContribuicaoSindical { get; set; }
        public DbSet<Proporcionalidade> Proporcionalidade { get; set; }
        public DbSet<InssPatronal> InssPatronal { get; set; }
        public DbSet<Reintegracao> Reintegracao { get; set; }
        public DbSet<DemonstrativoFolha> DemonstrativoFolha { get; set; }
        public DbSet<DemonstrativoEvento> DemonstrativoEvento { get; set; }
        public DbSet<DemonstrativoTomador> DemonstrativoTomador { get; set; }
        public DbSet<DemonstrativoDetalhamento> DemonstrativoDetalhamento { get; set; }
        public DbSet<DemonstrativoTipo> DemonstrativoTipo { get; set; }
        public DbSet<ExameToxicologico> ExameToxicologico { get; set; }
        public DbSet<Emprestimo> Emprestimo { get; set; }
        public DbSet<EmprestimoItem> EmprestimoItem { get; set; }
        public DbSet<ESocialControle> ESocialControle { get; set; }
        public DbSet<TipoEvento> TipoEvento { get; set; }
        public DbSet<Ocorrencia> Ocorrencia { get; set; }
        public DbSet<ESocialExclusao> Exclusao { get; set; }
        public DbSet<ESocialContribuicao> Contribuicoes { get; set; }
        public DbSet<ObrigatoriedadeAfastamentoCategoria> ObrigatoriedadeAfastamentoCategoria { get; set; }
        public DbSet<ReinfControle> ReinfControle { get; set; }
        public DbSet<ReinfTipoEvento> ReinfTipoEvento { get; set; }
        public DbSet<ReinfOcorrencia> ReinfOcorrencia { get; set; }

        /// <summary>
        /// From here on, the sets cover fiscal entries and services, users and their company
        /// access, and financial records.
        /// </summary>
        public DbSet<Saida> Saida { get; set; }
        public DbSet<ItemSaida> ItemSaida { get; set; }
        public DbSet<Entrada> Entrada { get; set; }
        public DbSet<ItemEntrada> ItemEntrada { get; set; }
        public DbSet<Servico> Servico { get; set; }
        public DbSet<ItemServico> ItemServico { get; set; }
        public DbSet<ClienteFornecedor> ClienteFornecedor { get; set; }
        public DbSet<EntradaServico> EntradaServico { get; set; }
        public DbSet<ItemEntradaServico> ItemEntradaServico { get; set; }
        public DbSet<NaturezaRendimentoReceita> NaturezaRendimentoReceita { get; set; }
        public DbSet<Usuario> Usuario { get; set; }
        public DbSet<AcessoEmpresa> AcessoEmpresa { get; set; }
        public DbSet<Especie> Especie { get; set; }
        public DbSet<Banco> Banco { get; set; }
        public DbSet<ContaBancaria> ContaBancaria { get; set; }
        public DbSet<Financeiro> Financeiros { get; set; }
        public DbSet<FinanceiroBaixa> FinanceiroBaixas { get; set; }
        public DbSet<FolhaProcessada> FolhaProcessada { get; set; }
        public DbSet<EPI> EPI { get; set; }
        public DbSet<Feriado> Feriado { get; set; }
        public DbSet<SalarioMinimo> SalarioMinimo { get; set; }
        public DbSet<Particularidade> Particularidade { get; set; }
        public DbSet<UnidadeMedida> UnidadeMedida { get; set; }
        /// <summary>
        /// EF Core calls this on every context instance before first use, after any options given
        /// to the constructor have been applied.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // Sensitive data logging puts parameter values into log messages and exception text,
            // so saved rows can be identified when a command fails.
            optionsBuilder.EnableSensitiveDataLogging(true);
            // Messages at Debug level and above are sent to a delegate with an empty body, so the
            // call produces no visible output.
            optionsBuilder.LogTo(message => { }, LogLevel.Debug);

            // IsConfigured is true when the string constructor already supplied Firebird options,
            // so only the parameterless constructor reaches this block.
            if (!optionsBuilder.IsConfigured)
            {
                optionsBuilder.EnableSensitiveDataLogging(true);
                // The connection string is read from a configuration file each time a
                // parameterless instance is configured.
                String connectionString = ConnectionStringArquivoConfig.GetConnectionConfigFile();

                // .NET Core ships without legacy code-page encodings. Registering this provider
                // lets them be resolved when text is decoded, and it is done before the provider
                // is selected.
                Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
                // From this point the parameterless instance behaves the same as one built through
                // GetOptions.
                optionsBuilder.UseFirebird(connectionString);
            }
        }

        /// <summary>
        /// EF Core's conventions only find a single key property, such as Id or the type name
        /// followed by Id. That is why every composite key is declared here, and the order of the
        /// properties inside each new {} sets the key's column order.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // A user can hold at most one access row per company. For example, (UsuarioId 3,
            // EmpresaId 7) may appear only once, while (3, 8) is a separate row.
            modelBuilder.Entity<AcessoEmpresa>().HasKey(k => new { k.UsuarioId, k.EmpresaId });
            // An allocation is unique per company, employee, period and tomador, so one employee
            // can be allocated to two tomadores in the same period as long as their TomadorId
            // values differ.
            modelBuilder.Entity<Alocacao>().HasKey(k => new { k.EmpresaId, k.FuncionarioId, k.Periodo, k.TomadorId });
            modelBuilder.Entity<AlocacaoSocio>().HasKey(k => new { k.EmpresaId, k.SocioId, k.Periodo, k.TomadorId });
            modelBuilder.Entity<ContribuicaoSindical>().HasKey(k => new { k.EmpresaId, k.Periodo, k.Tipo });
            modelBuilder.Entity<Funcionario>().HasKey(k => new { k.EmpresaId, k.FuncionarioId });
            // A salary row is kept per employee per period. It extends the employee key
            // (EmpresaId, FuncionarioId) with Periodo, so an employee has at most one row for each
            // period.
            modelBuilder.Entity<Salario>().HasKey(k => new { k.EmpresaId, k.FuncionarioId, k.Periodo });
            modelBuilder.Entity<Enquadramento>().HasKey(k => new { k.EmpresaId, k.Periodo });
            // Only one closing can exist for each company and period; saving a second row with the
            // same pair fails with a key violation.
            modelBuilder.Entity<Fechamento>().HasKey(k => new { k.EmpresaId, k.Periodo });
            modelBuilder.Entity<Retirada>().HasKey(k => new { k.EmpresaId, k.SocioId, k.Periodo });
            modelBuilder.Entity<Socio>().HasKey(k => new { k.EmpresaId, k.SocioId });

            // Fiscal headers are identified by company, period and entry number, so the same
            // Lancamento value can be reused in another period or company.
            modelBuilder.Entity<Saida>().HasKey(k => new { k.EmpresaId, k.Periodo, k.Lancamento });
            // Each item key is its header's key plus Item. For example, entry 5 of company 1 in
            // period P can hold items (1, P, 5, 1) and (1, P, 5, 2), and both belong to that one
            // header.
            modelBuilder.Entity<ItemSaida>().HasKey(k => new { k.EmpresaId, k.Periodo, k.Lancamento, k.Item });
            modelBuilder.Entity<Servico>().HasKey(k => new { k.EmpresaId, k.Periodo, k.Lancamento });
            modelBuilder.Entity<ItemServico>().HasKey(k => new { k.EmpresaId, k.Periodo, k.Lancamento, k.Item });
            modelBuilder.Entity<EntradaServico>().HasKey(k => new { k.EmpresaId, k.Periodo, k.Lancamento });
            modelBuilder.Entity<ItemEntradaServico>().HasKey(k => new { k.EmpresaId, k.Periodo, k.Lancamento, k.Item });
            modelBuilder.Entity<Entrada>().HasKey(k => new { k.EmpresaId, k.Periodo, k.Lancamento });
            modelBuilder.Entity<ItemEntrada>().HasKey(k => new { k.EmpresaId, k.Periodo, k.Lancamento, k.Item });

            modelBuilder.Entity<AcessoEmpresa>().HasKey(k => new { k.UsuarioId, k.EmpresaId });

            // Wrapping a single property in an anonymous type still gives a single-column key,
            // PlanoSaudeId.
            modelBuilder.Entity<PlanoSaude>().HasKey(k => new { k.PlanoSaudeId });

            // Here the key puts Periodo before EmpresaId, the reverse of the order used by the
            // other company-and-period keys.
            modelBuilder.Entity<FolhaProcessada>().HasKey(k => new { k.Periodo, k.EmpresaId });
        }

        /// <summary>
        /// Options are built before the base constructor runs. Because they already name a
        /// provider, OnConfiguring skips the configuration-file branch.
        /// </summary>
        public EntitiesContext(string connectionString) : base(GetOptions(connectionString))
        { }

        /// <summary>
        /// The non-generic builder yields options that are not tied to this context type. Apart
        /// from the Firebird connection, nothing else is set here; logging is added later, in
        /// OnConfiguring.
        /// </summary>
        private static DbContextOptions GetOptions(string connectionString)
        {
            return new DbContextOptionsBuilder().UseFirebird(connectionString).Options;
        }

        /// <summary>
        /// Leaves the options empty, so the connection comes entirely from the configuration file
        /// read in OnConfiguring.
        /// </summary>
        public EntitiesContext()
        {

        }
    }
}

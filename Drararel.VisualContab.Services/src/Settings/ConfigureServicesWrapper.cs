/*
 * Extends IServiceCollection with one method that fills the dependency-injection container. It
 * registers a model-state validation wrapper, an in-memory cache and a unit of work. It also
 * registers per-entity groups of repository, sort helper and CRUD service, each keyed by a closed
 * generic interface, plus a set of broader domain services. Every registration except the cache is
 * scoped, so all consumers in one scope share one instance of each type, including the unit of
 * work. Because Add rather than TryAdd is used, a service type registered twice keeps both
 * descriptors: a single resolution gets the last one, and IEnumerable<T> gets all of them.
 */
using Drararel.Framework.Core.Helpers.Sort;
using Drararel.VisualContab.DataAccess.Context.Repositories.Geral;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.Service.Login;
using Drararel.VisualContab.Service.Validate;
using Drararel.VisualContab.Services.Base;
using Drararel.VisualContab.Services.Comum;
using Drararel.VisualContab.Services.FolhaPagamento;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Drararel.VisualContab.DataAccess.Context.Repositories;
using Drararel.VisualContab.DomainModel.EscritaFiscal;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento;
using Drararel.VisualContab.Services.ControleAcesso;
using Drararel.VisualContab.Services.EscritaFiscal;
using Drararel.VisualContab.Services.Financeiro;
using Drararel.VisualContab.Services.Financeiro.DTO;
using Drararel.VisualContab.Services.FolhaPagamento.Processamento;
using Drararel.VisualContab.Services.Sped.eSocial;
using Microsoft.AspNetCore.Http;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;
using Drararel.VisualContab.Services.Dashboard;
using Drararel.VisualContab.Domain.Geral;
using Drararel.VisualContab.Domain.Financeiro;
using Drararel.VisualContab.Services.FolhaPagamento.Processamento.INSS;
using Drararel.VisualContab.DataAccess.Context;
using Drararel.VisualContab.DomainModel.FolhaPagamento.SST;
using Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento.Tomadores;
using Drararel.VisualContab.Services.FolhaPagamento.Relatorio;
using Drararel.VisualContab.Services.Geral;

namespace Drararel.VisualContab.Services.Settings
{
    /// <summary>
    /// Extension methods must live in a non-nested static class, which is why the registration
    /// method sits in this one.
    /// </summary>
    public static class ConfigureServicesWrapper
    {
        /// <summary>
        /// Must run before the host builds its service provider, because the provider reads the
        /// collection once at build time. Registrations added afterwards are not seen by a provider
        /// that is already built. The method returns void, so calls cannot be chained after it.
        /// </summary>
        public static void ConfigureServices(this IServiceCollection services)
        {
            // The lambda is a factory run once per scope the first time IValidationDictionary is
            // requested. Each scope therefore gets its own ModelStateWrapper, and later requests
            // in the same scope get that same instance back.
            services.AddScoped<IValidationDictionary, ModelStateWrapper>(provider => {
                // GetRequiredService throws InvalidOperationException if IHttpContextAccessor has
                // no registration. This method does not register it, so the host must, or every
                // resolution of IValidationDictionary fails.
                var httpContext = provider.GetRequiredService<IHttpContextAccessor>();
                // A new, empty ModelStateDictionary is built for each scope. Errors recorded
                // through the wrapper are seen only by services resolved in the same scope and
                // start empty in every new one.
                var modelState = new Microsoft.AspNetCore.Mvc.ModelBinding.ModelStateDictionary();
                return new ModelStateWrapper(modelState);
            });
            // Fully qualified names pick the login service out of the
            // Drararel.VisualContab.Service namespace, which is distinct from the Services
            // namespaces used elsewhere in this method.
            services.AddScoped(typeof(Drararel.VisualContab.Service.Login.ILoginService), typeof(Drararel.VisualContab.Service.Login.LoginService));
            // AddMemoryCache registers IMemoryCache as a singleton with TryAdd. Unlike everything
            // else here, the cache outlives scopes and is shared across all of them, and calling
            // it again does not add a second cache.
            services.AddMemoryCache();

            // Scoped, so any repository or service in the same scope whose constructor takes
            // IUnitOfWork receives the same instance. Changes staged through one of them are
            // therefore visible to the others in that scope.
            services.AddScoped(typeof(IUnitOfWork), typeof(UnitOfWork));

            // The Type-based AddScoped overloads have no compile-time check that the
            // implementation implements the service type. A mismatch shows up only at runtime,
            // when the provider validates or resolves it.
            services.AddScoped(typeof(Drararel.VisualContab.Services.Geral.IContadorService), typeof(Drararel.VisualContab.Services.Geral.ContadorService));
            // Sort helpers are registered as closed generics, one per element type. Asking for
            // ISortHelper<T> with a T not listed in this method finds no registration and fails,
            // unless another registration supplies it.
            services.AddScoped(typeof(ISortHelper<Drararel.VisualContab.DomainModel.Geral.Contador>), typeof(Drararel.Framework.Core.Helpers.Sort.SortHelper<Drararel.VisualContab.DomainModel.Geral.Contador>));
            // The full generic argument is the key, so IBaseRepository<DomainModel.Geral.Contador>
            // and a same-named entity in another namespace would be separate registrations.
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.DomainModel.Geral.Contador>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.Geral.ContadorRepository));

            // Departamento is taken from the Domain namespace, not DomainModel. Consumers must ask
            // for the sort helper and repository with exactly this type.
            services.AddScoped(typeof(ISortHelper<Drararel.VisualContab.Domain.FolhaPagamento.Departamento>), typeof(Drararel.Framework.Core.Helpers.Sort.SortHelper<Drararel.VisualContab.Domain.FolhaPagamento.Departamento>));
            // DepartamentoRepository is what any
            // IBaseRepository<Domain.FolhaPagamento.Departamento> constructor parameter receives,
            // including one on the service registered next.
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.Domain.FolhaPagamento.Departamento>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento.DepartamentoRepository));
            // The service key closes IBaseService over both the entity and its response DTO. A
            // consumer asking with a different DTO type gets no match.
            services.AddScoped(typeof(IBaseService<Drararel.VisualContab.Domain.FolhaPagamento.Departamento, Drararel.VisualContab.Services.FolhaPagamento.DTO.GetDepartamentoResponseDTO>), typeof(Drararel.VisualContab.Services.FolhaPagamento.DepartamentoService));

            // Sindicato gets a repository and a service but no sort helper registration in this
            // method.
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.Domain.FolhaPagamento.Sindicato>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento.SindicatoRepository));
            // Same two-argument key pattern as Departamento, paired with GetSindicatoResponseDTO.
            services.AddScoped(typeof(IBaseService<Drararel.VisualContab.Domain.FolhaPagamento.Sindicato, Drararel.VisualContab.Services.FolhaPagamento.DTO.GetSindicatoResponseDTO>), typeof(Drararel.VisualContab.Services.FolhaPagamento.SindicatoService));

            // These services are keyed by their own interfaces rather than IBaseService, so each
            // is resolved by its interface name alone.
            services.AddScoped(typeof(IControleService), typeof(ControleService));
            services.AddScoped(typeof(IControleAcessoService), typeof(ControleAcessoService));
            // The eSocial and Reinf services are registered the same way, as scoped services
            // behind their interfaces.
            services.AddScoped(typeof(IESocialService), typeof(ESocialService));
            // Fully qualified because the Reinf namespace is not among the usings.
            services.AddScoped(typeof(Drararel.VisualContab.Services.Sped.Reinf.Interfaces.IReinfService), typeof(Drararel.VisualContab.Services.Sped.Reinf.ReinfService));
            // Like every service here, this one must have all of its constructor parameters
            // registered somewhere in the container, or resolving it throws.
            services.AddScoped(typeof(IGeralService), typeof(GeralService));
            // Resolved once per scope, so consumers in the same scope share this instance.
            services.AddScoped(typeof(IFolhaPagamentoService), typeof(FolhaPagamentoService));
            // Keyed by its interface name, the same way as the other services in this block.
            services.AddScoped(typeof(IEscritaFiscalService), typeof(EscritaFiscalService));


            // Only the repository is keyed on the generic base interface. The Municipio service
            // that follows uses its own interface.
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.DomainModel.Geral.Municipio>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.Geral.MunicipioRepository));
          

            //Service
            services.AddScoped<IMunicipioService, MunicipioService>();

            //Service
            services.AddScoped<ITipoInscricaoService, TipoInscricaoService>();

            //Service
            services.AddScoped<IEmpresaService, EmpresaService>();
           

            // This repository is registered after EmpresaService, which is harmless. Registration
            // order does not matter for dependency resolution, only for which descriptor wins when
            // a service type is registered twice.
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.DomainModel.Geral.Empresa>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.Geral.EmpresaRepository));


            //Framework
            services.AddScoped(typeof(ISortHelper<Drararel.VisualContab.DomainModel.Geral.Empresa>), typeof(Drararel.Framework.Core.Helpers.Sort.SortHelper<Drararel.VisualContab.DomainModel.Geral.Empresa>));
            // The domain entity and its DTO are different types, so each needs its own ISortHelper
            // registration.
            services.AddScoped(typeof(ISortHelper<Drararel.VisualContab.Domain.Financeiro.Financeiro>), typeof(Drararel.Framework.Core.Helpers.Sort.SortHelper<Drararel.VisualContab.Domain.Financeiro.Financeiro>));
            // The short FinanceiroDTO key and the fully qualified implementation argument must
            // resolve to the same type. Otherwise the descriptor pairs a helper with the wrong
            // interface.
            services.AddScoped(typeof(ISortHelper<FinanceiroDTO>), typeof(Drararel.Framework.Core.Helpers.Sort.SortHelper<Drararel.VisualContab.Services.Financeiro.DTO.FinanceiroDTO>));

           
            // ClienteFornecedor
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.DomainModel.EscritaFiscal.ClienteFornecedor>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.Geral.ClienteFornecedorRepository));

            // Paired with the ClienteFornecedor repository registered just above it and the sort
            // helper registered next.
            services.AddScoped(typeof(IClienteFornecedorService), typeof(ClienteFornecedorService));

            // ClienteFornecedor comes from the DomainModel.EscritaFiscal namespace, and the sort
            // helper key uses that exact type.
            services.AddScoped(typeof(ISortHelper<Drararel.VisualContab.DomainModel.EscritaFiscal.ClienteFornecedor>), typeof(Drararel.Framework.Core.Helpers.Sort.SortHelper<Drararel.VisualContab.DomainModel.EscritaFiscal.ClienteFornecedor>));


            //Service
            services.AddScoped(typeof(IUnidadeMedidaService), typeof(UnidadeMedidaService));

            //Service
            services.AddScoped(typeof(IContabilService), typeof(ContabilService));
            
            //Service
            services.AddScoped(typeof(IContadorService), typeof(ContadorService));

            //Service
            services.AddScoped(typeof(ILookupService), typeof(LookupService));

            //Service
            services.AddScoped(typeof(IEscritorioService), typeof(EscritorioService));

            // CBO
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.DomainModel.FolhaPagamento.CBO>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento.CBORepository));
            // CBO follows the repository-plus-IBaseService pattern. Its service is keyed with
            // GetCboDTO.
            services.AddScoped(typeof(IBaseService<Drararel.VisualContab.DomainModel.FolhaPagamento.CBO, Drararel.VisualContab.Services.FolhaPagamento.DTO.GetCboDTO>), typeof(Drararel.VisualContab.Services.FolhaPagamento.CBOService));


            // PlanoSaude
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.DomainModel.FolhaPagamento.PlanoSaude>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento.PlanoSaudeRepository));
            // PlanoSaude is keyed with GetPlanoSaudeDTO; its repository on the previous line is
            // what the service receives for that entity.
            services.AddScoped(typeof(IBaseService<Drararel.VisualContab.DomainModel.FolhaPagamento.PlanoSaude, Drararel.VisualContab.Services.FolhaPagamento.DTO.GetPlanoSaudeDTO>), typeof(Drararel.VisualContab.Services.FolhaPagamento.PlanoSaudeService));

            //Trabalhador
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.Domain.FolhaPagamento.Trabalhador>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento.TrabalhadorRepository));
            // Trabalhador's service is registered under a dedicated interface instead of
            // IBaseService, so it is not found by an IBaseService<Trabalhador, ...> request.
            services.AddScoped(typeof(ITrabalhadorService), typeof(TrabalhadorService));

            // FAPI
            services.AddScoped(typeof(IBaseService<Drararel.VisualContab.Domain.FolhaPagamento.FAPI, Drararel.VisualContab.Services.FolhaPagamento.DTO.GetFAPIDTO>), typeof(Drararel.VisualContab.Services.FolhaPagamento.FAPIService));
            // The FAPI repository is registered after its service, which resolution allows because
            // dependencies are looked up only when the service is first requested.
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.Domain.FolhaPagamento.FAPI>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento.FAPIRepository));

            // Dissidio
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.DomainModel.FolhaPagamento.Dissidio>), typeof(Drararel.VisualContab.DataAccess.Context.DissidioRepository));
            // Its repository on the previous line comes from the DataAccess.Context namespace
            // rather than Repositories.FolhaPagamento.
            services.AddScoped(typeof(IBaseService<Drararel.VisualContab.DomainModel.FolhaPagamento.Dissidio, Drararel.VisualContab.Services.FolhaPagamento.DTO.GetDissidioDTO>), typeof(Drararel.VisualContab.Services.FolhaPagamento.DissidioService));

            // Tomador
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.DomainModel.FolhaPagamento.Tomador>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento.Tomadores.TomadorRepository));

            services.AddScoped(typeof(IBaseService<Drararel.VisualContab.DomainModel.FolhaPagamento.Tomador, Drararel.VisualContab.Services.FolhaPagamento.DTO.GetTomadorResponseDTO>), typeof(Drararel.VisualContab.Services.FolhaPagamento.TomadorService));

            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.Domain.Geral.Especie>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.Geral.EspecieRepository));
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.Domain.Geral.Banco>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.Geral.BancoRepository));
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.Domain.Geral.ContaBancaria>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.Geral.ContaBancariaRepository));
            // Several of these lookup entities come from DomainModel and others from Domain. Each
            // key must match the namespace the consumer uses.
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.DomainModel.Geral.Raca>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.Geral.RacaRepository));
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.DomainModel.Geral.Logradouro>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.Geral.LogradouroRepository));
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.DomainModel.Geral.Sexo>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.Geral.SexoRepository));
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.DomainModel.FolhaPagamento.Preliminar>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento.PreliminarRepository));
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.DomainModel.FolhaPagamento.Admissao>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento.AdmissaoRepository));
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.Domain.FolhaPagamento.Categoria>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento.CategoriaRepository));
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.Domain.FolhaPagamento.CategoriaEsocial>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento.CategoriaEsocialRepository));
            // Ocorrencias and the neighbouring folha-pagamento repositories come from the
            // Domain.FolhaPagamento namespace.
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.Domain.FolhaPagamento.Ocorrencias>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento.OcorrenciasRepository));
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.Domain.FolhaPagamento.Lotacao>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento.LotacaoRepository));
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.DomainModel.Geral.Pais>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.Geral.PaisRepository));
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.DomainModel.Geral.EstadoCivil>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.Geral.EstadoCivilRepository));
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.DomainModel.Geral.Instrucao>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.Geral.InstrucaoRepository));
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.DomainModel.Geral.TipoDeficiencia>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.Geral.TipoDeficienciaRepository));
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.Domain.FolhaPagamento.Vinculos>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento.VinculosRepository));

            // The dashboard service is scoped like the rest, so it shares the scope's unit of work
            // with the repositories it may consume.
            services.AddScoped(typeof(IDashboardService), typeof(DashboardService));
            
            // ExameToxicologico pairs this repository with a dedicated service interface instead
            // of IBaseService.
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.Domain.FolhaPagamento.ExameToxicologico>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento.ExameToxicologicoRepository));
            services.AddScoped(typeof(IExameToxicologicoService), typeof(ExameToxicologicoService));
            // Medico is taken from the DomainModel.FolhaPagamento.SST namespace.
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.DomainModel.FolhaPagamento.SST.Medico>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento.MedicoRepository));
            // FolhaProcessada gets only a repository registration in this method.
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.Domain.FolhaPagamento.FolhaProcessada>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento.FolhaProcessadaRepository));

            
            
            // Funcao, EPI and Feriado each follow the repository-plus-IBaseService pairing with
            // their own DTO types.
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.DomainModel.FolhaPagamento.Funcao>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento.FuncaoRepository));
            services.AddScoped(typeof(IBaseService<Drararel.VisualContab.DomainModel.FolhaPagamento.Funcao, Drararel.VisualContab.Services.FolhaPagamento.DTO.GetFuncaoDTO>), typeof(Drararel.VisualContab.Services.FolhaPagamento.FuncaoService));

            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.Domain.FolhaPagamento.EPI>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento.EpiRepository));
            services.AddScoped(typeof(IBaseService<Drararel.VisualContab.Domain.FolhaPagamento.EPI, Drararel.VisualContab.Services.FolhaPagamento.DTO.GetEpiDTO>), typeof(Drararel.VisualContab.Services.FolhaPagamento.EpiService));

            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.Domain.FolhaPagamento.Feriado>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento.FeriadoRepository));
            services.AddScoped(typeof(IBaseService<Drararel.VisualContab.Domain.FolhaPagamento.Feriado, Drararel.VisualContab.Services.FolhaPagamento.DTO.GetFeriadoDTO>), typeof(Drararel.VisualContab.Services.FolhaPagamento.FeriadoService));

            // Short type names here rely on the usings to resolve DemonstrativoFolha and its DTO.
            // An ambiguous name would stop compilation rather than register the wrong type.
            services.AddScoped(typeof(IBaseRepository<DemonstrativoFolha>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento.DemonstrativoFolhaRepository));
            services.AddScoped(typeof(IBaseService<DemonstrativoFolha, GetDemonstrativoFolhaDTO>), typeof(Drararel.VisualContab.Services.FolhaPagamento.DemonstrativoFolhaService));

            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.DomainModel.FolhaPagamento.Dependente>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento.DependenteRepository));
            services.AddScoped(typeof(IBaseService<Drararel.VisualContab.DomainModel.FolhaPagamento.Dependente, Drararel.VisualContab.Services.FolhaPagamento.DTO.GetDependenteDTO>), typeof(Drararel.VisualContab.Services.FolhaPagamento.DependenteService));
            // Parentesco is registered only as a repository, next to Dependente.
            services.AddScoped(typeof(IBaseRepository<Parentesco>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento.ParentescoRepository));

            // DemonstrativoEvento pairs its repository with a service keyed by
            // GetDemonstrativoEventoDTO.
            services.AddScoped(typeof(IBaseRepository<DemonstrativoEvento>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento.DemonstrativoEventoRepository));
            services.AddScoped(typeof(IBaseService<DemonstrativoEvento, GetDemonstrativoEventoDTO>), typeof(Drararel.VisualContab.Services.FolhaPagamento.DemonstrativoEventoService));

            

            // The payroll processing service is scoped. Within one scope it shares the
            // repositories and unit of work it receives with every other consumer.
            services.AddScoped(typeof(IProcessamentoFolhaService), typeof(ProcessamentoFolhaService));

            // Particularidade pairs its repository with a service keyed by GetParticularidadeDTO.
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.Domain.FolhaPagamento.Particularidade>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento.ParticularidadeRepository));
            services.AddScoped(typeof(IBaseService<Drararel.VisualContab.Domain.FolhaPagamento.Particularidade, Drararel.VisualContab.Services.FolhaPagamento.DTO.GetParticularidadeDTO>), typeof(Drararel.VisualContab.Services.FolhaPagamento.ParticularidadeService));

            services.AddScoped(typeof(IBaseRepository<Salario>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento.SalarioRepository));

            services.AddScoped(typeof(IBaseRepository<Retirada>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento.RetiradaRepository));

            // The INSS service comes from the Processamento.INSS namespace and is keyed by its own
            // interface.
            services.AddScoped(typeof(IInssService), typeof(InssService));

            // TabelaINSS lives in the DomainModel.FolhaPagamento.Tabelas namespace, which is not
            // imported, hence the full name.
            services.AddScoped(typeof(IBaseRepository<Drararel.VisualContab.DomainModel.FolhaPagamento.Tabelas.TabelaINSS>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento.TabelaInssRepository));

            // Evento pairs its repository with a service keyed by GetEventoDTO.
            services.AddScoped(typeof(IBaseRepository<Evento>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento.EventoRepository));
            services.AddScoped(typeof(IBaseService<Evento, GetEventoDTO>), typeof(Drararel.VisualContab.Services.FolhaPagamento.EventoService));

            services.AddScoped(typeof(IBaseRepository<Emprestimo>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento.EmprestimoRepository));
            services.AddScoped(typeof(IBaseService<Emprestimo, GetEmprestimoDTO>), typeof(Drararel.VisualContab.Services.FolhaPagamento.EmprestimoService));

            services.AddScoped(typeof(IBaseRepository<EmprestimoItem>), typeof(Drararel.VisualContab.DataAccess.Context.Repositories.FolhaPagamento.EmprestimoItemRepository));
            services.AddScoped(typeof(IBaseService<EmprestimoItem, GetEmprestimoItemDTO>), typeof(Drararel.VisualContab.Services.FolhaPagamento.EmprestimoItemService));

            // The report service is the last registration. Its dependencies resolve from
            // everything registered above, whatever their order.
            services.AddScoped(typeof(IRelatorioService), typeof(RelatorioService));
        }
    }
}

/*
 * Starts the Windows Forms application and chooses its first window from the command line. Data
 * access and services are registered in one container, and a second container is built on a
 * generic host for the form factory. A /Usuario= argument loads that user through the
 * access-control service and opens the panel directly; without it the login form opens. Forms come
 * from IFormFactory, which resolves them from the host container, while the startup user lookup
 * uses the container built by ConfigureServices.
 */
using Drararel.Framework.Core.Convert;
using Drararel.Framework.Core.Utils;
using Drararel.VisualContab.DataAccess.Context;
using Drararel.VisualContab.DataAccess.Context.Repositories;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.ControleAcesso;
using Drararel.VisualContab.DomainModel.eSocial.Consulta;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.eSocial.ControleAcesso;
using Drararel.VisualContab.Services.ControleAcesso;
using Drararel.VisualContab.Services.Sped.eSocial;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services;
using Drararel.VisualContab.Services.EscritaFiscal;
using System.Collections.Generic;
using Drararel.VisualContab.Services.FolhaPagamento;
using Drararel.VisualContab.Service.Validate;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Drararel.VisualContab.eSocial.ESocial;
using Drararel.VisualContab.eSocial.Factory;

namespace Drararel.VisualContab.eSocial
{
    internal static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // To customize application configuration such as set high DPI settings or default font,
            // see https://aka.ms/applicationconfiguration.
            ApplicationConfiguration.Initialize();
            // DpiUnaware makes Windows scale the forms as bitmaps instead of having them rescale
            // themselves; this has to be set before the first window is created.
            Application.SetHighDpiMode(HighDpiMode.DpiUnaware);

            var serviceCollection = new ServiceCollection();
            ConfigureServices(serviceCollection);
            // Builds a separate container through CreateHostBuilder and installs it as the static
            // FormFactory provider, so services resolved there and from serviceProvider below are
            // distinct instances, each with its own EntitiesContext.
            IFormFactory formFactory = CompositionRoot();

            using (var serviceProvider = serviceCollection.BuildServiceProvider())
            {
                // Stays null when no user argument is found, which selects the login form below.
                int? codigoUsuario = null;

                string[] allArgs = Environment.GetCommandLineArgs();
                // Scans every argument, including the executable path at index 0; the loop does
                // not stop at a match, so when several arguments contain /Usuario= the last one
                // decides.
                for (int i = 0; i <= allArgs.Length - 1; i++)
                {
                    if (allArgs[i].Contains("/Usuario="))
                    {
                        string arg = allArgs[i].ToString();
                        // Takes the text between the first and second '=', so for /Usuario=42 the
                        // string "42" is passed with 0 to ConvertUtils.ToInt16.
                        codigoUsuario = ConvertUtils.ToInt16(arg.Split('=')[1], 0);
                    }
                }

                if (codigoUsuario != null)
                {
                    // Resolved from the root provider rather than from a created scope, so this
                    // scoped service and its dependencies live until serviceProvider is disposed
                    // at the end of the using block.
                    Usuario usuarioLogado = serviceProvider.GetRequiredService<Services.ControleAcesso.IControleAcessoService>().GetUsuarioById(codigoUsuario.Value);              

                    // Application.Run blocks until the panel closes, and only then does the using
                    // block dispose serviceProvider; the user is already loaded before the window
                    // starts.
                    Application.Run(formFactory.CreateFormPainel(usuarioLogado));
                }
                else
                {                   
                    Application.Run(formFactory.CreateFormLogin());
                }
            }
        }

        /// <summary>
        /// Fills the container that Main uses only for the startup user lookup; every type it
        /// registers is also registered by CreateHostBuilder.
        /// </summary>
        private static void ConfigureServices(ServiceCollection services)
        {       
            services.AddScoped<IValidationDictionary>(provider =>
            {
                var httpContextAccessor = provider.GetRequiredService<IHttpContextAccessor>();
                return new ModelStateWrapper(new ModelStateDictionary());
            });

            string connectionString = ConnectionStringArquivoConfig.GetConnectionConfigFile();
            // AddDbContext registers EntitiesContext as scoped by default, so every service
            // resolved in one scope shares one context over the Firebird connection string read
            // once above.
            services.AddDbContext<EntitiesContext>(opt => opt.UseFirebird(connectionString));

            services.AddScoped<IUnitOfWork, UnitOfWork>();

            services.AddScoped<IControleService, ControleService>();
            services.AddScoped<IControleAcessoService, ControleAcessoService>();
            services.AddScoped<IESocialService, ESocialService>();
            services.AddScoped<IGeralService, GeralService>();
            services.AddScoped<IFolhaPagamentoService, FolhaPagamentoService>();
            services.AddScoped<IEscritaFiscalService, EscritaFiscalService>();

            services.AddScoped<IExameToxicologicoService, ExameToxicologicoService>();
            services.AddTransient<IBaseRepository<ExameToxicologico>, BaseRepository<ExameToxicologico>>();

            //forms
            services.AddTransient<FormLogin>();

            // Register a factory method for creating entities with dependencies injected by the container
            services.AddTransient<Func<Usuario, FormPaineleSocial>>(container => usuarioLogado =>
            {
                // These lookups run on each call of the delegate, not at registration, and use the
                // provider that resolved the delegate, so each new panel gets its services at the
                // moment it is created.
                var eSocialService = container.GetRequiredService<IESocialService>();
                var geralService = container.GetRequiredService<IGeralService>();
                var folhaService = container.GetRequiredService<IFolhaPagamentoService>();
                var escritaService = container.GetRequiredService<IEscritaFiscalService>();
                var controleService = container.GetRequiredService<IControleService>();
                var exameToxicologicoService = container.GetRequiredService<IExameToxicologicoService>();
                // Create and return the entity with injected dependencies
                return new FormPaineleSocial(eSocialService, geralService, folhaService, escritaService, controleService, exameToxicologicoService, usuarioLogado);
            });
        }
        /// <summary>
        /// Registers the container that FormFactoryImpl resolves forms from; beyond what
        /// ConfigureServices adds, it registers the Trabalhador repository and service,
        /// FormESocialXML and the delegate for FormESocialOcorrencias, which CreateFormXML and
        /// CreateFormOcorrencias need.
        /// </summary>
        static IHostBuilder CreateHostBuilder()
        {
            return Host.CreateDefaultBuilder()
                .ConfigureServices((context, services) =>
                {
                    string connectionString = ConnectionStringArquivoConfig.GetConnectionConfigFile();
                    services.AddScoped<IValidationDictionary>(provider =>
                    {
                        return new ModelStateWrapper(new ModelStateDictionary());
                    });

                    services.AddDbContext<EntitiesContext>(opt => opt.UseFirebird(connectionString));

                    services.AddScoped<IUnitOfWork, UnitOfWork>();
                    services.AddScoped<IControleService, ControleService>();
                    services.AddScoped<IControleAcessoService, ControleAcessoService>();
                    services.AddScoped<IESocialService, ESocialService>();
                    services.AddScoped<IGeralService, GeralService>();
                    services.AddScoped<IFolhaPagamentoService, FolhaPagamentoService>();
                    services.AddScoped<IEscritaFiscalService, EscritaFiscalService>();

                    services.AddTransient<IBaseRepository<ExameToxicologico>, BaseRepository<ExameToxicologico>>();
                    services.AddScoped<IExameToxicologicoService, ExameToxicologicoService>();

                    services.AddTransient<IBaseRepository<Trabalhador>, BaseRepository<Trabalhador>>();
                    services.AddScoped<ITrabalhadorService, TrabalhadorService>();

                    //forms
                    services.AddTransient<FormLogin>();
                    services.AddTransient<FormESocialXML>();

                    // Register a factory method for creating entities with dependencies injected by the container
                    services.AddTransient<Func<List<Ocorrencia>, FormESocialOcorrencias>>(container => (lstOcorrencias) =>
                    {
                        // Create and return the entity with injected dependencies
                        return new FormESocialOcorrencias(lstOcorrencias);
                    });

                    // Register a factory method for creating entities with dependencies injected by the container
                    services.AddTransient<Func<Usuario, FormPaineleSocial>>(container => usuarioLogado =>
                    {
                        var eSocialService = container.GetRequiredService<IESocialService>();
                        var geralService = container.GetRequiredService<IGeralService>();
                        var folhaService = container.GetRequiredService<IFolhaPagamentoService>();
                        var escritaService = container.GetRequiredService<IEscritaFiscalService>();
                        var controleService = container.GetRequiredService<IControleService>();
                        var exameToxicologicoService = container.GetRequiredService<IExameToxicologicoService>();
                        // Create and return the entity with injected dependencies
                        return new FormPaineleSocial(eSocialService, geralService, folhaService, escritaService, controleService, exameToxicologicoService, usuarioLogado);
                    });
                });
        }
        /// <summary>
        /// Must run before any FormFactory method is called, since it installs the static provider;
        /// the host is only built and never started, so it serves purely as a service container.
        /// </summary>
        static IFormFactory CompositionRoot()
        {
            var host = CreateHostBuilder().Build();
            IFormFactory formFactory = new FormFactoryImpl(host.Services);
            FormFactory.SetProvider(formFactory);
            return formFactory;
        }
    }
}

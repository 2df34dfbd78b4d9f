/*
 * Starts the Reinf desk: Main builds a dependency-injection container, opens one scope and runs
 * FormReinf, resolved from that scope, until the window closes. ConfigureServices registers the
 * Firebird-backed EntitiesContext, the unit of work and the services as scoped, and the form as
 * transient. Because Main opens only one scope, the form and every scoped service it receives
 * share a single context for the whole session.
 */
using System;
using System.Windows.Forms;
using Drararel.Framework.Core.Utils;
using Drararel.VisualContab.DataAccess.Context;
using Drararel.VisualContab.DataAccess.Context.Repositories;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Services;
using Drararel.VisualContab.Services.EscritaFiscal;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Sped.Reinf;
using Drararel.VisualContab.Services.Sped.Reinf.Interfaces;
using FirebirdSql.EntityFrameworkCore.Firebird;
using Microsoft.Extensions.DependencyInjection;

// The desk tests build the same services through ConfigureServices.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("VisualContab.Desk.Tests")]

namespace Drararel.VisualContab.Reinf
{
    internal static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both settings must be made before the first window is created, so they come ahead of
            // building the container.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            var services = new ServiceCollection();
            ConfigureServices(services);
            // When Run returns, the scope and then the provider are disposed, which disposes the
            // context and any other disposable services they created.
            using (var serviceProvider = services.BuildServiceProvider())
            using (var scope = serviceProvider.CreateScope())
            {
                // Throws if FormReinf or anything its constructor needs is not registered in
                // ConfigureServices.
                Application.Run(scope.ServiceProvider.GetRequiredService<FormReinf>());
            }
        }

        internal static void ConfigureServices(IServiceCollection services)
        {
            // Read once, when services are registered; every context the container creates uses
            // this same string.
            string connectionString = ConnectionStringArquivoConfig.GetConnectionConfigFile();
            services.AddDbContext<EntitiesContext>(opt => opt.UseFirebird(connectionString));

            services.AddScoped<IUnitOfWork, UnitOfWork>();

            services.AddScoped<IControleService, ControleService>();
            services.AddScoped<IGeralService, GeralService>();
            services.AddScoped<IEscritaFiscalService, EscritaFiscalService>();
            services.AddScoped<IFolhaPagamentoService, FolhaPagamentoService>();
            services.AddScoped<IReinfService, ReinfService>();

            //forms
            services.AddTransient<FormReinf>();
        }
    }
}

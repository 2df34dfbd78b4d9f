/*
 * Builds a DI container the way the Web API does and checks, through it, that every API controller
 * resolves, that service validation blocks bad writes, that a report yields a PDF containing
 * listed rows, and that the INSS step adds the expected deduction line. Each test builds its own
 * provider and works inside scopes so that it resolves its own EntitiesContext and services. Rows
 * that a test creates are deleted in a finally block.
 */
using System.Text;
using AutoMapper;
using Drararel.VisualContab.DataAccess.Context;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.Services.Base;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;
using Drararel.VisualContab.Services.FolhaPagamento.Processamento.DTO;
using Drararel.VisualContab.Services.FolhaPagamento.Processamento.INSS;
using Drararel.VisualContab.Services.Mapper;
using Drararel.VisualContab.Services.Settings;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using FirebirdSql.EntityFrameworkCore.Firebird;
using Xunit;

namespace VisualContab.Tests
{
    /// <summary>The services as the Web API registers them (ConfigureServicesWrapper plus Program's additions).</summary>
    [Collection("database")]
    public class ServicesTests
    {
        private static ServiceProvider Provider()
        {
            var services = new ServiceCollection();
            services.AddLogging();
            // An empty configuration is registered because the registered services take an
            // IConfiguration from the container.
            services.AddSingleton<Microsoft.Extensions.Configuration.IConfiguration>(new Microsoft.Extensions.Configuration.ConfigurationBuilder().Build()); // the host's
            // Both the context and its options are scoped, so each scope created below gets its
            // own context.
            services.AddDbContext<EntitiesContext>(opt => opt.UseFirebird(""), ServiceLifetime.Scoped, ServiceLifetime.Scoped);
            services.ConfigureServices();
            services.AddHttpContextAccessor();
            services.AddSingleton(new MapperConfiguration(mc => mc.AddProfile(new MappingProfile())).CreateMapper());
            return services.BuildServiceProvider();
        }

        [Fact]
        public void EveryControllerOfTheApi_GetsItsDependencies()
        {
            using var provider = Provider();
            using var scope = provider.CreateScope();
            // Controller types are found in the assembly that holds BaseController, keeping only
            // non-abstract ControllerBase subclasses.
            var controllers = typeof(Drararel.VisualContab.Api.Controllers.Base.BaseController<,,>).Assembly.GetTypes()
                .Where(t => typeof(ControllerBase).IsAssignableFrom(t) && !t.IsAbstract).ToList();

            // The lower bound catches a scan that finds too few controllers, which would let the
            // loop pass vacuously.
            Assert.True(controllers.Count > 30);
            foreach (var controller in controllers)
                Assert.NotNull(ActivatorUtilities.CreateInstance(scope.ServiceProvider, controller));
        }

        [Fact]
        public void CreateAndUpdate_ReportTheirValidationErrors_AndWriteNothing()
        {
            using var provider = Provider();
            using (var scope = provider.CreateScope())
            {
                var service = scope.ServiceProvider.GetRequiredService<IBaseService<Departamento, GetDepartamentoResponseDTO>>();
                // Item1 reports success; an empty Descricao fails, and its message is stored under
                // the "descricao" key of the service's ModelState.
                Assert.False(service.Create(new Departamento { Descricao = "" }).Item1);
                Assert.Equal("Descrição deve estar preenchida", service.GetErrors().ModelState["descricao"].Errors.Single().ErrorMessage);
            }
            using (var scope = provider.CreateScope())
            {
                var service = scope.ServiceProvider.GetRequiredService<IBaseService<Departamento, GetDepartamentoResponseDTO>>();
                // A service from its own scope checks the update's id, which matches no
                // Departamento, and reports the error under "departamentoId".
                Assert.False(service.Update(new Departamento { DepartamentoId = 999999, Descricao = "X" }).Item1);
                Assert.Equal("DepartamentoId não encontrado.", service.GetErrors().ModelState["departamentoId"].Errors.Single().ErrorMessage);
            }
            using (var scope = provider.CreateScope())
                Assert.Equal(0, scope.ServiceProvider.GetRequiredService<EntitiesContext>().Departamentos.Count(d => d.Descricao == "" || d.DepartamentoId == 999999));
        }

        [Fact]
        public void DepartamentoReport_SendsTheListedRowsToTheRenderer()
        {
            using var provider = Provider();
            using var scope = provider.CreateScope();
            var service = scope.ServiceProvider.GetRequiredService<IBaseService<Departamento, GetDepartamentoResponseDTO>>();
            // Item2 carries the created entity, which the finally block uses to remove the row by
            // its id.
            var criado = service.Create(new Departamento { Descricao = "Controladoria Relatorio" });
            Assert.True(criado.Item1);
            try
            {
                var pagina = service.Get(new Departamento { Descricao = "Controladoria Relatorio" }, 0, 10);
                // Latin1 maps each byte to one character, so the PDF header and any plain text
                // inside the document can be searched as a string.
                var pdf = Encoding.Latin1.GetString(service.Report(pagina).ToArray());

                Assert.StartsWith("%PDF", pdf);
                Assert.Contains("Controladoria Relatorio", pdf);
            }
            finally
            {
                var contexto = scope.ServiceProvider.GetRequiredService<EntitiesContext>();
                contexto.Departamentos.Remove(contexto.Departamentos.Single(d => d.DepartamentoId == criado.Item2.DepartamentoId));
                contexto.SaveChanges();
            }
        }

        /// <summary>
        /// The payroll run's INSS rule over the seeded tables: 11% of the lines whose event has an INSS incidence
        /// (events 1 and 81; 501 has none), the base capped at the Base of the latest TabelaINSS dated on or before
        /// the period (2023: 7507.49, 2024: 7786.02); the deduction is added as event 501 dated on the period.
        /// </summary>
        [Theory]
        [InlineData("2024-03-15", 501, 3000, 1000, 330.00)]
        [InlineData("2024-03-15", 81, 7000, 2000, 856.46)]
        [InlineData("2023-12-31", 81, 7000, 2000, 825.82)]
        public void Inss_ElevenPercentOfTheIncidentLines_CappedAtTheCeilingOfThePeriodsTable(string periodo, int outroEvento, double salario, double outro, double inss)
        {
            using var provider = Provider();
            using var scope = provider.CreateScope();
            // Worked caps: 3000 plus 1000 on event 501 gives base 3000 and 330.00; 7000 plus 2000
            // on event 81 gives 9000, capped at 7786.02 for 2024 (856.46) or 7507.49 for 2023
            // (825.82).
            var processamento = new ProcessamentoFolhaDTO();
            // Periodo is internal to the services; the payroll run sets it from its input.
            typeof(ProcessamentoFolhaDTO).GetProperty("Periodo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(processamento, DateTime.Parse(periodo));
            processamento.DemonstrativoEventos.Add(new DemonstrativoEvento { EventoId = 1, Provento = salario });
            processamento.DemonstrativoEventos.Add(new DemonstrativoEvento { EventoId = outroEvento, Provento = outro });

            // CalcularInss appends to the same DTO it returns, so the last line is the added
            // deduction.
            var linha = scope.ServiceProvider.GetRequiredService<IInssService>().CalcularInss(processamento).DemonstrativoEventos.Last();

            Assert.Equal(3, processamento.DemonstrativoEventos.Count);
            Assert.Equal((501, DateTime.Parse(periodo)), (linha.EventoId, linha.Dia));
            // Precision 2 compares after rounding to two decimals, which absorbs results such as
            // 7786.02 × 0.11 = 856.4622.
            Assert.Equal(inss, linha.Desconto, 2);
            Assert.Equal(linha.Desconto, linha.Valor);
        }
    }
}

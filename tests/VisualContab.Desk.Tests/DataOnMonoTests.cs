/*
 * Runs the unit of work against a real database on .NET Framework: it opens a transaction, adds an
 * Especie, saves and reads it back, then rolls back. A second unit of work, on a new
 * EntitiesContext, must then find no row with that id.
 */
using Drararel.VisualContab.DataAccess.Context;
using Drararel.VisualContab.DataAccess.Context.Repositories;
using Drararel.VisualContab.Domain.Geral;
using Xunit;

namespace VisualContab.Desk.Tests
{
    /// <summary>The data layer on the desks' runtime (EF Core 3.1 on .NET Framework, under Mono).</summary>
    public class DataOnMonoTests
    {
        private const int Id = 920001;

        [Fact]
        public void UnitOfWork_WritesReadsAndRollsBack_OnNetFramework()
        {
            using (var uow = new UnitOfWork(new EntitiesContext()))
            {
                uow.CreateTransaction();
                uow.EspecieRepository.Add(new Especie { EspecieId = Id, Descricao = "Mono" });
                uow.Save();
                // This read happens inside the still-open transaction, so the saved row is
                // expected to be visible here before the rollback.
                Assert.Equal("Mono", uow.EspecieRepository.Get(e => e.EspecieId == Id, true).Descricao);
                uow.Rollback();
            }

            // A new context has no tracked entities from the first one, so a null result here
            // shows the rollback reached the database.
            using (var uow = new UnitOfWork(new EntitiesContext()))
                Assert.Null(uow.EspecieRepository.Get(e => e.EspecieId == Id));
        }
    }
}

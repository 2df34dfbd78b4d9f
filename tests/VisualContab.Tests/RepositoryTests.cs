/*
 * Exercises the generic repositories and UnitOfWork against a real database, with every context
 * built parameterless and each check reading back through a fresh UnitOfWork so that it sees only
 * what was saved. Test rows get ids at or above Base. Limpar deletes that id range before and
 * after every test, so tests neither see each other's rows nor touch rows below Base. Member order
 * matters throughout: Add, Update and edits through a tracked Get reach the database only on Save,
 * while the async members write at once.
 */
using Drararel.VisualContab.DataAccess.Context;
using Drararel.VisualContab.DataAccess.Context.Repositories;
using Drararel.VisualContab.Domain.Geral;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace VisualContab.Tests
{
    /// <summary>
    /// BaseRepository and UnitOfWork against the stand-in database, with the context built the
    /// way the programs build it (parameterless: the connection file beside the program).
    /// Rows live in an id range of their own and are removed afterwards.
    /// </summary>
    [Collection("database")]
    public class RepositoryTests : IDisposable
    {
        /// <summary>
        /// Every row these tests write has an id at or above this bound, and Limpar deletes by the
        /// same bound.
        /// </summary>
        private const int Base = 910000;

        /// <summary>
        /// xUnit builds a new instance for each test and disposes it afterwards, so cleanup runs
        /// both before and after every test, and rows left by an aborted run cannot skew the next
        /// one.
        /// </summary>
        public RepositoryTests() => Limpar();

        public void Dispose() => Limpar();

        private static void Limpar()
        {
            using var uow = new UnitOfWork(new EntitiesContext());
            // Funcao rows go before CBO rows because a Funcao can point at a CBO through CboId.
            uow.FuncaoRepository.RemoveRange(uow.FuncaoRepository.GetAll(f => f.FuncaoId >= Base));
            uow.CBORepository.RemoveRange(uow.CBORepository.GetAll(c => c.CBOId >= Base));
            uow.EspecieRepository.RemoveRange(uow.EspecieRepository.GetAll(e => e.EspecieId >= Base));
            uow.Save();
        }

        private static void CriarEspecies(params string[] descricoes)
        {
            using var uow = new UnitOfWork(new EntitiesContext());
            // Ids follow argument position: ("c", "a", "e", "b", "d") gives c Base+1, a Base+2, e
            // Base+3, b Base+4 and d Base+5.
            uow.EspecieRepository.AddRange(descricoes.Select((d, i) => new Especie { EspecieId = Base + i + 1, Descricao = d }));
            uow.Save();
        }

        [Fact]
        public void AddIncrement_GivesMaxPlusOne_AndNothingIsWrittenBeforeSave()
        {
            using (var uow = new UnitOfWork(new EntitiesContext()))
            {
                var repo = uow.EspecieRepository;
                var especie = new Especie { Descricao = "Duplicata" };
                // Passing Base+41 is expected to set the id to Base+42, the given value plus one.
                repo.AddIncrement(especie, Base + 41);
                Assert.Equal(Base + 42, especie.EspecieId);
                // A separate context still counts zero here, because the add waits in this context
                // until Save.
                Assert.Equal(0, new UnitOfWork(new EntitiesContext()).EspecieRepository.Count(e => e.EspecieId >= Base));
                uow.Save();
            }
            using var outra = new UnitOfWork(new EntitiesContext());
            Assert.Equal(Base + 42, outra.EspecieRepository.Max(e => e.EspecieId >= Base, e => e.EspecieId));
            // No row matches above Base+100, and Max is expected to return 0 rather than throw.
            Assert.Equal(0, outra.EspecieRepository.Max(e => e.EspecieId > Base + 100, e => e.EspecieId));
        }

        [Fact]
        public void GetAll_FiltersOrdersAndIncludes_AndCountFollowsTheFilter()
        {
            using (var uow = new UnitOfWork(new EntitiesContext()))
            {
                uow.CBORepository.Add(new CBO { CBOId = Base + 1, CodigoCBO = "252210", Descricao = "Contador" });
                uow.FuncaoRepository.AddRange(new[]
                {
                    new Funcao { FuncaoId = Base + 1, Descricao = "B", CboId = Base + 1 },
                    new Funcao { FuncaoId = Base + 2, Descricao = "A" },
                });
                uow.Save();
            }
            using var leitura = new UnitOfWork(new EntitiesContext());
            // Filter, ordering and include are passed as separate callbacks, and the include must
            // load CBO for the assertion on funcoes[1].
            var funcoes = leitura.FuncaoRepository.GetAll(f => f.FuncaoId >= Base, q => q.OrderBy(f => f.Descricao), q => q.Include(f => f.CBO)).ToList();

            Assert.Equal(new[] { "A", "B" }, funcoes.Select(f => f.Descricao));
            // After ordering, index 1 holds "B", the only Funcao given a CboId.
            Assert.Equal("252210", funcoes[1].CBO.CodigoCBO);
            // Count applies the same kind of filter, and only Base+1 has a CBO, so the result is
            // 1.
            Assert.Equal(1, leitura.FuncaoRepository.Count(f => f.FuncaoId >= Base && f.CboId != null));
            Assert.Equal("Contador", leitura.FuncaoRepository.GetNoTracking(f => f.FuncaoId == Base + 1, f => f.CBO).CBO.Descricao);
        }

        [Fact]
        public void Get_TracksUnlessAskedNotTo()
        {
            CriarEspecies("Nota");
            using var uow = new UnitOfWork(new EntitiesContext());

            // With noTracking the context does not watch the returned entity, so the following
            // Save writes nothing and "Nota" stays.
            uow.EspecieRepository.Get(e => e.EspecieId == Base + 1, noTracking: true).Descricao = "perdida";
            uow.Save();
            Assert.Equal("Nota", new UnitOfWork(new EntitiesContext()).EspecieRepository.Get(e => e.EspecieId == Base + 1).Descricao);

            // Without the flag the entity is tracked by this UnitOfWork, so the edit is written by
            // the next Save.
            uow.EspecieRepository.Get(e => e.EspecieId == Base + 1).Descricao = "gravada";
            uow.Save();
            Assert.Equal("gravada", new UnitOfWork(new EntitiesContext()).EspecieRepository.Get(e => e.EspecieId == Base + 1).Descricao);
        }

        [Fact]
        public void Update_LeavesTheNamedPropertyOut()
        {
            using (var uow = new UnitOfWork(new EntitiesContext()))
            {
                uow.FuncaoRepository.Add(new Funcao { FuncaoId = Base + 1, Descricao = "Antiga", DataAlteracao = new DateTime(2024, 1, 2) });
                uow.Save();
            }
            using (var uow = new UnitOfWork(new EntitiesContext()))
            {
                // The entity is attached by key without first being read, and the named property
                // is left out of the update, so DataAlteracao keeps 2024-01-02 while Descricao
                // becomes "Nova".
                uow.FuncaoRepository.Update(new Funcao { FuncaoId = Base + 1, Descricao = "Nova", DataAlteracao = new DateTime(2025, 5, 6) }, nameof(Funcao.DataAlteracao));
                uow.Save();
            }
            var lida = new UnitOfWork(new EntitiesContext()).FuncaoRepository.Get(f => f.FuncaoId == Base + 1);
            Assert.Equal("Nova", lida.Descricao);
            Assert.Equal(new DateTime(2024, 1, 2), lida.DataAlteracao);
        }

        [Fact]
        public void PagedGets_SkipAndTake_WithATypedOrOrTextOrder()
        {
            CriarEspecies("c", "a", "e", "b", "d");
            using var uow = new UnitOfWork(new EntitiesContext());
            var repo = uow.EspecieRepository;

            // The argument order is take then skip, as Get2 with 3, 0 shows below: sorted a..e,
            // skip 2 and take 2 give c, d.
            var pagina2 = repo.Get(e => e.EspecieId >= Base, e => e.Descricao, q => q.OrderBy(e => e.Descricao), 2, 2, null);
            // The order is given as text with a direction, so descending a..e with take 3 gives e,
            // d, c.
            var desc = repo.Get2(e => e.EspecieId >= Base, e => e.Descricao, "Descricao desc", 3, 0, null);
            // An empty order text still returns all five rows.
            var semOrdem = repo.Get2(e => e.EspecieId >= Base, e => e.Descricao, "", 10, 0, null);

            Assert.Equal(new[] { "c", "d" }, pagina2);
            Assert.Equal(new[] { "e", "d", "c" }, desc);
            Assert.Equal(5, semOrdem.Count);
            // An order text naming no property of Especie has to fail rather than return rows.
            Assert.ThrowsAny<Exception>(() => repo.Get2(e => e.EspecieId >= Base, e => e.Descricao, "NaoExiste", 3, 0, null));
        }

        [Fact]
        public async Task AsyncMembers_SaveAtOnce_AndReportTheOutcome()
        {
            using var uow = new UnitOfWork(new EntitiesContext());
            var repo = uow.EspecieRepository;

            // AddAsync saves on its own, so the row is visible to a fresh context on the next line
            // without any Save.
            Assert.True(await repo.AddAsync(new Especie { EspecieId = Base + 1, Descricao = "Boleto" }));
            Assert.Single(await new UnitOfWork(new EntitiesContext()).EspecieRepository.SearchByAsync(e => e.EspecieId >= Base));
            Assert.True(await repo.DeleteAsync(e => e.EspecieId == Base + 1));
            // The row is already gone, so the second delete reports false.
            Assert.False(await repo.DeleteAsync(e => e.EspecieId == Base + 1));
            Assert.Null(await new UnitOfWork(new EntitiesContext()).EspecieRepository.FindByAsync(e => e.EspecieId == Base + 1));
        }

        [Fact]
        public void Transaction_RolledBack_LeavesNoRow_AndCommitted_KeepsIt()
        {
            using (var uow = new UnitOfWork(new EntitiesContext()))
            {
                // Save inside an open transaction writes within it; Rollback then discards the
                // row, and Commit keeps the one in the second block.
                uow.CreateTransaction();
                uow.EspecieRepository.Add(new Especie { EspecieId = Base + 1, Descricao = "Desfeita" });
                uow.Save();
                uow.Rollback();
            }
            Assert.Equal(0, new UnitOfWork(new EntitiesContext()).EspecieRepository.Count(e => e.EspecieId >= Base));

            using (var uow = new UnitOfWork(new EntitiesContext()))
            {
                uow.CreateTransaction();
                uow.EspecieRepository.Add(new Especie { EspecieId = Base + 2, Descricao = "Mantida" });
                uow.Save();
                uow.Commit();
            }
            Assert.Equal(1, new UnitOfWork(new EntitiesContext()).EspecieRepository.Count(e => e.EspecieId >= Base));
        }
    }
}

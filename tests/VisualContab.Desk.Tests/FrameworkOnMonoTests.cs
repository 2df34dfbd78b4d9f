/*
 * Sorts two rows through SortHelper's text sort expression and checks the descending order, so the
 * expression parser is exercised on the desks' runtime.
 */
using Drararel.Framework.Core.Helpers.Sort;
using Xunit;

namespace VisualContab.Desk.Tests
{
    /// <summary>Framework rules the desks rely on, checked on .NET Framework 4.8 under Mono.</summary>
    public class FrameworkOnMonoTests
    {
        private class Linha
        {
            public int Id { get; set; }
            public string Evento { get; set; }
        }

        [Fact]
        public void SortHelper_SortsDescending_OnNetFramework()
        {
            var linhas = new[] { new Linha { Id = 1, Evento = "R-1000" }, new Linha { Id = 2, Evento = "R-2010" } }.AsQueryable();

            // The expression names the property in lower case ("evento" for Evento), so the test
            // passes only if the helper matches the name without regard to case.
            var ordenadas = new SortHelper<Linha>().ApplySort(linhas, "evento desc").ToList();

            // "R-2010" passes "R-1000" at its third character, so a descending sort puts Id 2
            // ahead of Id 1.
            Assert.Equal(new[] { 2, 1 }, ordenadas.Select(l => l.Id));
        }
    }
}

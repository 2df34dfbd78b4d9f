/*
 * Unit tests, with no database or HTTP, of framework helpers: the Criptografa string extension,
 * Paginate, SortHelper, the expression combinators with In, and the CPF and CNPJ validation
 * attributes. The list tests run on the in-memory IQueryable from Itens, whose names sort opposite
 * to their ids, so a sort by name shows up as reversed ids.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using Drararel.Framework.Core.Extender;
using Drararel.Framework.Core.Extensions;
using Drararel.Framework.Core.Helpers.Paginate;
using Drararel.Framework.Core.Helpers.Sort;
using Xunit;

namespace VisualContab.Tests
{
    /// <summary>Rules of the framework that login, listing and filtering rest on.</summary>
    public class FrameworkTests
    {
        private record Item(int Id, string Nome);

        /// <summary>
        /// Ids run from 1 to quantidade and names count down: Itens(5) gives id 1 named N04 through
        /// id 5 named N00.
        /// </summary>
        private static IQueryable<Item> Itens(int quantidade) =>
            Enumerable.Range(1, quantidade).Select(i => new Item(i, "N" + (quantidade - i).ToString("00"))).AsQueryable();

        [Fact]
        public void Criptografa_IsItsOwnInverse_AndChangesEveryCharacter()
        {
            var senha = "Senha@123";
            var cifrada = senha.Criptografa();

            Assert.Equal(senha.Length, cifrada.Length);
            // Compared position by position, every character must differ.
            Assert.All(senha.Zip(cifrada, (a, b) => a != b), Assert.True);
            // Applying it twice gives back the original text.
            Assert.Equal(senha, cifrada.Criptografa());
        }

        [Fact]
        public void Paginate_IsOneBased_AndCountsThePages()
        {
            var primeira = Itens(25).Paginate(1, 10);
            // 25 items at 10 a page: page 3 holds the last 5, ids 21 to 25, and there are 3 pages.
            var ultima = Itens(25).Paginate(3, 10);

            Assert.Equal(Enumerable.Range(1, 10), primeira.Items.Select(i => i.Id));
            Assert.Equal(new[] { 21, 22, 23, 24, 25 }, ultima.Items.Select(i => i.Id));
            Assert.Equal(25, ultima.TotalItems);
            Assert.Equal(3, ultima.TotalPages);
        }

        [Fact]
        public void Paginate_CapsThePageSizeAt500()
        {
            // A request for 1000 rows a page is lowered to 500, even with only 3 items.
            Assert.Equal(500, Itens(3).Paginate(1, 1000).PageSize);
        }

        [Fact]
        public void SortHelper_OrdersByNamedProperties_IgnoringUnknownOnes()
        {
            var helper = new SortHelper<Item>();

            Assert.Equal(new[] { 5, 4, 3, 2, 1 }, helper.ApplySort(Itens(5), "id desc").Select(i => i.Id));
            // Ascending by nome gives N00 to N04, which are ids 5 to 1; the unknown property is
            // skipped instead of failing.
            Assert.Equal(new[] { 5, 4, 3, 2, 1 }, helper.ApplySort(Itens(5), "nome, inexistente").Select(i => i.Id));
            // With only an unknown property the order stays as given.
            Assert.Equal(new[] { 1, 2, 3 }, helper.ApplySort(Itens(3), "inexistente desc").Select(i => i.Id));
        }

        [Fact]
        public void ExpressionCombinators_JoinFiltersOverOneParameter()
        {
            Expression<Func<Item, bool>> par = i => i.Id % 2 == 0;
            Expression<Func<Item, bool>> maiorQue6 = x => x.Id > 6;

            // AndAlso keeps rows passing both: even and above 6 in 1 to 10 gives 8 and 10.
            var e = ExpressionExtension<Item>.AndAlso(par, maiorQue6);
            // With OR either test suffices: the evens plus 7 and 9.
            var ou = ExpressionExtension<Item>.AppendExpression(par, maiorQue6, "OR");
            // With null as the first filter, the second is used alone.
            var inicial = ExpressionExtension<Item>.AppendExpression(null, maiorQue6);

            Assert.Equal(new[] { 8, 10 }, Itens(10).Where(e).Select(i => i.Id));
            Assert.Equal(new[] { 2, 4, 6, 7, 8, 9, 10 }, Itens(10).Where(ou).Select(i => i.Id));
            Assert.Equal(new[] { 7, 8, 9, 10 }, Itens(10).Where(inicial).Select(i => i.Id));
            Assert.True(3.In(1, 2, 3));
            // In with no values is false.
            Assert.False(3.In());
        }

        [Fact]
        public void DocumentAttributes_CheckTheDigits_AndLeaveEmptyFieldsAlone()
        {
            var cpf = new CustomValidationCPFAttribute();
            var cnpj = new CustomValidationCNPJAttribute();
            var ambos = new CustomValidationCNPJCPFAttribute();

            // Masked input is accepted, and changing the last check digit makes it fail.
            Assert.True(cpf.IsValid("529.982.247-25"));
            Assert.False(cpf.IsValid("529.982.247-24"));
            Assert.True(cnpj.IsValid("11.222.333/0001-81"));
            Assert.False(cnpj.IsValid("11.111.111/1111-11"));
            Assert.True(ambos.IsValid("529.982.247-25"));
            Assert.True(ambos.IsValid("11.222.333/0001-81"));
            // The combined attribute takes both masked kinds and bare digits.
            Assert.True(ambos.IsValid("11222333000181")); // 14 digits without a mask are a CNPJ
            // An empty value is valid for the combined attribute.
            Assert.True(ambos.IsValid(""));
        }
    }
}

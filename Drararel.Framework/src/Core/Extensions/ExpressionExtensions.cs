using System;
using System.Linq.Expressions;

namespace Drararel.Framework.Core.Extensions
{
    /// <summary>Extension form of <see cref="ExpressionExtension{T}.AppendExpression"/>.</summary>
    public static class ExpressionExtensions
    {
        /// <summary>Joins right to left with "AND" or "OR"; a null left counts as true.</summary>
        public static Expression<Func<T, bool>> AppendExpression<T>(this Expression<Func<T, bool>> left, Expression<Func<T, bool>> right, string searchOperator = "AND")
        {
            return ExpressionExtension<T>.AppendExpression(left, right, searchOperator);
        }
    }
}

/*
 * Combines two predicate expressions over the same type into one lambda that a LINQ provider can
 * still translate. The right predicate's parameters are rewritten to the left one's, then both
 * bodies are joined with AndAlso or OrElse under the left parameter list. In is a separate
 * membership test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Drararel.Framework.Core.Extensions
{
    public class ExpressionExtension<T>
    {
        public class ExpressionParameterReplacer : ExpressionVisitor
        {
            /// <summary>
            /// Maps each parameter of the source lambda to the parameter that takes its place.
            /// </summary>
            private IDictionary<ParameterExpression, ParameterExpression> ParameterReplacements { get; set; }

            public ExpressionParameterReplacer(IList<ParameterExpression> fromParameters, IList<ParameterExpression> toParameters)
            {
                ParameterReplacements = new Dictionary<ParameterExpression, ParameterExpression>();
                // Pairs the parameters by position and stops at the end of the shorter list.
                for (int i = 0; i != fromParameters.Count && i != toParameters.Count; i++)
                {
                    ParameterReplacements.Add(fromParameters[i], toParameters[i]);
                }
            }

            protected override Expression VisitParameter(ParameterExpression node)
            {
                ParameterExpression replacement;
                // Parameters missing from the map, such as those of a nested lambda, are left
                // unchanged.
                if (ParameterReplacements.TryGetValue(node, out replacement))
                {
                    node = replacement;
                }
                return base.VisitParameter(node);
            }
        }

        public static Expression<Func<T, bool>> AndAlso(Expression<Func<T, bool>> left, Expression<Func<T, bool>> right)
        {
            // Reusing left.Parameters is required: if the combined body kept right's own parameter
            // object, that parameter would be unbound and compiling or translating the lambda
            // would fail.
            return Expression.Lambda<Func<T, bool>>(
                Expression.AndAlso(left.Body, new ExpressionParameterReplacer(right.Parameters, left.Parameters).Visit(right.Body)),
                left.Parameters
                );
        }
        public static Expression<Func<T, bool>> OrElse(Expression<Func<T, bool>> left, Expression<Func<T, bool>> right)
        {
            return Expression.Lambda<Func<T, bool>>(
                Expression.OrElse(left.Body, new ExpressionParameterReplacer(right.Parameters, left.Parameters).Visit(right.Body)),
                left.Parameters
                );
        }

        public static Expression<Func<T, bool>> AppendExpression(Expression<Func<T, bool>> left, Expression<Func<T, bool>> right, string searchOperator = "AND")
        {
            // With no left predicate, the right one is returned unchanged, so a filter can be
            // built by appending onto null.
            if (left == null)
                return right;

            // The match is exact and case-sensitive, so any other value, including "and", combines
            // with OrElse.
            return searchOperator.Equals("AND") ? AndAlso(left, right) : OrElse(left, right);

        }
    }
    public static class OperatorExtensions
    {
        public static bool In<T>(this T item, params T[] items)
        {
            // A null or empty candidate list gives false; otherwise membership uses the default
            // equality comparer, so 3.In(1, 2, 3) is true.
            if (items == null || items.Count() == 0)
                return false;

            return items.Contains(item);
           
        }
       

    }
}

/*
 * Gets reflection metadata out of lambda expression trees: the property a member-access lambda
 * reads, or the method a call lambda invokes. The parameterless overload passes its argument on to
 * the general overload with T set to Func<T>. When an expression has the wrong shape, a warning is
 * traced before the ArgumentException is thrown.
 */
using System;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Reflection;
using SyriLin;
 
namespace Elnovex.Uhf.UhfManager.Utility
{
    public static class ReflectionHelper
    {
        public static PropertyInfo PropertyOf<T>(Expression<T> expression)
        {
            // Only the top-level body is checked. A conversion around the member access, such as
            // boxing a value-type property to object, is a UnaryExpression and is rejected here.
            var memberExpression = expression.Body as MemberExpression;
 
            if (memberExpression == null)
            {
                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "ReflectionHelper", "PropertyOf<T>", "", "throw - ArgumentException(Expression ... is not a valid member expression.)");
                throw new ArgumentException("Expression \"" + expression + "\" is not a valid member expression.");
            }
 
            // A field access is also a MemberExpression, so it passes the check above and is
            // rejected here.
            var propertyInfo = memberExpression.Member as PropertyInfo;
 
            if (propertyInfo == null)
            {
                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "ReflectionHelper", "PropertyOf<T>", "", "throw - ArgumentException(Expression ... does not reference a property.)");
                throw new ArgumentException("Expression \"" + expression + "\" does not reference a property.");
            }
 
            return propertyInfo;
        }
 
        /// <summary>
        /// The same for a parameterless lambda such as () =&gt; model.Name, whose type cannot be inferred
        /// for the overload above.
        /// </summary>
        public static PropertyInfo PropertyOf<T>(Expression<Func<T>> expression)
        {
            // Naming Func<T> explicitly selects the general overload, so this does not recurse
            // into itself.
            return PropertyOf<Func<T>>(expression);
        }

        public static MethodInfo MethodOf<T>(Expression<T> expression)
        {
            // For () => x.ToString() this returns the MethodInfo for ToString without evaluating
            // the call.
            var methodCallExpression = expression.Body as MethodCallExpression;
 
            if (methodCallExpression == null)
            {
                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "ReflectionHelper", "MethodOf<T>", "", "throw - ArgumentException(Expression ... is not a valid method call expression.)");
                throw new ArgumentException("Expression \"" + expression + "\" is not a valid method call expression.");
            }
 
            return methodCallExpression.Method;
        }
    }
}

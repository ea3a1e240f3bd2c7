using System.Reflection;

namespace Elnovex.Uhf.Driver
{
    /// <summary>
    /// Names for the trace lines: the class of an object and the name of a method.
    /// </summary>
    internal static class ReflectionExtensions
    {
        public static string Classname(this object obj)
        {
            return obj.GetType().Name;
        }

        public static string GetMethodName(this MethodBase method)
        {
            return method.Name;
        }
    }
}

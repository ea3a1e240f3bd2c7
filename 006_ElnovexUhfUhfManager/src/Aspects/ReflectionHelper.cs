/*
 * Reflection helpers for interception code. They map an accessor MethodBase back to its
 * PropertyInfo, find an object's implementation of a named interface method, and read a delegate
 * stored in an instance field. Each one follows the Try pattern: it clears the out value first and
 * returns false on any miss.
 */
using System;
using System.Linq;
using System.Reflection;

namespace Elnovex.Uhf.UhfManager.Aspects
{
    public static class ReflectionHelper
    {
        public static bool TryGetPropertyInfo(MethodBase methodBase, out PropertyInfo propertyInfo)
        {
            propertyInfo = null;

            var methodInfo = methodBase as MethodInfo;
            if (methodInfo == null)
            {
                return false;
            }

            // A method with parameters counts as a setter and a non-void method counts as a
            // getter. A method that is both, such as int M(int), or neither, such as void M(), is
            // rejected below.
            bool isSetter = methodInfo.GetParameters().Length > 0;
            bool isGetter = methodInfo.ReturnType != typeof(void);

            if (isSetter == isGetter)
            {
                return false;
            }

            if (isSetter)
            {
                // GetProperties and GetSetMethod without binding flags see only public properties
                // and public accessors, so a private setter never matches.
                propertyInfo = methodBase.DeclaringType.GetProperties().Where(prop => prop.GetSetMethod() == methodInfo).FirstOrDefault();
            }
            else
            {
                propertyInfo = methodBase.DeclaringType.GetProperties().Where(prop => prop.GetGetMethod() == methodBase).FirstOrDefault();
            }

            return propertyInfo != null;
        }

        public static bool TryGetInterfaceMethodInfo<I>(object obj, string methodName, out MethodInfo methodInfo)
        {
            methodInfo = null;

            var map = obj.GetType().GetInterfaceMap(typeof(I));

            // If len == 0, interface not supported
            if (map.TargetMethods.Length == 0)
            {
                return false;
            }

            // Takes the first target method with that exact name, so overloads are not told apart.
            methodInfo = map.TargetMethods.Where(mi => mi.Name == methodName).FirstOrDefault();
            if (methodInfo == null)
            {
                return false;
            }

            return true;
        }

        public static bool TryGetDelegate(Type type, object obj, string delegateName, out MulticastDelegate @delegate)
        {
            @delegate = null;

            // Only instance fields are searched, public or not; static fields and private fields
            // of base types are not found.
            FieldInfo fieldInfo = type.GetField(delegateName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (fieldInfo == null)
            {
                return false;
            }

            // A field that currently holds null yields false.
            @delegate = fieldInfo.GetValue(obj) as MulticastDelegate;
            if (@delegate == null)
            {
                return false;
            }

            return true;
        }
    }
}

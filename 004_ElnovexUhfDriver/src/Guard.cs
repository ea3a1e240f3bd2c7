/*
 * Argument checks that each throw the framework exception matching the failed rule, with a message
 * taken from the resources. The range checks include both bounds, and failures report the argument
 * name and, where there is one, the value that failed.
 */
using System;
using Elnovex.Uhf.Driver.Properties;

namespace Elnovex.Uhf.Driver
{
    /// <summary>
    /// Argument checks used before a request is built; each throws the matching Argument*Exception.
    /// </summary>
    internal static class Guard
    {
        public static void ArgumentIsInRange<T>(T value, T minValue, T maxValue, string argumentName) where T : IComparable
        {
            // Both bounds are inclusive: with min 1 and max 4, the value 4 passes and 5 throws.
            // The value must not be null, because CompareTo is called on it.
            if (value.CompareTo(minValue) < 0 || value.CompareTo(maxValue) > 0)
            {
                throw new ArgumentOutOfRangeException(argumentName, value, Resources.ArgumentOutOfRange);
            }
        }

        public static void ArgumentNotNull(object value, string argumentName)
        {
            if (value == null)
            {
                throw new ArgumentNullException(argumentName);
            }
        }

        public static void ArgumentNotNullOrEmpty(string value, string argumentName)
        {
            // The null check comes first so that Length is never read on null. Null gives
            // ArgumentNullException, "" gives ArgumentException, and whitespace passes.
            ArgumentNotNull(value, argumentName);
            if (value.Length == 0)
            {
                throw new ArgumentException(Resources.ArgumentMustNotBeEmpty, argumentName);
            }
        }

        public static void ArrayArgumentLengthIsInRange(Array value, int minLength, int maxLength, string argumentName)
        {
            // The bounds are inclusive, and the exception carries the length rather than the
            // array.
            if (value.Length < minLength || value.Length > maxLength)
            {
                throw new ArgumentOutOfRangeException(argumentName, value.Length, Resources.ArrayArgumentLengthOutOfRange);
            }
        }

        public static void EnumArgumentIsDefined(Enum value, string argumentName)
        {
            // Enum.IsDefined rejects numbers cast into the enum that match no declared member,
            // including flag combinations that are not a member themselves.
            if (!Enum.IsDefined(value.GetType(), value))
            {
                throw new ArgumentOutOfRangeException(argumentName, value, Resources.EnumArgumentIsNotDefined);
            }
        }

        public static void InstanceIsAssignable(Type type, object instance, string argumentName)
        {
            // IsInstanceOfType is false for a null instance, so null fails here with
            // ArgumentException.
            if (!type.IsInstanceOfType(instance))
            {
                throw new ArgumentException(Resources.TypesAreNotAssignable, argumentName);
            }
        }
    }
}

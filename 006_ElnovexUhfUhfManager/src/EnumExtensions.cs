/*
 * Extension that parses an object into enum type T, first by exact member name and then by numeric
 * value, returning false instead of a member for null or unparsable input.
 */
using System;
using SyriLin;

namespace Elnovex.Uhf.UhfManager
{   
    public static class EnumExtensions
    {
        public static bool TryParse<T>(this T theEnum, object value, out T result)
        {
            // On every false return, result keeps the receiver's own value.
            result = theEnum;
            //check if null
            if (value == null)
                return false;

            //check by name
            foreach (var name in Enum.GetNames(typeof(T)))
            {
                // Matches only a string of exact case; anything else falls through to the numeric
                // check.
                if (name.Equals(value))
                {
                    result = (T)Enum.Parse(typeof(T), value.ToString());
                    return true;
                }
            }

            //check by value
            try
            {
                if (Enum.IsDefined(typeof(T), Convert.ChangeType(value, Enum.GetUnderlyingType(typeof(T)))))
                {
                    result = (T)Enum.Parse(typeof(T), value.ToString());
                    return true;
                }
            }
            catch (FormatException)
            {
                return false;
            }

            return false;
        }
    }
}

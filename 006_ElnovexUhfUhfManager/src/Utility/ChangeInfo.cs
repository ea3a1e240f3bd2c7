/*
 * Holds a name, a value and that value's Type together; the constructor sets all three, and
 * private setters keep code outside the class from changing them.
 */
using System;

namespace Elnovex.Uhf.UhfManager.Utility
{
    public class ChangeInfo
    {
        public ChangeInfo(string name, object value, Type type)
        {
            this.Name = name;
            this.Value = value;
            this.Type = type;
        }

        public string Name
        {
            get;
            private set;
        }

        public object Value
        {
            get;
            private set;
        }

        public Type Type
        {
            get;
            private set;
        }
    }
}

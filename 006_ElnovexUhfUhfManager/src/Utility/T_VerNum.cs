using System;

namespace Elnovex.Uhf.UhfManager.Utility
{
    class T_VerNum
    {
        private bool _isValid;

        public int[] Ver_Numbers_ar
        {
            get { return _ver_Numbers_ar; }
            private set { _ver_Numbers_ar = value; }
        }

        /// Is set to true if conversion of string to int has suceeded
        public bool IsValid
        {
            get { return _isValid; }
            private set { _isValid = value; }
        }

        public int[] _ver_Numbers_ar = new int[4];

        /// Takes version string and converts it into an
        /// array of up to four ints
        public T_VerNum(string ver_str)
        {
            // Null or empty input leaves IsValid false and all four numbers zero.
            if (ver_str == null || ver_str.Length == 0)
            {
                return;
            }

            var ver_array = ver_str.Split(new char[] { '.' });
            if (ver_array == null)
            {
                return;
            }

            var num = 0;
            IsValid = false;
            // Only the first four parts are read; extra parts are ignored, and missing or
            // non-numeric parts stay 0. IsValid becomes true if any part parses, e.g. "1.x.3"
            // gives {1,0,3,0}.
            for (int i = 0; i < 4; i++)
            {
                if (ver_array.Length > i)
                {
                    if (int.TryParse(ver_array[i], out num))
                    {
                        Ver_Numbers_ar[i] = num;
                        IsValid = true;
                    }
                }
            }
        }
    }
}

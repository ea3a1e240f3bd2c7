/*
 * Carries one name string to event handlers; the constructor sets it and handlers can only read
 * it.
 */
using System;
using System.Resources;

namespace Elnovex.BIS
{
    /// <summary>
    /// Lang
    /// </summary>
    public class LangEventArgs : EventArgs
    {
        #region Accessors
        public string Name { get; private set; }
        #endregion

        #region Constructors

        /// <summary>
        /// LangEventArgs
        /// </summary>
        public LangEventArgs(string name)
        {
            // Stored as passed, with no null or empty check.
            Name = name;
        }

        #endregion
    }
}

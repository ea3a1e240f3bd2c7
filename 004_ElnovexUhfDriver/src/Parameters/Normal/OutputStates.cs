using System;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    /// <summary>
    /// The IO link Output States
    /// </summary>
    public class OutputStates
    {
        /// <summary>
        /// The state of the output 0 in true/false
        /// </summary>
        public Boolean Output1State { get; set; }

        /// <summary>
        /// The state of the output 1 in true/false
        /// </summary>
        public Boolean Output2State { get; set; }

        /// <summary>
        /// The state of the output 2 in true/false
        /// </summary>
        public Boolean Output3State { get; set; }

        /// <summary>
        /// The state of the output 3 in true/false
        /// </summary>
        public Boolean Output4State { get; set; }
    }
}

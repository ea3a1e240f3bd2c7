using System;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
    /// <summary>
    /// EN302208-1 V1.4.1: The R-Tag shall at least support a test-modulation-mode fixed carrier
    /// and a test-modulation-mode as specified in clause 6.4.3.4.The method for
    /// activation of this mode in arbitrary time slots shall be the same as for all EPCGlobalTM
    /// tags, see clause 6.4.3.6 
    /// </summary>
    internal class EN302208TestmodulationOnOff : ReaderModuleRequest
    {
        /// <inheritdoc/>
        public override string Name
        {
            get
            {
                return "EN302208TestmodulationOnOff";
            }
        }

        /// <summary>
        /// Creates a new command instance
        /// </summary>
        public EN302208TestmodulationOnOff()
        { }

        /// <summary>
        /// Creates a new command instance
        /// </summary>
        /// <param name="onOffFlag">
        /// Controll flag for the antenna [void clock inserting, void ASK modulation, carrier on]
        /// Example: Turn modulation on: param onOffFlag = 111b -> 7
        /// </param>
        public EN302208TestmodulationOnOff(byte onOffFlag)
        {
            // Bit 0 turns the carrier on, bit 1 disables ASK modulation, and bit 2 disables clock
            // inserting, so 7 sets all three.
            this.OnOffFlag = onOffFlag;
        }

        /// <inheritdoc/>
        public override Int32 CommandId
        {
            get
            {
                // This is the module command number that selects the EN302208 test-modulation
                // request.
                return 541;
            }
        }

        /// <summary>
        /// Controll flag for the antenna [void clock inserting, void ASK modulation, carrier on]
        /// Example: Turn modulation on: param onOffFlag = 111b -> 7
        /// </summary>
        [IntSerialization(SerializedBytesCount = 1)]
        public Byte OnOffFlag { get; set; }
    }
}

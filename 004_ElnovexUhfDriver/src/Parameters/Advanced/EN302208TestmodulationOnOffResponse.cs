using System;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
    /// <summary>
    /// Response for <see cref="EN302208TestmodulationOnOff"/>
    /// </summary>
    internal class EN302208TestmodulationOnOffResponse : ReaderModuleResponse
    {
        /// <inheritdoc/>
        public override Int32 CommandId
        {
            get
            {
                // This is the response id the reader returns for command 541, and it must stay
                // paired with that request.
                return 33309;
            }
        }

        /// <summary>
        /// result of the command
        /// </summary>
        [EnumSerialization, IntSerialization(SerializedBytesCount = 1)]
        public ResultFlagEnum Result { get; set; }
    }
}

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    using System;
    using System.Text;
    using Elnovex.Uhf.Driver.Communication;
    using Elnovex.Uhf.Driver.Serialization;


    /// <summary>
    /// Set new network parameters. 
    /// </summary>
    /// <remarks>
    ///<para> <note type="tooldoc">Tool requirements ReqSetNetParam T_REQ_SetNetParam</note> </para>
    /// <para>Includes setting IP, NetMask, Gateway and the ChangedParameter boolean setting</para>
    /// </remarks>
    ///
    internal class T_REQ_SetNetParam : ElnovexRequest, IByteArraySerializable
    {
        #region members
        /// <summary>
        /// This is the caller's instance, so changes made to it before WriteBytes are sent as they
        /// are.
        /// </summary>
        private T_NetParams _currentParams;
        private bool _protocolDone = false;
        private int _phaseIndex = 1;
        #endregion members

        #region properties

        /// <summary>
        /// Gets or sets a value indicating whether the protocol is done after this request command.
        /// </summary>
        /// <value><c>true</c> if the protocol is done; otherwise, <c>false</c>.</value>
        public bool ProtocolDone
        {
            get { return _protocolDone; }
            private set { _protocolDone = value; }
        }
        ///<inheritdoc />
        internal int PhaseCount { get { return 2; } }
        ///<inheritdoc />
        internal int PhaseIndex
        {
            get { return _phaseIndex; }
            set
            {
                // The check uses the current index, not the new value. It stops advancing past
                // PhaseCount only after the index has already gone past it.
                if (_phaseIndex > PhaseCount)
                    throw new NotImplementedException("This command contains only " + PhaseCount + " phase!");
                _phaseIndex = value;
            }
        }
        ///<inheritdoc />
        public override string Name
        {
            get { return "T_REQ_SetNetParam"; }
        }
        ///<inheritdoc />
        public override string CommandId
        {
            get { return "j"; }
        }
        #endregion properties

        #region constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="T_REQ_SetNetParam"/> class.
        /// </summary>
        /// <param name="paramset">The whole collection of the net parameter set.In this case no range-check is done prior to setting.
        /// Therefore caution when building up the ParamSet.</param>
        public T_REQ_SetNetParam(T_NetParams paramset)
        {
            _currentParams = paramset;
            InitClass();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T_REQ_SetNetParam"/> class.
        /// </summary>
        /// <remarks>
        /// New Request must start at position 1
        /// </remarks>
        public void InitClass()
        {
            // Goes through the setter, which only throws when the index is already past
            // PhaseCount.
            PhaseIndex = 1;
            ProtocolDone = false;
        }
        #endregion constructors

        #region public methods

        /// <inheritdoc />
        /// <summary>
        /// Writes the add read bytes.Do not use!
        /// <see cref="WriteBytes"/>
        /// </summary>
        /// <param name="stream">The stream.</param>
        public void ReadBytes(System.IO.Stream stream)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        public void WriteBytes(System.IO.Stream stream)
        {
            switch (PhaseIndex)
            {
                case 1:
                    WriteBytes01(stream);
                    break;
                case 2:
                    WriteBytes02(stream);
                    break;
                default:
                    // After phase 2 the index stays at 2, so this branch is not reached by
                    // repeated calls.
                    throw new ElnovexProtocolException(false, 0x7);
            }
        }

        /// <summary>
        /// Writes the first phase of the bytes.
        /// </summary>
        /// <param name="stream">The stream.</param>
        private void WriteBytes01(System.IO.Stream stream)
        {
            byte[] buffer = Encoding.ASCII.GetBytes(CommandId);
            stream.Write(buffer, 0, buffer.Length);

            // Sends the whole parameter array as it is, normally 25 bytes, with no range or length
            // check.
            stream.Write(_currentParams.ParamBytes_ba, 0, _currentParams.ParamBytes_ba.Length);
            PhaseIndex++;
        }

        /// <summary>
        /// Writes the second phase of the bytes.
        /// </summary>
        /// <param name="stream">The stream.</param>
        private void WriteBytes02(System.IO.Stream stream)
        {
            // The second phase is only the 0x02 byte, and it completes the exchange.
            var writeBytes = new byte[] { 0x02 };
            stream.Write(writeBytes, 0, writeBytes.Length);
            ProtocolDone = true;
        }
        #endregion public methods

        #region overrides
        /// <inheritdoc />
        public override string ToString()
        {
            return "PhaseIndex:" + PhaseIndex + "//" + PhaseCount + "|" + _currentParams;
        }
        #endregion overrides
    }
}

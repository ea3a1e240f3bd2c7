namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
    using Serialization;

    /// <summary>
    ///     Sets the Sel, Session and Target flags.
    /// </summary>
    internal class SetSelSessionAndTarget : ReaderModuleRequest
    {
        public override string Name
        {
            get
            {
                return "SetSelSessionAndTarget";
            }
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="SetSelSessionAndTarget"/> class.
        /// </summary>
        public SetSelSessionAndTarget()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="SetSelSessionAndTarget"/> class.
        /// </summary>
        /// <param name="querySel">
        ///     The Sel flag
        /// </param>
        /// <param name="querySession">
        ///     The session.
        /// </param>
        /// <param name="queryTarget">
        ///     The target.
        /// </param>
        public SetSelSessionAndTarget(int querySel, int querySession, int queryTarget)
        {
            this.QuerySel = querySel;
            this.QuerySession = querySession;
            this.QueryTarget = queryTarget;
        }

        /// <summary>
        /// Request id 129. The reply id is 129 + 0x8000 = 32897.
        /// </summary>
        public override int CommandId
        {
            get
            {
                return 129;
            }
        }

        /// <summary>
        /// The three flags go out as one byte each, in the order Sel, Session, Target, set by
        /// Order.
        /// </summary>
        [IntSerialization(SerializedBytesCount = 1, Order = 1)]
        public int QuerySel { get; set; }

        /// <summary>
        /// The session is sent second.
        /// </summary>
        [IntSerialization(SerializedBytesCount = 1, Order = 2)]
        public int QuerySession { get; set; }

        /// <summary>
        /// The target is sent last.
        /// </summary>
        [IntSerialization(SerializedBytesCount = 1, Order = 3)]
        public int QueryTarget { get; set; }
    }
}

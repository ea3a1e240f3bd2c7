using System.Xml.Serialization;
using Elnovex.Uhf.Driver.Communication;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
    /// <summary>
    /// Abstract class that implement a ReaderModuleRequest. 
    /// </summary>
    internal abstract class ReaderModuleRequest: IRequest, IReaderModuleMessage
    {
        #region Properties
        /// <summary>
        /// Gets the name of the message.
        /// </summary>
        /// <value>The name of the message.</value>
        public abstract string Name { get; }
        /// <summary>
        /// Gets the com id of the message.
        /// </summary>
        /// <value>The com id of the messages.</value>
        [IntSerialization(Order=-1,SerializedBytesCount=2)]
        public abstract int CommandId { get; }
        #endregion
        #region Methods
        #region GetEncoder

        /// <summary>
        /// gets the encoder associated with this class.
        /// </summary>
        /// <returns>IEncoder instance</returns>
        public IEncoder GetEncoder()
        {
          // A new encoder is returned on every call, so none is shared between requests.
          return new ReaderModule();
        }

        #endregion

        #region GetOutputChannelStack

        /// <summary>
        /// Gets the communication output channel stack.
        /// </summary>
        /// <returns> IOutputChannel instance.</returns>
        public IOutputChannel GetOutputChannelStack()
        {
          // The frame encoder is created once and reused, but it is relinked to the same
          // reliability provider on every call.
          if (frameEncoder == null)
          {
            frameEncoder = new FrameEncoder();
          }
          frameEncoder.NextChannel = _reliabilityProvider;
          return frameEncoder;
        }

        #endregion

        #region GetInputChannelStack

        /// <summary>
        ///  Gets the communication input channel stack.
        /// </summary>
        /// <returns></returns>
        public IInputChannel GetInputChannelStack()
        {
          // The input stack is rebuilt each call, and it shares _reliabilityProvider with the
          // output stack, so sending and receiving go through one provider instance.
          FrameAssembler fa = new FrameAssembler();
          FrameEncoder fe = new FrameEncoder();
          fa.PreviousChannel = _reliabilityProvider;
          _reliabilityProvider.PreviousChannel = fe;
          return fa;
        }

        #endregion
        #endregion
        /// <summary>
        /// There is one provider per request instance, and both channel stacks depend on it.
        /// </summary>
        private ReliabilityProvider _reliabilityProvider = new ReliabilityProvider();
        private FrameEncoder frameEncoder;
    }
}

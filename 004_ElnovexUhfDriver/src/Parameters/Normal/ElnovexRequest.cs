/*
 * Base for request types: subclasses supply Name and CommandId. The base hands out a new encoder
 * on each call and one cached terminator handler as the output channel. It also builds a new
 * three-stage input chain on each call and returns its outermost stage.
 */
using System;
using Elnovex.Uhf.Driver.Communication;


namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    /// <summary>
    /// Base class for a BIS L request/response.
    /// </summary>
    internal abstract class ElnovexRequest : IRequest
    {
        #region Private fields

        private MessageTerminatorHandler TerminatorHandler;

        #endregion

        #region IRequest members

        public abstract String Name { get; }

        public abstract String CommandId { get; }

        public virtual IEncoder GetEncoder()
        {
            return new ElnovexEncoder();
        }

        public virtual IOutputChannel GetOutputChannelStack()
        {
            // The handler is created on the first call and reused after that, so every later call
            // on this request returns the same instance.
            if (TerminatorHandler == null)
            {
                TerminatorHandler = new MessageTerminatorHandler();
            }
            return TerminatorHandler;
        }

        public virtual IInputChannel GetInputChannelStack()
        {
			        var nakFrameMonitor = new ElnovexNakFrameMonitor();
			        var messageTerminatorAwareBuffer = new MessageTerminatorAwareResponseBuffer();
		          var terminatorHandlerInputChannel = new MessageTerminatorHandler();
                
            // The stages are linked through PreviousChannel, with the NAK monitor first and the
            // terminator handler last. The input side gets its own handler instance, separate from
            // the cached output handler.
            nakFrameMonitor.PreviousChannel = messageTerminatorAwareBuffer;
            messageTerminatorAwareBuffer.PreviousChannel = terminatorHandlerInputChannel;

            return nakFrameMonitor;
        }

        #endregion
    }
}

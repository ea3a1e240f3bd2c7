/*
 * Declares a request that supplies its encoder and its output and input channel stacks.
 */
using Elnovex.Uhf.Driver.Communication;

namespace Elnovex.Uhf.Driver.Parameters
{
    internal interface IRequest
    {
        IEncoder GetEncoder();
        IOutputChannel GetOutputChannelStack();
        IInputChannel GetInputChannelStack();   
    }
}

/*
 * Event arguments carrying a send's response object or the error that ended it.
 */
namespace Elnovex.Uhf.Driver.Communication
{
  using System;
  using System.ComponentModel;

  internal class SendCompletedEventArgs : AsyncCompletedEventArgs
  {
    private object response;

    public SendCompletedEventArgs(Exception error, object response)
      : base(error, false, null)
    {
      this.response = response;
    }

    public object Response
    {
      get
      {
        // Throws, with Error wrapped, when the send failed.
        this.RaiseExceptionIfNecessary();
        return this.response;
      }
    }
  }
}

using Elnovex.BIS.Enumerations;

namespace Elnovex.BIS.Interfaces
{
    /// <summary>
    /// The channel a device object talks through (RS232, TCP_IP): ElnovexBIS sends and receives
    /// its telegrams through CommObject, DriverFunctions opens, closes and lists it.
    /// </summary>
    internal interface ICommunication
    {
        ErrorList LastError { get; }
        PortType Port { get; }
        int ObjectID { get; }
        int Available { get; }
        int ReceiveTimeout { get; set; }

        PortStatus Open();
        PortStatus Close();
        void FlushBuffers();
        Error ReceiveData(uint BytesToRead, out int BytesReceived, out string DataBuffer);
        Error TransmitData(string Databuffer, uint BytesToWrite, out int BytesWritten);
    }
}

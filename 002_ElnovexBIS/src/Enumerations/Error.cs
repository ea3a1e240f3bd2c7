using System.Collections;

namespace Elnovex.BIS.Enumerations
{
    /// <summary>
    /// One error: its number (0 = no error, 1-18 reader errors, 48-94 driver errors) and a text
    /// put in front of its message.
    /// </summary>
    public class Error
    {
        string _Prefix;

        public int ErrorNumber { get; private set; }

        /// <summary>The prefix followed by the message of the number, in the driver's culture.</summary>
        public string ErrorString
        {
            get { return _Prefix + CommonFunctions.GetErrorByStr(ErrorNumber); }
        }

        public Error() : this(0) { }

        public Error(int ErrorNumber) : this(ErrorNumber, ElnovexProtocol.Elnovex_007, "") { }

        public Error(int ErrorNumber, ElnovexProtocol Protocol, string Prefix = "")
        {
            this.ErrorNumber = ErrorNumber;
            _Prefix = Prefix;
        }

        /// <summary>An error of one head; its text starts with the head's name.</summary>
        public Error(int ErrorNumber, Heads Head) : this(ErrorNumber, ElnovexProtocol.Elnovex_007V, Head.ToString() + ": ") { }

        public Error(Heads Head, int DeviceNumber, int ErrorNumber) : this(ErrorNumber, Head) { }
    }

    /// <summary>
    /// The errors of the last command (Clear, Add, Count, At) and the numbers the driver uses.
    /// </summary>
    public class ErrorList : ArrayList
    {
        public const int ERROR_0 = 0, Ok = 0, No_Errors = 0;
        public const int READ_DATA_FAILED = 2, ReadingError = 2, ERROR_4 = 4, Writing = 4,
            NotAvailableForCurrentProtocol = 7, CHECKSUM_FAULT = 8;
        public const int ERR48_INAPPROPRIATE_ANSWER = 48, ERROR_60 = 60, No_Ident_Name = 61,
            READ_TAG_ID_FAILED = 62, NAK_FRAME = 62;
        public const int SYSTEM_FAULT = 66, ProcessingCommand = 66, Elnovex_007_ReceiveError_LFCR = 66, PROGRAMMING_ERROR = 70,
            Exception = 75, WriteError = 76;
        public const int MESSAGE_ERROR = 77, DataError = 77, Elnovex_007_ReceiveError_WrongCount = 77,
            ERR78_TIMEOUT = 78, Elnovex_007_ErrorSending = 78, Elnovex_007_NotSupported = 79, ERR80_NOT_AVAIL = 80;
        public const int ERROR_83 = 83, ERR86_WRONG_KEY_LENGTH = 86, ERR88_NO_COMMAND_FOR_BIS_SYSTEM = 88,
            MissingCR = 89, GetIoLinkParam_WRONG_TERMINATION = 89, ERR90_LESS_DATA_AVAILABLE = 90,
            ERR91_COMMAND_NOT_AVAIL = 91, GetIoLinkParam_RX_WRONG_PWD = 91;

        public Error At(uint Index)
        {
            return (Error)this[(int)Index];
        }
    }

    /// <summary>Error numbers used by the data carrier write commands.</summary>
    public static class ErrorCode
    {
        public const int NO_ERROR = 0, COMMUNICATION_ERROR = 2, COMMUNICATION_TIMEOUT = 66, COMMUNICATION_PREPARE_ERROR = 68,
            BUFFER_LEN_ERROR = 70, TERMINATION = 77, COMMUNICATION_SEND_ERROR = 78, SEND_CHAR_ERROR = 78;
    }

    /// <summary>Error numbers of the port classes.</summary>
    public static class DriverErrors
    {
        public const int OK = 0, PORT_CLOSED = 52;
    }
}

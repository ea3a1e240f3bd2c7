using System.Linq;

namespace Elnovex.Uhf.Driver.Communication
{
    /// <summary>
    /// Encapsulates Elnovex's UHF reader error responses
    /// </summary>
    public static class ElnovexErrorType_BISV
    {
        //Common (FW_USB and IOL)
        /// <summary>
        /// No error
        /// </summary>
        public const char ElnovexErrorSuccess      = '0'; // no error, OK

        /// <summary>
        /// no tag in field
        /// </summary>
        public const char ElnovexErrorNoTag        = '1'; 

        /// <summary>
        /// Cannot read from tag
        /// </summary>
        public const char ElnovexErrorReadError    = '2'; 

        /// <summary>
        /// Tag removed during read operation
        /// </summary>
        public const char ElnovexErrorTagRemovedRead = '3'; 

        /// <summary>
        /// Cannot write to tag
        /// </summary>
        public const char ElnovexErrorWriteError   = '4'; 

        /// <summary>
        /// Tag removed during write operation
        /// </summary>
        public const char ElnovexErrorTagRemovedWrite = '5'; 

        /// <summary>
        /// UART error
        /// </summary>
        public const char ElnovexErrorUartError    = '6'; // UART error

        /// <summary>
        /// Command unknown
        /// </summary>
        public const char ElnovexErrorProtocolError = '7'; // protocol error, command unknown

        /// <summary>
        /// Incorrect CRC
        /// </summary>
        public const char ElnovexErrorCheckError   = '8';  // CRC error

        /// <summary>
        /// Cable break to antenna
        /// </summary>
        public const char ElnovexErrorCableBreak = '9';  //Cable break

        /// <summary>
        /// Multiple tags
        /// </summary>
        public const char ERROR2_MULTIPLE_TAGS = 'A';

        /// <summary>
        /// UART-Error, short term error on read- or write-command (BIS V only)
        /// </summary>
        public const char ERROR_HEAD_COMMUNICATION = 'd';

        /// <summary>
        /// multiple tags
        /// </summary>
        public const char ERROR_MULTIPLE_TAGS = 'e';

        /// <summary>
        /// Tag CRC error
        /// </summary>
        public const char ERROR_TAG_CRC = 'E';

        /// <summary>
        /// Undefined error
        /// </summary>
        public const char ERROR_UNDEFINED = 'D';

        /// <summary>
        /// Value out of range
        /// </summary>
        public const char ERROR_OUT_OF_RANGE = 'F';

        /// <summary>
        /// No antenna is set as active
        /// </summary>
        public const char ERROR_NO_ACTIVE_ANTENNA = 'N';

        /// <summary>
        /// Error, feature is not supported by the tag
        /// </summary>
        public const char ERROR_NOT_SUPPORTED_BY_TAG = 'a';

        /// <summary>
        /// Error, license key is damaged (only for EN302208 Radio Standard)
        /// </summary>
        public const char ERROR_LICENSE = 'b';

        /// <summary>
        /// Invalid Configuration
        /// </summary>
        public const char ERROR_INVALID_CONFIGURATION = 'c';

        /// <summary>
        /// Error, authentication needed
        /// </summary>
        public const char ERROR_AUTHENTICATION_REQUIRED = 'f';

        /// <summary>
        /// Error, password invalid
        /// </summary>
        public const char ERROR_INVALID_PASSWORD = 'g';

        /// <summary>
        /// Error, block protected
        /// </summary>
        public const char ERROR_MEMORY_LOCKED = 'h';

        /// <summary>
        /// Error with parameter
        /// </summary>
        public const char ERROR_PARAMETER = 'i';

        /// <summary>
        /// No error, user has called the “select tag” function and has got no response
        /// </summary>
        public const char ERROR_NO_SELECTION = 'j'; // No selection

        //FW_USB
        /// <summary>
        /// Port access, serial port currently not available
        /// </summary>
        public const char ERROR2_PORT_ERR = 'P';

        /// <summary>
        /// Command not supported by device
        /// </summary>
        public const char ERROR2_NOT_SUPPORTED_BY_DEVICE = 'S';

        /// <summary>
        /// Device is read-only
        /// </summary>
        public const char ERROR2_ACCESS_DENIED = 'X';

        /// <summary>
        /// Command can not be executed now, device is not ready
        /// </summary>
        public const char ERROR2_DEVICE_NOT_READY = 'Y';


    }
}

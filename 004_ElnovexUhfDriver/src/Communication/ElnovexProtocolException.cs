using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Elnovex.Uhf.Driver.Properties;

namespace Elnovex.Uhf.Driver.Communication
{
    /// <summary>
    /// Exceptions of this type indicate a protocol error.
    /// </summary>
    [Serializable()]
    public class ElnovexProtocolException : Exception
    {
        /// <summary>
        /// Chooses which error table Message uses; it is fixed at construction.
        /// </summary>
        private bool _isBIS_V;

        /// <summary>
        /// Property to access if BIS-V or not
        /// </summary>
        public bool IsBIS_V
        {
            get 
            { 
                return _isBIS_V; 
            }
        }

        /// <summary>
        /// Creates a new ElnovexProtocolException.
        /// </summary>
        public ElnovexProtocolException()
        {
        }

        /// <summary>
        /// Create a new exception. Set IsBIS_V to true if it's a BIS_V Protocol exception
        /// </summary>
        /// <param name="is_bis_v">Set the exception to BIS-V Exception</param>
        /// <param name="message">Error Message</param>
        public ElnovexProtocolException(bool is_bis_v, string message)
            : base(message)
        {
            _isBIS_V = is_bis_v;
        }

        /// <summary>
        /// Create a new exception. Set IsBIS_V to true if it's a BIS_V Protocol exception
        /// </summary>
        /// <param name="is_bis_v">Set the exception to BIS-V Exception</param>
        /// <param name="message">Error Message</param>
        /// <param name="innerException">Further Inner Exceptions</param>
        public ElnovexProtocolException(bool is_bis_v, string message, Exception innerException)
            : base(message, innerException)
        {
            _isBIS_V = is_bis_v;
        }

        /// <summary>
        /// Creates a new ElnovexProtocolException with the specified serialization information and context.
        /// </summary>
        /// <param name="is_bis_v">Set the exception to BIS-V Exception</param>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected ElnovexProtocolException(bool is_bis_v, SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reads back the error code that GetObjectData stores under the type's full name; both
            // sides must use the same key.
            ErrorCode = info.GetChar(this.GetType().FullName);
            _isBIS_V = is_bis_v;
        }

        /// <summary>
        /// Creates a new ElnovexProtocolException with the given error code.
        /// </summary>
        /// <param name="is_bis_v">Set the exception to BIS-V Exception</param>
        /// <param name="errorCode"></param>
        public ElnovexProtocolException(bool is_bis_v, byte errorCode)
        {
            // The reader's error byte is kept as a character so it matches the character cases in
            // the message tables.
            ErrorCode = (char)errorCode;
            _isBIS_V = is_bis_v;
        }

        /// <summary>
        /// Gets or sets the error code.
        /// </summary>
        public char ErrorCode { get; set; }

        /// <summary>
        /// Maps UHF error characters to localized resource strings; codes not listed give "Error
        /// code: 'x'".
        /// </summary>
        private string GetMessage_UHF()
        {
            // read error code (stored from last command), 
            // error translation from resource as readable string for user.
            switch (this.ErrorCode)
            {
                case '0': // command success execution
                    return Resources.ElnovexErrorSuccess;
                case '1': // no response from cards found within the field
                    return Resources.ElnovexErrorNoTag;
                case '2': // read data response from card recognized, but error in read process(e.g.out of field)
                    return Resources.ElnovexErrorReadError;
                case '3': // card removed during read process
                    return Resources.ElnovexErrorTagRemovedRead;
                case '4': // write data response from card recognized, but error in write process (e.g.out of field)
                    return Resources.ElnovexErrorWriteError;
                case '5': // card removed during write process
                    return Resources.ElnovexErrorTagRemovedWrite;
                case '6': // problems occurs by internal UART job running
                    return Resources.ElnovexErrorUartError;
                case '7': // unknown command
                    return Resources.ElnovexErrorProtocolError;
                case '8': // EPC Range checksum bad
                    return Resources.ElnovexErrorCheckError;
                case '9': // head is not connected any more
                    return Resources.ElnovexErrorCableBreak;
                case 'C': // problems occurred using the EEPROM (read or write)
                    return Resources.ElnovexErrorEepromError;
                case 'D': // reader is not available any more or not reachable
                    return Resources.ElnovexErrorModuleError;
                case 'E':
                    return Resources.ElnovexErrorCheckError2;
                case 'F':
                    return Resources.ElnovexErrorAddressError;
                case 'G': // check if reader connection is valid
                    return Resources.ElnovexErrorReaderNotAvail;
                case 'T':
                    return Resources.ElnovexErrorTimeout;
                case 'H': // check if reader connection is valid
                    return Resources.ElnovexErrorReaderNotRespond;
                case 'I': // check if reader connection is valid
                    return Resources.ElnovexErrorReaderInvalidResponse;
                case 'P': // unplug power save connector while power save mode is active
                    return Resources.ElnovexErrorPowerSaveIsOn;
                case 'R': // asychron scan postion is running and cannot be finished concurrently 
                    return Resources.ElnovexErrorAsyncScanRunning;
                case 'N': // No Antenna Active
                    return Resources.ElnovexErrorNoAntennaActive;
                default:
                    return string.Format(CultureInfo.InvariantCulture,
                        "Error code: '{0}'", this.ErrorCode);
            }
        }
        /// <summary>
        /// The BIS-V table differs from the UHF one: lower- and upper-case letters are separate
        /// codes here, e.g. 'd' and 'D'.
        /// </summary>
        private string GetMessage_BIS_V()
        {
            // read error code (stored from last command), 
            // error translation from resource as readable string for user.
            switch (this.ErrorCode)
            {
                case '0':   // command success execution
                    return Resources.ElnovexErrorSuccess;
                case '1':   // no response from cards found within the field
                    return Resources.ElnovexErrorNoTag_BIS_V;
                case '2':
                    return Resources.ElnovexErrorReadError_BIS_V;
                case '3':   // card removed during read process
                    return Resources.ElnovexErrorTagRemovedRead_BIS_V;
                case '4':
                    return Resources.ElnovexErrorWriteError;
                case '5':   // card removed during write process
                    return Resources.ElnovexErrorTagRemovedWrite_BIS_V;
                case '6':   // problems occurs by internal UART job running
                    return Resources.ElnovexErrorUartError_BIS_V;
                case '7':   // unknown command
                    return Resources.ElnovexErrorProtocolError_BIS_V;
                case '8':   // Head Data response, but illegal data
                    return Resources.ElnovexErrorCheckError_BIS_V;
                case '9':   // head is not connected any more
                    return Resources.ElnovexErrorCableBreak_BIS_V;
                case 'A':
                    return Resources.ERROR2_MULTIPLE_TAGS;
                // not resolvable here as different reasons can activate uhf error 'd'
                case 'd':   // BIS V: resource str.error_head_communication
                    return Resources.ERROR_HEAD_COMMUNICATION;
                case 'e':
                    return Resources.ERROR_MULTIPLE_TAGS;
                case 'E':
                    return Resources.ERROR_TAG_CRC;
                case 'D':
                    return Resources.ERROR_UNDEFINED;
                case 'F':
                    return Resources.ERROR_OUT_OF_RANGE;
                case 'N':
                    return Resources.ERROR_NO_ACTIVE_ANTENNA;
                case 'a':
                    return Resources.ERROR_NOT_SUPPORTED_BY_TAG; // in BIS_V same code as BIS_M : op. not supported by Tag
                case 'b':
                    return Resources.ERROR_LICENSE;
                case 'c':
                    return Resources.ERROR_INVALID_CONFIGURATION;
                case 'f':
                    return Resources.ERROR_AUTHENTICATION_REQUIRED;
                case 'g':
                    return Resources.ERROR_INVALID_PASSWORD;
                case 'h':
                    return Resources.ERROR_MEMORY_LOCKED;
                case 'i':
                    return Resources.ERROR_PARAMETER;
                case 'j':
                    return Resources.ERROR_NO_SELECTION;
                // BIS V extra
                case 'P':
                    return Resources.ERROR2_PORT_ERR;
                case 'S':
                    return Resources.ERROR2_NOT_SUPPORTED_BY_DEVICE;
                case 'X':
                    return Resources.ERROR2_ACCESS_DENIED;
                case 'Y':
                    return Resources.ERROR2_DEVICE_NOT_READY;
                default:
                    return string.Format(CultureInfo.InvariantCulture,
                        "Error code: '{0}'", this.ErrorCode);
            }
        }

        /// <summary>
        /// Gets a message that describes the current exception.
        /// </summary>
        public override string Message
        {
            get
            {
                // Message is built from ErrorCode, so any text passed to the constructors is not
                // what this property returns.
                if (_isBIS_V)
                {
                    return GetMessage_BIS_V();
                }
                else
                {
                    return GetMessage_UHF();
                }
            }
        }
        /// <summary>
        /// When overridden in a derived class, sets the SerializationInfo with 
        /// information about the exception.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The key must match the one read in the serialization constructor.
            info.AddValue(this.GetType().FullName, this.ErrorCode);
            base.GetObjectData(info, context);
        }
    }
}

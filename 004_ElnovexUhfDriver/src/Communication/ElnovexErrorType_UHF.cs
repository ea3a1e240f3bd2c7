using System;

namespace Elnovex.Uhf.Driver.Communication
{
    /// <summary>
    /// Encapsulates Elnovex's Ultra High Frequency reader error responses
    /// </summary>
    public static class ElnovexErrorType_UHF
    {
        /// <summary>
        /// No error; everything is okay.
        /// </summary>
        public const char ElnovexErrorSuccess = '0';

        /// <summary>
        /// No tag has been identified.
        /// </summary>
        public const char ElnovexErrorNoTag = '1';

        /// <summary>
        /// Error while reading or verifying data.
        /// </summary>
        public const char ElnovexErrorReadError = '2';

        /// <summary>
        /// Tag has been removed during reading operation.
        /// </summary>
        public const char ElnovexErrorTagRemovedRead = '3';

        /// <summary>
        /// Error while writing data.
        /// </summary>
        public const char ElnovexErrorWriteError = '4';

        /// <summary>
        /// Tag has been removed during writing operation.
        /// </summary>
        public const char ElnovexErrorTagRemovedWrite = '5';

        /// <summary>
        /// UART error.
        /// </summary>
        public const char ElnovexErrorUartError = '6';

        /// <summary>
        /// Unknown command.
        /// </summary>
        public const char ElnovexErrorProtocolError = '7';

        /// <summary>
        /// CRC error.
        /// </summary>
        public const char ElnovexErrorCheckError = '8';

        /// <summary>
        /// Cable to antenna broken.
        /// </summary>
        public const char ElnovexErrorCableBreak = '9';

        /// <summary>
        /// Setup EEPROM checksum error.
        /// </summary>
        public const char ElnovexErrorEepromError = 'C';

        /// <summary>
        /// Control module error.
        /// </summary>
        public const char ElnovexErrorModuleError = 'D';

        /// <summary>
        /// Checksum error.
        /// </summary>
        public const char ElnovexErrorCheckError2 = 'E';

        /// <summary>
        /// Memory address error.
        /// </summary>
        public const char ElnovexErrorAddressError = 'F';

        /// <summary>
        /// R/W device is not available.
        /// </summary>
        public const char ElnovexErrorReaderNotAvail = 'G';

        /// <summary>
        /// Interface timeout. Occurs when the RS-232 interface has interrupted for a longer time period.
        /// </summary>
        public const char ElnovexErrorTimeout = 'T'; 

        /// <summary>
        /// Response time for R/W device exceeded. The device also transferred unwanted data.
        /// </summary>
        public const char ElnovexErrorReaderNotRespond = 'H';

        /// <summary>
        /// Interface time-out. Occurs when incorrect subscriber address has been read in.
        /// </summary>
        public const char ElnovexErrorReaderInvalidResponse = 'I'; 

        /// <summary>
        /// Active R/W device is in power save mode.
        /// </summary>
        public const char ElnovexErrorPowerSaveIsOn = 'P'; 

        /// <summary>
        /// Active automatic search mode.
        /// </summary>
        public const char ElnovexErrorAsyncScanRunning = 'R'; 

        /// <summary>
        /// No antenna is set for normal data transmission.
        /// </summary>
        public const char ElnovexErrorNoAntennaActive = 'N';
    }
}

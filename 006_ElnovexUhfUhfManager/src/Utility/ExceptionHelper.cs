/*
 * Turns a protocol exception from the reader driver into a message taken from the application's
 * resources. Convert picks one of two code tables by the exception's IsBIS_V flag. Each table then
 * switches on the single-character ErrorCode and returns the matching resource string. Unknown
 * codes fall back differently in the two tables: the UHF table returns a generic unexpected-error
 * text, while the BIS_V table returns the exception's own Message. No state is kept between calls,
 * so the methods can be called in any order.
 */
using System;
using System.Windows.Forms;
using Elnovex.Uhf.UhfManager.Properties;

using Elnovex.Uhf.Driver.Communication;

namespace Elnovex.Uhf.UhfManager.Utility
{
    internal static class ExceptionHelper
    {
        /// <summary>
        /// A null exception yields null, so callers must handle a null result. For example, code
        /// '1' with IsBIS_V false gives ElnovexErrorNoTag, and the same code with IsBIS_V true
        /// gives ElnovexErrorNoTag_BIS_V.
        /// </summary>
        public static string Convert(ElnovexProtocolException ex)
        {
            if (ex == null) return null;

            if (!ex.IsBIS_V)
                return GetMessage_UHF(ex);
            else
                return GetMessage_BIS_V(ex);
        }

        private static string GetMessage_UHF(ElnovexProtocolException ex)
        {
            // Codes are compared as case-sensitive chars, and this table lists only digits and
            // uppercase letters. A lowercase code such as 'd' therefore reaches the default
            // branch.
            switch (ex.ErrorCode)
            {
                case '0':
                    return Resources.ElnovexErrorSuccess;
                case '1':
                    return Resources.ElnovexErrorNoTag;
                case '2':
                    return Resources.ElnovexErrorReadError;
                case '3':
                    return Resources.ElnovexErrorTagRemovedRead;
                case '4':
                    return Resources.ElnovexErrorWriteError;
                case '5':
                    return Resources.ElnovexErrorTagRemovedWrite;
                case '6':
                    return Resources.ElnovexErrorUartError;
                case '7':
                    return Resources.ElnovexErrorProtocolError;
                case '8': 
                    return Resources.ElnovexErrorCheckError;
                case '9': 
                    return Resources.ElnovexErrorCableBreak;
                // The entries jump from '9' to 'C', so codes 'A' and 'B' reach the default branch.
                case 'C': 
                    return Resources.ElnovexErrorEepromError;
                case 'D': 
                    return Resources.ElnovexErrorModuleError;
                case 'E': 
                    return Resources.ElnovexErrorCheckError2;
                case 'F': 
                    return Resources.ElnovexErrorAddressError;
                case 'G': 
                    return Resources.ElnovexErrorReaderNotAvail;
                case 'T': 
                    return Resources.ElnovexErrorTimeout;
                case 'H': 
                    return Resources.ElnovexErrorReaderNotRespond;
                case 'I': 
                    return Resources.ElnovexErrorReaderInvalidResponse;
                case 'P': 
                    return Resources.ElnovexErrorPowerSaveIsOn;
                case 'R': 
                    return Resources.ElnovexErrorAsyncScanRunning;
                case 'N':
                    return Resources.ElnovexErrorNoAntennaActive;
                // Any code not listed above, including characters that are not digits or letters,
                // gets the generic unexpected-error text.
                default:
                    return Resources.ElnovexErrorUnexpected;
            }
        }

        private static string GetMessage_BIS_V(ElnovexProtocolException ex)
        {
            // In this table, a lowercase letter and its uppercase form are separate codes with
            // different messages. For example, 'd' maps to the head-communication text and 'D'
            // maps to the undefined-error text.
            switch (ex.ErrorCode)
            {
                case '0':
                    return Resources.ElnovexErrorSuccess;
                case '1':
                    return Resources.ElnovexErrorNoTag_BIS_V;
                case '2':
                    return Resources.ElnovexErrorReadError_BIS_V;
                case '3':
                    return Resources.ElnovexErrorTagRemovedRead_BIS_V;
                // Code '4' returns the same write-error resource as the UHF table, while its
                // neighbouring codes use BIS_V variants.
                case '4':
                    return Resources.ElnovexErrorWriteError;
                case '5':
                    return Resources.ElnovexErrorTagRemovedWrite_BIS_V;
                case '6':
                    return Resources.ElnovexErrorUartError_BIS_V;
                case '7':
                    return Resources.ElnovexErrorProtocolError_BIS_V;
                case '8':
                    return Resources.ElnovexErrorCheckError_BIS_V;
                case '9':
                    return Resources.ElnovexErrorCableBreak_BIS_V;
                case 'd':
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
                    return Resources.ERROR_NOT_SUPPORTED_BY_TAG;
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
                // An unlisted code returns the exception's own Message, so the text comes from the
                // exception and not from the resource table.
                default:
                    return ex.Message;
            }
        }
    }
}

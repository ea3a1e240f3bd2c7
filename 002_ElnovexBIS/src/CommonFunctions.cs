/*
 * Turns numeric error codes into localized message text, tag type values into fixed sizes, and
 * strings into hex byte lists. GetErrorByStr reads the static ElnovexBIS.CurrentCulture and copies
 * it onto the calling thread, so every later culture-sensitive call on that thread sees the
 * change. GetCodeTagSize and ASCII_2_Hexa are pure lookups and formatting with no shared state,
 * and no call order is required between the three methods.
 */
using System;
namespace Elnovex.BIS
{
	/// <summary>
	/// A public class to translate Enumerated error numbers to a string error.
	/// </summary>
	public class CommonFunctions
	{
        /// <summary>
        /// A public function to translate Enumerated error numbers to a string error.
        /// </summary>
		public static string GetErrorByStr(int ErrorNumber)
		{
            // This sets the calling thread's culture and UI culture to ElnovexBIS.CurrentCulture
            // as a side effect. The resource strings below are then looked up in that culture.
            if (System.Threading.Thread.CurrentThread.CurrentCulture != ElnovexBIS.CurrentCulture)
			{
                // The != test compares CultureInfo references, so a different instance with the
                // same name still triggers the assignment; the assignment itself is harmless
                // because it sets the same culture.
                System.Threading.Thread.CurrentThread.CurrentCulture = ElnovexBIS.CurrentCulture;
                System.Threading.Thread.CurrentThread.CurrentUICulture = ElnovexBIS.CurrentCulture;
			}

			// Each message is read from a generated resource class, which resolves the string for
			// the thread's current UI culture set just above, so the same code yields different
			// text per culture.
			switch (ErrorNumber)
			{
				// Code 0 is the only code that maps to a success message; callers can pass any
				// int, including negative values, which go to the default branch.
				case 0:
					return Elnovex.BIS.Resources.BISErrors.NO_ERROR;

					// BIS-L Or BIS-M32x
				case 1:
					// Codes 1 through 18 come from the BISErrors resource, while 48 through 94
					// come from DriverErrors, so the same name (CHANGE_KEY at 17 and at 60) can
					// resolve to two different texts.
					return Elnovex.BIS.Resources.BISErrors.NO_DC_PRESENT;
				case 2:
					return Elnovex.BIS.Resources.BISErrors.READ;
				case 3:
					return Elnovex.BIS.Resources.BISErrors.READ_DC_REMOVED;
				case 4:
					return Elnovex.BIS.Resources.BISErrors.WRITE;
				case 5:
					return Elnovex.BIS.Resources.BISErrors.WRITE_DC_REMOVED;
				case 6:
					return Elnovex.BIS.Resources.BISErrors.INTERFACE;
				case 7:
					return Elnovex.BIS.Resources.BISErrors.TELEGRAM_FORMAT;
				case 8:
					return Elnovex.BIS.Resources.BISErrors.BCC;

					// BIS-M
				case 9:
					// Codes 9 to 18 continue the BISErrors numbering; 19 through 47 have no case
					// and return the UNKNOWN_ERRCODE text from the default branch.
					return Elnovex.BIS.Resources.BISErrors.CABLE;
				case 10:
					return Elnovex.BIS.Resources.BISErrors.NEW_CMD_READ;
				case 11:
					return Elnovex.BIS.Resources.BISErrors.NEW_CMD_WRITE;
				case 12:
					return Elnovex.BIS.Resources.BISErrors.NEW_CMD_HEADSELECT;
				case 13:
					return Elnovex.BIS.Resources.BISErrors.HEAD_COMMUNICATION;
				case 14:
					return Elnovex.BIS.Resources.BISErrors.DC_CRC;
				case 15:
					return Elnovex.BIS.Resources.BISErrors.DC_ADDR;
				case 16:
					return Elnovex.BIS.Resources.BISErrors.DC_FUNC_NOT_SUPPORTED;
				case 17:
					return Elnovex.BIS.Resources.BISErrors.CHANGE_KEY;
				case 18:
					return Elnovex.BIS.Resources.BISErrors.EEPROM;
			  
					// Driver Errors
				case 49:
					// Driver codes run from 48 to 94, but 48 is matched further down because a
					// switch selects by value, not by the textual order of its cases.
					return Elnovex.BIS.Resources.DriverErrors.PORT_USED;
				case 50:
					return Elnovex.BIS.Resources.DriverErrors.RWHEAD_USED;
				case 51:
					return Elnovex.BIS.Resources.DriverErrors.PORT_OPENED;
				case 52:
					return Elnovex.BIS.Resources.DriverErrors.PORT_CLOSED;
				case 53:
					return Elnovex.BIS.Resources.DriverErrors.PORT_EXIST;
				case 54:
					return Elnovex.BIS.Resources.DriverErrors.PORT_NOT_EXIST;
				case 55:
					return Elnovex.BIS.Resources.DriverErrors.DEVICE_EXIST;
				case 56:
					return Elnovex.BIS.Resources.DriverErrors.DEVICE_NOT_EXIST;
				case 57:
					return Elnovex.BIS.Resources.DriverErrors.DEVICE_OPENED;
				case 59:
					// There is no case for 58, so an input of 58 yields the UNKNOWN_ERRCODE text
					// rather than a driver message.
					return Elnovex.BIS.Resources.DriverErrors.DEVICE_CLOSED;
				case 60:
					return Elnovex.BIS.Resources.DriverErrors.CHANGE_KEY;
				case 61:
					return Elnovex.BIS.Resources.DriverErrors.GET_DEVICE_VERSION;
				case 62:
					return Elnovex.BIS.Resources.DriverErrors.READ_TAGUID;
                case 63:
                    return Elnovex.BIS.Resources.DriverErrors.INVALID_IP_ADDRESS;
                case 64:
                    return Elnovex.BIS.Resources.DriverErrors.INVALID_PORT_NUMBER;
                case 65:
                    return Elnovex.BIS.Resources.DriverErrors.NO_ANSWER;
                case 66:
                    return Elnovex.BIS.Resources.DriverErrors.INVALID_DEVICE_HANDLE;
                case 67:
                    return Elnovex.BIS.Resources.DriverErrors.READER_INIT_FAILED;
                case 68:
                    return Elnovex.BIS.Resources.DriverErrors.DATACARRIER_INIT_FAILED;
                // Case 70 appears before 69 here; reordering cases never changes which string a
                // code returns, since case labels must be unique and are matched exactly.
                case 70:
                    return Elnovex.BIS.Resources.DriverErrors.TOO_SMALL_DATA;
                case 69:
                    return Elnovex.BIS.Resources.DriverErrors.DATA_OVER_MAXRAM;
                case 71:
                    return Elnovex.BIS.Resources.DriverErrors.TEST_READER;
                case 72:
                    return Elnovex.BIS.Resources.DriverErrors.UNKNOWN_CODETAG;
                case 73:
                    return Elnovex.BIS.Resources.DriverErrors.SOCKET_NOT_CONNECTED;
                case 74:
                    return Elnovex.BIS.Resources.DriverErrors.TIMEOUT_OCCURED;
                case 75:
                    return Elnovex.BIS.Resources.DriverErrors.GET_SETTINGS;
                case 76:
                    return Elnovex.BIS.Resources.DriverErrors.SET_SETTINGS;
                case 77:
                    return Elnovex.BIS.Resources.DriverErrors.READ_FROM_PORT;
                case 78:
                    return Elnovex.BIS.Resources.DriverErrors.WRITE_TO_PORT;
                case 79:
                    return Elnovex.BIS.Resources.DriverErrors.NOT_FOR_ELNOVEX_007;
                case 80:
                    return Elnovex.BIS.Resources.DriverErrors.NOT_FOR_EASYLOOP;
                case 81:
                    return Elnovex.BIS.Resources.DriverErrors.WRONG_COMMAND_TERMINATOR;
                case 82:
                    return Elnovex.BIS.Resources.DriverErrors.LOCK_CODETAG;
                case 83:
                    return Elnovex.BIS.Resources.DriverErrors.DEVICE_RESET;
                case 84:
                    return Elnovex.BIS.Resources.DriverErrors.WRONG_CODETAG_TYPE;
                case 85:
                    return Elnovex.BIS.Resources.DriverErrors.NOT_SUPPORTED_PORT;
                case 86:
                    return Elnovex.BIS.Resources.DriverErrors.WRONG_KEY_FORMAT;
                case 87:
                    return Elnovex.BIS.Resources.DriverErrors.WRONG_DEVICE_VERSION;
                case 88:
                    return Elnovex.BIS.Resources.DriverErrors.INVALID_FUNCTION;
                case 89:
                    return Elnovex.BIS.Resources.DriverErrors.ENDING_ERROR;
                case 90:
                    return Elnovex.BIS.Resources.DriverErrors.BUFFER_SMALL;
				case 48:
					// Code 48 maps to ERR_UNKNOWN, which is a different resource entry from the
					// UNKNOWN_ERRCODE returned for codes with no case at all.
					return Elnovex.BIS.Resources.DriverErrors.ERR_UNKNOWN;
                case 91:
                    return Elnovex.BIS.Resources.DriverErrors.INVALID_PARAMETER;
                case 92:
                    return Elnovex.BIS.Resources.DriverErrors.IN_PROGRESS;
                case 93:
                    return Elnovex.BIS.Resources.DriverErrors.HEAD_TERMINATED;
                case 94:
                    return Elnovex.BIS.Resources.DriverErrors.INVALID_VERSION_STRING;

				default:
					// Any code without a case lands here, so the method never throws for an
					// unrecognized number and never returns null from its own logic.
					return Elnovex.BIS.Resources.DriverErrors.UNKNOWN_ERRCODE;
			}
		}

        /// <summary>
        /// This function will return the memory size in bytes of a given code tag type.
        /// If errors occur an exeption is thrown.
        /// </summary>
        public static uint GetCodeTagSize(Elnovex.BIS.Enumerations.CodeTagType CodeTag)
        {
            // Each supported tag type returns a constant; several types share a value, e.g.
            // BIS_M_1xx_11 and BIS_M_1xx_20 both return 8192, and BIS_M_1xx_51 and BIS_M_1xx_52
            // both return 3440.
            switch (CodeTag)
            {
                //BIS_C - 032
                case Elnovex.BIS.Enumerations.CodeTagType.BIS_C_1xx_32:  
                    // The multiplication is evaluated at compile time: 8 * 1024 = 8192, returned
                    // as a uint.
                    return 8 * 1024;
                //BIS_C - 011
                case Elnovex.BIS.Enumerations.CodeTagType.BIS_C_1xx_11: 
                    return 2047;
                //BIS_C - 005
                case Elnovex.BIS.Enumerations.CodeTagType.BIS_C_1xx_05: 
                    return 1023;
                //BIS_C - 004
                case Elnovex.BIS.Enumerations.CodeTagType.BIS_C_1xx_04: 
                    return 511;

                //BIS_L - 103, 104, 105
                case Elnovex.BIS.Enumerations.CodeTagType.BIS_L_1xx_01: 
				// Two enum values fall through to one return; 64 * 3 = 192 is the size for both
				// BIS_L_1xx_01 and BIS_L_1xx_05.
				case Elnovex.BIS.Enumerations.CodeTagType.BIS_L_1xx_05: 
                    return 64 * 3; 

                //BIS_L - 203
                case Elnovex.BIS.Enumerations.CodeTagType.BIS_L_2xx_03: 
                    return 5;

                //BIS_M - 102
                case Elnovex.BIS.Enumerations.CodeTagType.BIS_M_1xx_02: 
                    //2 kB TAG
                    return 2000;

                //BIS_M - 101 Added with documentation-0092.
                case Elnovex.BIS.Enumerations.CodeTagType.BIS_M_1xx_01: 
                    return 752;

                //BIS_M - 103
                case Elnovex.BIS.Enumerations.CodeTagType.BIS_M_1xx_03: 
                    return 112;

                //BIS_M - 104
                case Elnovex.BIS.Enumerations.CodeTagType.BIS_M_1xx_04: 
                    return 256;

                //BIS_M - 105
                case Elnovex.BIS.Enumerations.CodeTagType.BIS_M_1xx_05: 
                    return 224;

                //BIS_M - 106
                case Elnovex.BIS.Enumerations.CodeTagType.BIS_M_1xx_06: 
                    return 288;

                //BIS_M - 107
                case Elnovex.BIS.Enumerations.CodeTagType.BIS_M_1xx_07: 
                    return 992;

                //BIS_M - 108
                case Elnovex.BIS.Enumerations.CodeTagType.BIS_M_1xx_08: 
                    return 160;

                //BIS_M - 109
                case Elnovex.BIS.Enumerations.CodeTagType.BIS_M_1xx_09: 
                    return 32;

                //BIS_M - 110
                case Elnovex.BIS.Enumerations.CodeTagType.BIS_M_1xx_10: 
                    return 736;
					
				//BIS_M - 1xx-11
				case Elnovex.BIS.Enumerations.CodeTagType.BIS_M_1xx_11: 
					// From 1xx_11 to 1xx_15 each size doubles the previous one: 8192, 16384,
					// 32768, 65536, 131072.
					return 8192;
				//BIS_M - 1xx-12
				case Elnovex.BIS.Enumerations.CodeTagType.BIS_M_1xx_12: 
					return 16384;
                //BIS_M - 1xx-13
                case Elnovex.BIS.Enumerations.CodeTagType.BIS_M_1xx_13:
                    return 32768;
                //BIS_M - 1xx-14
                case Elnovex.BIS.Enumerations.CodeTagType.BIS_M_1xx_14:
                    return 65536;
                //BIS_M - 1xx-15
                case Elnovex.BIS.Enumerations.CodeTagType.BIS_M_1xx_15:
                    return 131072;

                //BIS_M - 1xx-17
                case Elnovex.BIS.Enumerations.CodeTagType.BIS_M_1xx_17: 
                    return 208;

                //BIS_M - 1xx-20
                case Elnovex.BIS.Enumerations.CodeTagType.BIS_M_1xx_20: 
                    return 8192;

                //BIS_M - 1xx-21
                case Elnovex.BIS.Enumerations.CodeTagType.BIS_M_1xx_21: 
                    return 32;

                //BIS_M - 1xx-22
                case Elnovex.BIS.Enumerations.CodeTagType.BIS_M_1xx_22: 
                    return 316;

                //BIS_M - 1xx-23
                case Elnovex.BIS.Enumerations.CodeTagType.BIS_M_1xx_23: 
                    return 256;

                //BIS_M - 1xx-40
                case Elnovex.BIS.Enumerations.CodeTagType.BIS_M_1xx_40: 
                    return 144;

                //BIS_M - 1xx-41
                case Elnovex.BIS.Enumerations.CodeTagType.BIS_M_1xx_41: 
                    return 504;

                //BIS_M - 1xx-42
                case Elnovex.BIS.Enumerations.CodeTagType.BIS_M_1xx_42: 
                    return 888;

                //BIS_M - 1xx-44
                case Elnovex.BIS.Enumerations.CodeTagType.BIS_M_1xx_44: 
                    return 48;

                //BIS_M - 1xx-51
                case Elnovex.BIS.Enumerations.CodeTagType.BIS_M_1xx_51: 
                    return 3440;

                //BIS_M - 1xx-52
                case Elnovex.BIS.Enumerations.CodeTagType.BIS_M_1xx_52: 
                    return 3440;

                //BIS_U - 1xx-xx
                case Elnovex.BIS.Enumerations.CodeTagType.BIS_U_1xx_xx: 
                    return 64;

                default:
                    // Any CodeTagType value without a case, including an integer cast to the enum
                    // that names no member, raises ArgumentOutOfRangeException with parameter name
                    // "CodeTag" instead of returning a size; callers must catch it or pass only
                    // listed types.
                    throw new ArgumentOutOfRangeException("CodeTag");
            }
        }

		/// <summary>
		///  A public convenient for change ASCII to Hexa
		/// </summary>
		public static string ASCII_2_Hexa(string ascii_str_in)
		{
			// The output grows by string concatenation, one six-character fragment per input char;
			// an empty input string returns an empty string.
			string hexa_str_out = "";
			int number_of_bytes_i = 0;

			string source_str = ascii_str_in;
			// Iteration walks UTF-16 chars, not encoded bytes, so each char yields exactly one hex
			// entry.
			foreach (char b in source_str)
			{
				// The explicit char-to-byte cast keeps only the low 8 bits in the default
				// unchecked context, so a char above 0xFF is written as its lowest byte, not as a
				// multi-byte value.
				byte aByte = (byte)b;
				// "X2" gives two uppercase hex digits with a leading zero; for input "A\n" the
				// result is "0x41, 0x0A, ", including the trailing comma and space after the last
				// entry.
				hexa_str_out += "0x" + aByte.ToString("X2") + ", ";
				number_of_bytes_i++;
			}

			// The returned text keeps the trailing ", " separator, so callers that need a clean
			// list must trim it themselves.
			return hexa_str_out;
		}
	}
}

/*
 * Carries process data for one port: command type, port number, an error flag and, for reads, a
 * copy of the payload bytes. One constructor builds it from a read confirmation and another from a
 * write confirmation.
 */
using System;
using Elnovex.IOL_Driver.Communication.CONF;

namespace Elnovex.IOL_Driver.Communication
{
    public class T_Result_ProcData
    {
        /// <summary>
        /// Upper bound on the copied payload. Longer payloads are cut to this many bytes.
        /// </summary>
        private const int PROCDATA_BUFF_MAX_COUNT = 1024;

        private ENum_CommandTypes _messType;
        internal ENum_CommandTypes MessType
        {
            get { return _messType; }
            private set { _messType = value; }
        }
        private ushort _portNum;
        internal ushort PortNum
        {
            get { return _portNum; }
            private set { _portNum = value; }
        }
        private bool _isErr;
        internal bool IsErr
        {
            get { return _isErr; }
        }

        private byte[] _procData_ba = new byte[0];
        internal byte[] ProcData_ba
        {
            get { return _procData_ba; }
            private set { _procData_ba = value; }
        }


        internal T_Result_ProcData () { } 
        internal T_Result_ProcData (T_CONF_ReadProcessData conf_obj)
        {
            PortNum = conf_obj.PortNum;
            MessType = conf_obj.Command_Type;

            // Only the default value of the validity enum counts as valid. Any other value marks
            // the result as an error.
            if (conf_obj.PDValid_en == default(ENum_EVNT_PDValid))
            {
                _isErr = false;
            }
            else
            {
                _isErr = true;
            }

            // A null or empty payload leaves ProcData_ba as the empty array, with port, type and
            // error flag already set.
            if (conf_obj.Payload_Bytes == null || conf_obj.Payload_Bytes.Length == 0)
            {
                return;
            }

            // Copies at most 1024 bytes. For example, a 1500-byte payload keeps its first 1024,
            // and the caller's array is not shared.
            int count_l = conf_obj.Payload_Bytes.Length;
            if (count_l > PROCDATA_BUFF_MAX_COUNT)
            {
                count_l = PROCDATA_BUFF_MAX_COUNT;
            }

            _procData_ba = new byte[count_l];
            Array.Copy(conf_obj.Payload_Bytes, _procData_ba, count_l);

        }
        /// <summary>
        /// Takes only port and type. IsErr stays false and ProcData_ba stays empty.
        /// </summary>
        internal T_Result_ProcData (T_CONF_WriteProcessData conf_obj)
        {
		    PortNum = conf_obj.PortNum;
		    MessType = conf_obj.Command_Type;
		}

        /// <summary>
        /// Resets type, port and error flag. ProcData_ba keeps its current bytes.
        /// </summary>
        internal void Clear()
        {
            _messType = ENum_CommandTypes.undefined;
            _portNum = 0;
            _isErr = false;
        }


        public override string ToString()
        {
            return "T_ISDU_Result" + 
                    ",| PortNum: " + _portNum.ToString() +
                    ", MessType: " + _messType.ToString() +
                    ", IsErr: " + _isErr.ToString();
        }
    }
}

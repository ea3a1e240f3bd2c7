/*
 * Carries the outcome of an ISDU access for one port: command type, result code, additional code
 * and, for reads, the returned data bytes. Each internal constructor fills it from a different
 * source: raw data bytes, a read-error confirmation, a write confirmation or a write-error
 * confirmation. The ErrCode setter derives IsErr, so the constructors assign the code through the
 * property rather than the field.
 */
using System;
using Elnovex.IOL_Driver.Communication.CONF;

namespace Elnovex.IOL_Driver.Communication
{
    public class T_Result_ISDU
    {
        /// <summary>
        /// Upper bound on the stored data. Longer input is cut to this many bytes.
        /// </summary>
        private const int ISDU_BUFF_MAX_COUNT = 1024;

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

        private E_ResultCode _errCode;
        internal E_ResultCode ErrCode
        {
            get { return _errCode; }
            // Any code outside the listed OK variants raises IsErr. This setter only ever sets the
            // flag and never lowers it. The first test compares only the low byte of the code with
            // the low byte of OK.
            private set
            {
                _errCode = value;
                if ((byte)_errCode != (byte)E_ResultCode.OK && _errCode != E_ResultCode.OK_APPID && 
                    _errCode != E_ResultCode.OK_CAM_INFO && _errCode != E_ResultCode.OK_DATETIME && 
                    _errCode != E_ResultCode.OK_RESULTS && _errCode != E_ResultCode.OK_VERSION)
                {
                    _isErr = true;
                }
            }
        }
        private ushort _additionalCode;
        internal ushort AdditionalCode
        {
            get { return _additionalCode; }
            private set { _additionalCode = value; }
        }

        private byte[] _iSDU_Data_ba = new byte[0];
        internal byte[] ISDU_Data_ba
        {
            get { return _iSDU_Data_ba; }
            private set { _iSDU_Data_ba = value; }
        }


        internal T_Result_ISDU () { } 
        /// <summary>
        /// Copies the bytes, so later changes to the caller's array do not reach this result. For
        /// example, 1500 input bytes keep their first 1024. Null or empty input leaves the data as
        /// an empty array and every other field at its default.
        /// </summary>
        internal T_Result_ISDU (byte[] data_ba)
        {
            if (data_ba == null || data_ba.Length == 0)
            {
                return;
            }

            int count_l = data_ba.Length;
            if (count_l > ISDU_BUFF_MAX_COUNT)
            {
                count_l = ISDU_BUFF_MAX_COUNT;
            }

            ISDU_Data_ba = new byte[count_l];
            Array.Copy(data_ba, ISDU_Data_ba, count_l);
        }
        internal T_Result_ISDU (T_CONF_AL_ReadError conf_obj)
        {
            PortNum = conf_obj.PortNum;
            MessType = conf_obj.Command_Type;
            ErrCode = conf_obj.Result_en;
            AdditionalCode = conf_obj.AdditionalCode;
        }
        /// <summary>
        /// A write confirmation counts as success. Setting ErrCode to OK leaves IsErr false, and
        /// the data stays empty.
        /// </summary>
        internal T_Result_ISDU (T_CONF_AL_Write conf_obj)
        {
            PortNum = conf_obj.PortNum;
            MessType = conf_obj.Command_Type;
            ErrCode = E_ResultCode.OK;
            AdditionalCode = 0;
        }
        internal T_Result_ISDU (T_CONF_AL_WriteError conf_obj)
        {
            PortNum = conf_obj.PortNum;
            MessType = conf_obj.Command_Type;
            ErrCode = conf_obj.Result_en;
            AdditionalCode = conf_obj.AdditionalCode;
        }

        /// <summary>
        /// Writes the fields directly, so the ErrCode setter and its error check do not run here.
        /// </summary>
        internal void Clear()
        {
            _messType = ENum_CommandTypes.undefined;
            _portNum = 0;
            _errCode = E_ResultCode.OK;
            _additionalCode = 0x0;
            _iSDU_Data_ba = new byte[0];
        }


        public override string ToString()
        {
            return  "T_ISDU_Result" + 
                    ",| PortNum: " + _portNum.ToString() +
                    ", MessType: " + _messType.ToString() +
                    ", ErrCode: " + _errCode.ToString() +
                    ", AdditionalCode: " + "0x" + _additionalCode.ToString("X2") +
                    ", IsErr: " + _isErr.ToString();
        }
    }

}

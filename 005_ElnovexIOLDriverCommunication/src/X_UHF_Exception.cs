/*
 * Carries an error category and, from the second constructor, a numeric error code, and both
 * constructors trace their creation.
 */
using System;
using System.Diagnostics;

namespace Elnovex.IOL_Driver.Communication
{
    public class X_UHF_Exception : Exception
    {
        #region CONSTS
        const string CL_Name_str = "X_UHF_Exception";
        #endregion

        #region Properties
        private ENum_UHF_IOL_ErrType _errType;
        #endregion

        #region VARs
        public uint ErrorCode { get; set; }

        public ENum_UHF_IOL_ErrType ErrType 
        { 
            get
            {
                return _errType;
            } 
            private set
            {
                _errType = value;
            }
        }
        #endregion

        #region CTORs
        public X_UHF_Exception(ENum_UHF_IOL_ErrType errtype_en, string cmdString)
            : base(cmdString)
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, CL_Name_str, "");

            // ErrorCode is left at 0 by this constructor.
            ErrType = errtype_en;
        }

        /// <summary>
        /// Exception, which will be thrown if the slave reader reports an error
        /// </summary>
        /// <param name="cmdString">command</param>
        /// <param name="_errorCode">error code</param>
        public X_UHF_Exception(ENum_UHF_IOL_ErrType errtype_en, string cmdString, UInt32 _errorCode)
            : base(cmdString + String.Format("  ErrorCode: 0x{0:X8}", _errorCode))
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, CL_Name_str, "");

            ErrorCode = _errorCode;
            ErrType = errtype_en;
        }
        #endregion
    }
}

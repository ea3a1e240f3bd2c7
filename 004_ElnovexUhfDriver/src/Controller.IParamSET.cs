/*
 * Reads and writes system setup values on the reader, each method following one pattern: trace
 * Start, range-check the input, trace the value, branch on Curr_ProtocolType, then trace Stop. The
 * BIS V and BIS U-61xx 007 protocols go through ReadParameter/WriteParameter with a 16-bit
 * parameter id, while UHF_IOL goes through ReadParameter_IOL/WriteParameter_IOL with two byte
 * selectors. Multi-byte values pass through Get_Array_from_Num or Get_Num_from_Array, whose flag
 * is true on the 007 branches and false on the IOL branch. When the protocol matches no branch,
 * nothing is sent and readers return 0.
 */
using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Reflection;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.Driver.Parameters.Normal;

namespace Elnovex.Uhf.Driver
{   
    /// <summary>
    /// UHF RFID reader device controller
    /// </summary>
    public partial class Controller : IAdvancedParameters, INormalParameters, ISystemSetupParameters, IDisposable
    {
        #region SystemSetup

        /// <summary>
        /// Writes only under BIS_V_007 and UHF_IOL; under BIS_U_61xx_007 or any other protocol the
        /// value is checked and traced but not sent.
        /// </summary>
        public void SYS_Write_AntAngle(short value_i)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, this.Classname(), MethodInfo.GetCurrentMethod().GetMethodName(), "");

            Guard.ArgumentIsInRange(value_i, 0, 360, "Antenna Angle");

            Tracer.TraceMessDateTime(TraceEventType.Information, this.Classname(), MethodInfo.GetCurrentMethod().GetMethodName(), "", value_i.ToString());
            
            if(Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                // The 007 branch builds the bytes with flag true and the IOL branch with flag
                // false, so each protocol receives its own conversion of the same angle.
                byte[] byOutput_ptr = Get_Array_from_Num(true, value_i);
                WriteParameter(0x8008, byOutput_ptr); //BIS V
            }

            if(Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                byte[] byOutput_ptr = Get_Array_from_Num(false, value_i);
                WriteParameter_IOL(0x86, 0x07, byOutput_ptr);
            }
            
            Tracer.TraceMessDateTime(TraceEventType.Stop, this.Classname(), MethodInfo.GetCurrentMethod().GetMethodName(), "");
        }

        /// <summary>
        /// Both 007 protocols read parameter 0x8009 and UHF_IOL reads selector 0x86/0x08; only the
        /// first response byte becomes the margin.
        /// </summary>
        public byte SYS_Read_AutoSetupMargin()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, this.Classname(), MethodInfo.GetCurrentMethod().GetMethodName(), "");

            byte sbyMargin_ret = 0;

            byte[] data_ar = null;

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                data_ar = ReadParameter(0x8009); //BIS V
            }

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                data_ar = ReadParameter(0x8009); //BIS U-6127
            }

            if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                data_ar = ReadParameter_IOL(0x86, 0x08);
            }
            
            // A null response, or a protocol that matches none of the branches, leaves the result
            // at 0, so 0 is also returned when nothing was read.
            if (data_ar != null)
            {
                sbyMargin_ret = data_ar[0];
            }

            Tracer.TraceMessDateTime(TraceEventType.Information, this.Classname(), MethodInfo.GetCurrentMethod().GetMethodName(), "", sbyMargin_ret.ToString());

            Tracer.TraceMessDateTime(TraceEventType.Stop, this.Classname(), MethodInfo.GetCurrentMethod().GetMethodName(), "");

            return sbyMargin_ret;
        }

        /// <summary>
        /// The margin is sent as a single raw byte after the 0–40 range check, using the same
        /// parameter ids as the reader method.
        /// </summary>
        public void SYS_Write_AutoSetupMargin(byte value_b)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, this.Classname(), MethodInfo.GetCurrentMethod().GetMethodName(), "");

            Guard.ArgumentIsInRange(value_b, 0, 40, "Auto. Setup Margin");

            byte[] byOutput_ptr = new byte[1];
            byOutput_ptr[0] = value_b;

            Tracer.TraceMessDateTime(TraceEventType.Information, this.Classname(), MethodInfo.GetCurrentMethod().GetMethodName(), "", value_b.ToString());

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                WriteParameter(0x8009, byOutput_ptr); //BIS V
            }

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                WriteParameter(0x8009, byOutput_ptr); //BIS U-6127
            }

            if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                WriteParameter_IOL(0x86, 0x08, byOutput_ptr);
            }
            
            Tracer.TraceMessDateTime(TraceEventType.Stop, this.Classname(), MethodInfo.GetCurrentMethod().GetMethodName(), "");
        }

        /// <summary>
        /// Same shape as SYS_Read_AutoSetupMargin, on parameter 0x800A or IOL selector 0x86/0x09; a
        /// null response or an unmatched protocol yields 0.
        /// </summary>
        public byte SYS_Read_AutoSetupDistance()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, this.Classname(), MethodInfo.GetCurrentMethod().GetMethodName(), "");

            byte sbyDistance_ret = 0;

            byte[] data_ar = null;

            if(Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                data_ar = ReadParameter(0x800A); //BIS V
            }

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                data_ar = ReadParameter(0x800A); //BIS U-6127
            }

            if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                data_ar = ReadParameter_IOL(0x86, 0x09);
            }
            
            if (data_ar != null)
            {
                sbyDistance_ret = data_ar[0];
            }

            Tracer.TraceMessDateTime(TraceEventType.Information, this.Classname(), MethodInfo.GetCurrentMethod().GetMethodName(), "", sbyDistance_ret.ToString());

            Tracer.TraceMessDateTime(TraceEventType.Stop, this.Classname(), MethodInfo.GetCurrentMethod().GetMethodName(), "");

            return sbyDistance_ret;
        }

        /// <summary>
        /// Mirrors SYS_Write_AutoSetupMargin, with the same 0–40 range and the distance parameter
        /// ids.
        /// </summary>
        public void SYS_Write_AutoSetupDistance(byte value_b)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, this.Classname(), MethodInfo.GetCurrentMethod().GetMethodName(), "");

            Guard.ArgumentIsInRange(value_b, 0, 40, "Auto. Setup Distance");

            byte[] byOutput_ptr = new byte[1];
            byOutput_ptr[0] = value_b;

            Tracer.TraceMessDateTime(TraceEventType.Information, this.Classname(), MethodInfo.GetCurrentMethod().GetMethodName(), "", value_b.ToString());

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                WriteParameter(0x800A, byOutput_ptr); //BIS V
            }

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                WriteParameter(0x800A, byOutput_ptr); //BIS U-6127
            }

            if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                WriteParameter_IOL(0x86, 0x09, byOutput_ptr);
            }
            
            Tracer.TraceMessDateTime(TraceEventType.Stop, this.Classname(), MethodInfo.GetCurrentMethod().GetMethodName(), "");
        }

        /// <summary>
        /// Unlike the byte readers there is no null check here: the response goes straight into
        /// Get_Num_from_Array, and 0 remains only when no protocol branch ran.
        /// </summary>
        public short SYS_Read_FollowUpTime()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, this.Classname(), MethodInfo.GetCurrentMethod().GetMethodName(), "");

            short sFollowUpTime_ret = 0;
            byte[] data_ar = null;

            if(Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                data_ar = ReadParameter(0x800B); //BIS V
                // The 007 protocols convert with flag true and UHF_IOL with flag false, matching
                // the flags SYS_Write_FollowUpTime uses, so a value written and read back under
                // one protocol passes through the same conversion pair.
                sFollowUpTime_ret = Get_Num_from_Array(true, data_ar);
            }

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                data_ar = ReadParameter(0x800B); //BIS U-6127
                sFollowUpTime_ret = Get_Num_from_Array(true, data_ar);
            }

            if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                data_ar = ReadParameter_IOL(0x86, 0x0A);
                sFollowUpTime_ret = Get_Num_from_Array(false, data_ar);
            }
            

            Tracer.TraceMessDateTime(TraceEventType.Information, this.Classname(), MethodInfo.GetCurrentMethod().GetMethodName(), "", sFollowUpTime_ret.ToString());

            Tracer.TraceMessDateTime(TraceEventType.Stop, this.Classname(), MethodInfo.GetCurrentMethod().GetMethodName(), "");

            return sFollowUpTime_ret;
        }

        public void SYS_Write_FollowUpTime(short value_i)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, this.Classname(), MethodInfo.GetCurrentMethod().GetMethodName(), "");

            // The 0–1000 range exceeds one byte, so the value goes through Get_Array_from_Num
            // rather than a single raw byte as in the setup-margin writers.
            Guard.ArgumentIsInRange(value_i, 0, 1000, "Carrier Follow-Up-Time");

            Tracer.TraceMessDateTime(TraceEventType.Information, this.Classname(), MethodInfo.GetCurrentMethod().GetMethodName(), "", value_i.ToString());

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                byte[] byOutput_ptr = Get_Array_from_Num(true, value_i);
                WriteParameter(0x800B, byOutput_ptr); //BIS V
            }
            // Both 007 branches send parameter 0x800B with flag true; UHF_IOL sends selector
            // 0x86/0x0A with flag false.
            if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                byte[] byOutput_ptr = Get_Array_from_Num(true, value_i);
                WriteParameter(0x800B, byOutput_ptr); //BIS U-6127
            }

           
            if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                byte[] byOutput_ptr = Get_Array_from_Num(false, value_i);
                WriteParameter_IOL(0x86, 0x0A, byOutput_ptr);
            }
            
            Tracer.TraceMessDateTime(TraceEventType.Stop, this.Classname(), MethodInfo.GetCurrentMethod().GetMethodName(), "");

        }

        /// <summary>
        /// Only UHF_IOL reads this threshold; the BIS_V_007 branch is empty and BIS_U_61xx_007 has
        /// no branch, so both return 0.
        /// </summary>
        public short SYS_Read_ListenBeforeTalk_Threshold()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, this.Classname(), MethodInfo.GetCurrentMethod().GetMethodName(), "");
            
            short sValue = 0;

            byte[] data_ar = null;

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                //not supported by BIS V
            }

            if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                data_ar = ReadParameter_IOL(0x86, 0x0E);
            }
            
            if (data_ar != null)
            {
                // Casting through sbyte reads the byte as signed before widening to short: 0xF6
                // gives -10, and 0x0A gives 10.
                sValue = (sbyte) data_ar[0];
            }

            Tracer.TraceMessDateTime(TraceEventType.Information, this.Classname(), MethodInfo.GetCurrentMethod().GetMethodName(), "", sValue.ToString());

            Tracer.TraceMessDateTime(TraceEventType.Stop, this.Classname(), MethodInfo.GetCurrentMethod().GetMethodName(), "");

            return sValue;
        }

        /// <summary>
        /// There is no range check; the threshold is sent only under UHF_IOL, and the other
        /// protocols trace the value without writing it.
        /// </summary>
        public void SYS_Write_ListenBeforeTalk_Threshold(short threshold_i)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, this.Classname(), MethodInfo.GetCurrentMethod().GetMethodName(), "");

            Tracer.TraceMessDateTime(TraceEventType.Information, this.Classname(), MethodInfo.GetCurrentMethod().GetMethodName(), "", threshold_i.ToString());

            byte[] byOutput_ptr = new byte[1];
            // The cast keeps only the low 8 bits, so -10 becomes 0xF6, which the reader turns back
            // into -10, while 300 becomes 0x2C and reads back as 44.
            byOutput_ptr[0] = (byte)threshold_i;

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                //not supported by BIS V
            }

            if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                WriteParameter_IOL(0x86, 0x0E, byOutput_ptr);
            }
            
            Tracer.TraceMessDateTime(TraceEventType.Stop, this.Classname(), MethodInfo.GetCurrentMethod().GetMethodName(), "");
        }
        #endregion
    }
}

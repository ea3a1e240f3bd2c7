/*
 * Carries one set of IO-Link settings between the IO-Link page, the scheduler and the
 * configuration file, where XmlType stores it as the IOLink element of ParamSerialization. The
 * parameterless constructor is there for the XML serializer, which needs a public one. The full
 * and copy constructors build a set in one step. Context travels with a set only in memory.
 */
using System;
using System.Threading;
using System.Xml.Serialization;

namespace Elnovex.BISCockpit.ViewModel.DataManipulation
{
    /// <summary>
    /// IO-Link parameters as the IO-Link page and the scheduler pass them on: the settings as
    /// numbers, vendor and device ID as hex text, the serial number as text (one character a byte).
    /// </summary>
    [Serializable]
    [XmlType("IOLink")]
    public class SharedParamIoLinkParams
    {
        /// <summary>
        /// Left out of the XML and not copied by the copy constructor, so a set that is loaded or
        /// copied has no context until the caller sets one.
        /// </summary>
        [XmlIgnore]
        public SynchronizationContext Context { get; set; }

        public int CycleTimeBase_I { get; set; }
        public int CycleTime_I { get; set; }
        public int Port4Func_I { get; set; }
        public int Port2Func_I { get; set; }
        public int SafeState_I { get; set; }
        public int ValidationType_I { get; set; }
        public int ParameterServer_I { get; set; }
        public int ParameterUpload_I { get; set; }
        public int ParameterDownload_I { get; set; }
        /// <summary>
        /// The text properties start as empty strings, so a set from the parameterless constructor,
        /// or one read from XML that lacks these elements, holds no null text.
        /// </summary>
        public string VendorID_TXT { get; set; } = "";
        public string DeviceID_TXT { get; set; } = "";
        public int OutputLength_I { get; set; }
        public int InputLength_I { get; set; }
        public string SerialNumber_TXT { get; set; } = "";

        public SharedParamIoLinkParams()
        {
        }

        public SharedParamIoLinkParams(SharedParamIoLinkParams other)
            : this(other.CycleTimeBase_I, other.CycleTime_I, other.Port4Func_I, other.Port2Func_I, other.SafeState_I,
                   other.ValidationType_I, other.ParameterServer_I, other.ParameterUpload_I, other.ParameterDownload_I,
                   other.VendorID_TXT, other.DeviceID_TXT, other.OutputLength_I, other.InputLength_I, other.SerialNumber_TXT)
        {
        }

        /// <summary>
        /// The arguments are positional and mostly int, so swapping two of them here or in the copy
        /// constructor's call still compiles and silently crosses the values.
        /// </summary>
        public SharedParamIoLinkParams(int cycleTimeBase, int cycleTime, int port4Func, int port2Func, int safeState,
            int validationType, int parameterServer, int parameterUpload, int parameterDownload, string vendorID,
            string deviceID, int outputLength, int inputLength, string serialNumber)
        {
            CycleTimeBase_I = cycleTimeBase; CycleTime_I = cycleTime; Port4Func_I = port4Func; Port2Func_I = port2Func;
            SafeState_I = safeState; ValidationType_I = validationType; ParameterServer_I = parameterServer;
            ParameterUpload_I = parameterUpload; ParameterDownload_I = parameterDownload; VendorID_TXT = vendorID;
            DeviceID_TXT = deviceID; OutputLength_I = outputLength; InputLength_I = inputLength; SerialNumber_TXT = serialNumber;
        }
    }
}

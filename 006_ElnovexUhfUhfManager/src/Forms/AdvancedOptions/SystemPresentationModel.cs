using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Elnovex.Uhf.Driver;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.UhfManager.Domain;
using Elnovex.Uhf.UhfManager.Properties;
using Elnovex.Uhf.UhfManager.Events;
using System.Globalization;
using SyriLin;

namespace Elnovex.Uhf.UhfManager.Forms.AdvancedOptions
{
	//this class encapsulates everything needed for the UserControl to display its information
	public class SystemPresentationModel : ParameterSet, INotifyPropertyChanged
	{
		#region Constants for temporary string settings

		const uint DaySec = 86400; // The number of seconds in day
		const uint HourSec = 3600; // The number of seconds in hour
		const uint MinSec = 60; // The number os seconds in minute

		#endregion

		#region Fields
		public UserControl ViewObj;
        private readonly IEventAggregator eventAggregator;
		private DateTime originalSystemTime = new DateTime();
		#endregion

		#region Constructors

		/// <summary>
		/// SystemTime starts at the DateTimePicker minimum because default(DateTime) lies below the
		/// range a bound picker accepts.
		/// </summary>
		public SystemPresentationModel(IEventAggregator eventAggregator)
			: base(eventAggregator)
		{
            this.eventAggregator = eventAggregator;
            SystemTime = DateTimePicker.MinimumDateTime;
        }

        #endregion

		#region Properties

		public virtual DateTime SystemTime { get; set; }
		public virtual string Temperature { get; set; }
		public virtual string CpuModule { get; set; }
		public virtual string PAModule { get; set; }
		public virtual string FirmwareVersion { get; set; }
		public virtual string LicenseKey { get; set; }
		public virtual string UpTime { get; set; }
		public virtual bool AutoSelect { get; set; }

		private string _lastPC = "";
		public virtual string LastPC
		{
			get
			{
				return _lastPC;
			}
			set
			{
				if (value != _lastPC)
				{
					_lastPC = value;
				}
			}
		}


		#endregion

		#region Event Handlers
		public event PropertyChangedEventHandler PropertyChanged;
		#endregion

		#region Receive and Send

		/// <summary>
		/// The clock is written only for the UHF_Legacy protocol, and only when the edited
		/// SystemTime differs by one second or more from the clock last read. The send-completed
		/// event is raised in every case.
		/// </summary>
		protected override void Send()
		{
			Program.TraceMessDateTime(TraceEventType.Start, "SystemPresentationModel", "Send", "");

			if ((Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
				&& (originalSystemTime.Subtract(SystemTime).Duration() >= System.TimeSpan.FromSeconds(1.0)))
			{
				SendParameter(() => Program.Controller.SetTime(SystemTime), 100, Resources.advTabParameterLblSystemTime);
			}

			RaiseSendCompleted(null, null);

			Program.TraceMessDateTime(TraceEventType.Stop, "SystemPresentationModel", "Send", "");
		}

		/// <summary>
		/// Each read is passed a growing TM value, one TIME step per parameter, and the values are
		/// converted with Convert.ToInt32. Keep the order of the calls, because each step's number
		/// depends on the steps before it.
		/// </summary>
		protected override void Receive()
		{
			Program.TraceMessDateTime(TraceEventType.Start, "SystemPresentationModel", "Receive", "");

			// wichtige globale Variablen zuruecksetzen
			originalSystemTime = new DateTime();


			// not empty-defined local literals work !!

			double temperature = 0.0;
			HardwareVersionInfo hwVersion = null;
			SoftwareVersionInfo swVersion = null;
			string licenseKey = null;
			double TM = 0;
			// For UHF_Legacy the steps are 20, 40, 60 and 80.
			double TIME = 20; // TIME = 400/(UHF_Installed+1); UHF_Installed = 19

			if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
			{
				// do not use parent-categories references, otherwise tm increments everytime receiving this parameter-set
				TM += TIME;
				ReceiveParameter(() => originalSystemTime = Program.Controller.GetTime(), System.Convert.ToInt32(TM), Resources.advTabParameterLblSystemTime);

				TM += TIME;
				ReceiveParameter(() => temperature = Program.Controller.GetTemp(), System.Convert.ToInt32(TM), Resources.Temperature);

				TM += TIME;
				ReceiveParameter(() => hwVersion = Program.Controller.GetHWVersion(), System.Convert.ToInt32(TM), Resources.advOptErrorHardwareVersion);

				TM += TIME;
				ReceiveParameter(() => swVersion = Program.Controller.GetSWVersion(), System.Convert.ToInt32(TM), Resources.optTabDeviceSettingsFirmwareVersion);



				// the current concept of UI_Context.PostAction can run into chaos, here get values are forced first
				UI_Context.Send(state => SystemTime = originalSystemTime, null);
				UI_Context.Send(state => Temperature = temperature.ToString("F2", CultureInfo.CurrentCulture), null);
				UI_Context.Send(state => CpuModule = hwVersion.CpuModuleID, null);
				UI_Context.Send(state => PAModule = hwVersion.PAModuleID, null);

				UI_Context.Send(state => FirmwareVersion = swVersion.ToString(), null);
				UI_Context.Send(state => LicenseKey = licenseKey, null);
			}
			else if ((Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007) || (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL) || (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007))
			{
				// Here TIME is 400/24, about 16.67, so TM rounds to 17, 33, 50, 67, 83 and 100.
				TIME = 400.0 / (19 + 5);
				TM += TIME;

				string uptime_str = "";
				uint uptime_i = 0;
				bool autoselect = false;

				ReceiveParameter(() => uptime_i = Program.Controller.GetUpTime(), System.Convert.ToInt32(TM), "GetUpTime");
				uptime_str = ConvertUptimeToString(uptime_i);

				TM += TIME;
				ReceiveParameter(() => temperature = Program.Controller.GetTemp(), System.Convert.ToInt32(TM), Resources.Temperature);

				TM += TIME;
				ReceiveParameter(() => hwVersion = Program.Controller.GetHWVersion(), System.Convert.ToInt32(TM), Resources.advOptErrorHardwareVersion);

				TM += TIME;
				ReceiveParameter(() => swVersion = Program.Controller.GetSWVersion(), System.Convert.ToInt32(TM), Resources.optTabDeviceSettingsFirmwareVersion);

				if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
				{
					TM += TIME;
					ReceiveParameter(() => autoselect = Program.Controller.GetAutoSelect(), System.Convert.ToInt32(TM), Resources.advOptErrorAutoSelectTxt);
				}
				else
				{
					// The step still advances when AutoSelect is not read, so the LastPC value
					// stays at 100 for every protocol.
					TM += TIME;
				}

				if ((Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007) || (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL))
				{
					TM += TIME;
					string lastpc_str = "";
					UInt16[] lastpc_i = new UInt16[0];
					ReceiveParameter(() => lastpc_i = Program.Controller.GetLastPC(), System.Convert.ToInt32(TM), "Get LastPC");
					// Each word is written as "0x" plus four hex digits and a trailing space, so
					// {0x3000, 0x0001} gives "0x3000 0x0001 ". An empty array leaves the string
					// empty.
					for (int z = 0; z < lastpc_i.Length; z++)
					{
						lastpc_str += "0x";
						lastpc_str += lastpc_i[z].ToString("X4");
						lastpc_str += " ";
					}
					UI_Context.Send(state => LastPC = lastpc_str, null);
				}
				else
				{
					// This keeps TM in step with the other branches.
					TM += TIME;
				}

				// the current concept of UI_Context.PostAction can run into chaos, here get values are forced first
				UI_Context.Send(state => UpTime = uptime_str, null);
				UI_Context.Send(state => Temperature = temperature.ToString("F2", CultureInfo.CurrentCulture), null);
				UI_Context.Send(state => CpuModule = hwVersion.CpuModuleID, null);
				UI_Context.Send(state => PAModule = hwVersion.PAModuleID, null);
				if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
				{
					UI_Context.Send(state => FirmwareVersion = swVersion.FW_Revision, null);
				}
				else
				{
					UI_Context.Send(state => FirmwareVersion = swVersion.MajorVersionNumber.ToString("X2") + "." + swVersion.MiddleVersionNumber.ToString("X2"), null);

					// Autoselect Feature is not implemented by ETSI/LBT readers;
					// The value of AutoSelect property should not be used, because
					// an attempt to use this property will cause undefined behaviour further on
				}

				// the current concept of UI_Context.PostAction can run into chaos, here get value line is forced first
				UI_Context.Send(state => AutoSelect = autoselect, null);
			}

			RaiseReceiveCompleted(null, null);

			Program.TraceMessDateTime(TraceEventType.Stop, "SystemPresentationModel", "Receive", "");
		}

		/// <summary>
		/// Splits a count of seconds into days, hours, minutes and seconds. Days are not padded and
		/// the other units use two digits, so 90061 gives "1d 01h 01m 01s" and 0 gives "0d 00h 00m
		/// 00s".
		/// </summary>
		private string ConvertUptimeToString(uint val)
		{
			uint tmp;
			string result_str = "";

			tmp = (val / SystemPresentationModel.DaySec);
			result_str += tmp.ToString("D");
			result_str += "d ";
			val -= (tmp * SystemPresentationModel.DaySec);

			tmp = (val / SystemPresentationModel.HourSec);
			result_str += tmp.ToString("D2");
			result_str += "h ";
			val -= (tmp * SystemPresentationModel.HourSec);

			tmp = (val / SystemPresentationModel.MinSec);
			result_str += tmp.ToString("D2");
			result_str += "m ";
			val -= (tmp * SystemPresentationModel.MinSec);

			result_str += val.ToString("D2");
			result_str += "s";

			return result_str;
		}

		#endregion
	}
}

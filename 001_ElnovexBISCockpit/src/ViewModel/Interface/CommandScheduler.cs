/*
 * Runs the BIS device commands issued from the cockpit UI, except detection, each on its own
 * thread so the UI thread is not blocked. The public Start methods check
 * App.CommunicatorObj.IsConnected and report a localized error when it is false. Otherwise they
 * pack their arguments and the caller's SynchronizationContext into a Shared* object and start a
 * new Thread on the matching worker; ReadTagIDStart only updates the status line. Each worker
 * re-checks the connection and then works under the static lockIsCommProcess, so only one exchange
 * with the communicator runs at a time. It calls CheckErr after each communicator call, and
 * results, IsProcErr and StatusMessage go back to the UI through Post. The constructor also starts
 * ReadTagID_Worker, which polls tag IDs for four heads under the same lock until OnDispose sets
 * DoSkipCycles.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using System.Diagnostics;
using Elnovex.BISCockpit.DataAccess;
using Elnovex.BISCockpit.Helpers;
using Elnovex.BISCockpit.ViewModel.DataManipulation;
using Elnovex.BISCockpit.ViewModel.Interface;
using Elnovex.BISCockpit.View.CommonResources;

using Elnovex.BIS.Enumerations;

namespace Elnovex.BISCockpit.ViewModel.Interface
{
	/// <summary>
	/// This Class implements all commands that are sent to the BIS with the exception of detect.
	/// </summary>
	public class CommandScheduler : WorkspaceViewModel
	{
		#region private

		/// <summary>
		/// Localized status texts used to build the user messages below. Only OnLanguageChanged
		/// fills them; until then they are null, and because C# concatenation treats null as empty
		/// text, messages then carry only the head name and separators.
		/// </summary>
		string MESS_SCH_NOT_Connected;
		string MESS_SCH_IncoherentData;
		string MESS_SCH_ReadFailed;
		string MESS_SCH_ReadConfFailed;
		string MESS_SCH_WriteFailed;
		string MESS_SCH_CRCFailed;
		string MESS_SCH_MakeReadOnlyFailed;
		string MESS_SCH_WriteConfFailed;
		string MESS_SCH_ReadTAGIDFailed;
		string MESS_SCH_ReadSucces;
		string MESS_SCH_ReadConfSucces;
		string MESS_SCH_WriteSucces;
		string MESS_SCH_CRCSuccess;
		string MESS_SCH_MakeReadOnlySuccess;
		string MESS_SCH_WriteConfSucces;
		string MESS_SCH_SendData_DeviceReset;

		/// <summary>
		/// stores loaded bytes from read command
		/// </summary>
		private byte[] _loadedbytes;


		/// <summary>
		/// Static, so every CommandScheduler instance shares it. Each worker, including the tag ID
		/// poller, holds it for its whole exchange with App.CommunicatorObj, so commands never
		/// interleave on the device. Threads waiting on it are not guaranteed to get it in the
		/// order they were started.
		/// </summary>
		private static object lockIsCommProcess = new object();
		
		#endregion

		#region public

		/// <summary>
		/// Raised from the LoadedBytes setter with the new array. Handlers run on whichever thread
		/// assigns LoadedBytes, which for the read workers is a background thread, not the UI
		/// thread.
		/// </summary>
		public event EventHandler<BisTagDataChangedEventArgs> RequestReadCompleted;

		/// <summary>
		/// Last byte array produced by a data read or an LConfig read. Assigning a new array
		/// notifies twice, first through RequestReadCompleted and then through PropertyChanged.
		/// </summary>
		public byte[] LoadedBytes
		{
			get
			{
				return this._loadedbytes;
			}
			set
			{
				// Compares references, not contents: assigning the same array object again does
				// nothing, but a new array with equal bytes still raises both notifications. The
				// read workers always assign a freshly built array, so each successful read
				// notifies.
				if (value == this._loadedbytes)
				{
					return;
				}
				this._loadedbytes = value;
				// The event args are built from the stored field, so handlers see exactly the
				// array the property now holds.
				BisTagDataChangedEventArgs e = new BisTagDataChangedEventArgs(_loadedbytes);
				if (this.RequestReadCompleted != null)
				{
					this.RequestReadCompleted(this, e);
				}
				base.OnPropertyChanged("LoadedBytes");
			}
		}

		/// <summary>
		/// Constructor, starts worker thread
		/// </summary>
		public CommandScheduler()
		{
			// Starts the permanent tag ID polling thread as soon as the scheduler exists.
			// Shared_ReadTagID_Vars is already set at this point because field initializers run
			// before the constructor body.
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "CommandScheduler", "");
			Thread t = new Thread(ReadTagID_Worker);
			// This must be captured on the UI thread. The poller posts its error handling through
			// this context, and building the scheduler on a thread without a context leaves it
			// null, so those Post calls would throw NullReferenceException.
			Shared_ReadTagID_Vars.Context = SynchronizationContext.Current;
			// The thread keeps its default settings, so it is a foreground thread and keeps the
			// process alive until its loop sees DoSkipCycles, which OnDispose sets.
			t.Start(Shared_ReadTagID_Vars);
			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "CommandScheduler", "");
		}

		/// <summary>
		/// Checks if head is enabled/disabled, u.a. needed for batch processing
		/// </summary>
		/// <param name="_head"></param>
		/// <returns></returns>
		private bool Check_IsDisabled(Heads _head)
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "Check_IsDisabled", "");
			// Reads the per-head enable flags of the device parameter view model. Only the branch
			// for the requested head can return true, and a Heads value outside Head1 to Head4
			// falls through to false, so it counts as enabled.
			bool _return = false;
			if (!App.UCViewModel_ParamDevice.Head1_ON_bool && _head == Heads.Head1)
			{
				TraceMaster.TraceMessDateTime(TraceEventType.Verbose, "CommandScheduler", "Check_IsDisabled", "", "Head1 is disabled.");
				_return = true;
			}
			else if (!App.UCViewModel_ParamDevice.Head2_ON_bool && _head == Heads.Head2)
			{
				TraceMaster.TraceMessDateTime(TraceEventType.Verbose, "CommandScheduler", "Check_IsDisabled", "", "Head2 is disabled.");
				_return = true;
			}
			else if (!App.UCViewModel_ParamDevice.Head3_ON_bool && _head == Heads.Head3)
			{
				TraceMaster.TraceMessDateTime(TraceEventType.Verbose, "CommandScheduler", "Check_IsDisabled", "", "Head3 is disabled.");
				_return = true;
			}
			else if (!App.UCViewModel_ParamDevice.Head4_ON_bool && _head == Heads.Head4)
			{
				TraceMaster.TraceMessDateTime(TraceEventType.Verbose, "CommandScheduler", "Check_IsDisabled", "", "Head4 is disabled.");
				_return = true;
			}
			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "Check_IsDisabled", "");
			return _return;
		}

		#region public methods

		/// <summary>
		/// Externally called by pressing the "Read data" button. Starts another thread.
		/// </summary>
		/// <param name="_address"></param>
		/// <param name="_length"></param>
		/// <param name="_head"></param>
		/// <param name="_blockS"></param>
		public void ReadStart(uint _address, uint _length, Heads _head, BlockSize _blockS)
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "ReadStart", "");
			// The Start methods all follow this pattern. When not connected they refuse at once.
			// Otherwise they clear the status line, bundle the arguments with the caller's context
			// and hand them to a new thread. The method returns immediately, and success or
			// failure arrives later through posted StatusMessage updates.
			if (App.CommunicatorObj.IsConnected == false)
			{
				App.ViewModel_MainWindow.IsProcErr = true;
				// The message is the localized head name, the failure text and the not-connected
				// text, joined by single spaces.
				string errmess = Utility.Get_LocalizedHeadString(_head) + " " + MESS_SCH_ReadFailed + " " + MESS_SCH_NOT_Connected;
				App.ViewModel_MainWindow.StatusMessage = errmess;
				TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "ReadStart", "", errmess);
				return;
			}
			App.ViewModel_MainWindow.StatusMessage = "";
			// Address and length count bytes; ReadWorker splits them into chunks no larger than
			// MAX_IOBUFFER_SIZE.
			SharedRWParams localShared = new SharedRWParams(_address, _length, _head, _blockS);
			Thread localWk = new Thread(ReadWorker);
			// Captured on the calling thread so the worker can post UI updates back to it. A call
			// from a thread without a SynchronizationContext leaves it null.
			localShared.Context = SynchronizationContext.Current;
			localWk.Start(localShared);

			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "ReadStart", "");
		}

		/// <summary>
		/// Externally called by "LConfig data" button. Starts another thread.
		/// </summary>
		/// <param name="_head"></param>
		public void ReadStart_LConfig(Heads _head)
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "ReadStart_LConfig", "");
			if (App.CommunicatorObj.IsConnected == false)
			{
				App.ViewModel_MainWindow.IsProcErr = true;
				string errmess = Utility.Get_LocalizedHeadString(_head) + " " + this.MESS_SCH_ReadConfFailed + " " + MESS_SCH_NOT_Connected;
				App.ViewModel_MainWindow.StatusMessage = errmess;
				TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "ReadStart_LConfig", "", errmess);
				return;
			}
			App.ViewModel_MainWindow.StatusMessage = "";
			// LConfig commands take no address or length. The zeros and the small block size only
			// fill the shared parameter object, and ReadWorker_LConfig reads only Head and Context
			// from it.
			SharedRWParams localShared = new SharedRWParams(0, 0, _head, BlockSize._small);
			Thread localWk = new Thread(ReadWorker_LConfig);
			localShared.Context = SynchronizationContext.Current;
			localWk.Start(localShared);

			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "ReadStart_LConfig", "");
		}

		/// <summary>
		/// Externally called by "Write data" button. Starts another thread.
		/// </summary>
		/// <param name="_address"></param>
		/// <param name="_length"></param>
		/// <param name="_head"></param>
		/// <param name="_blockS"></param>
		public void WriteStart(uint _address, uint _length, Heads _head, BlockSize _blockS)
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "WriteStart", "");
			if (App.CommunicatorObj.IsConnected == false)
			{
				App.ViewModel_MainWindow.IsProcErr = true;
				string errmess = Utility.Get_LocalizedHeadString(_head) + " " + MESS_SCH_WriteFailed + " " + MESS_SCH_NOT_Connected;
				App.ViewModel_MainWindow.StatusMessage = errmess;

				TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "WriteStart", "", errmess);
				return;
			}
			App.ViewModel_MainWindow.StatusMessage = "";
			SharedRWParams localShared = new SharedRWParams(_address, _length, _head, _blockS);
			// The data is not passed in here. WriteWorker pulls it from the read/write data view
			// model once it holds the lock, so it writes the contents as they are at that moment.
			Thread localWk = new Thread(WriteWorker);
			localShared.Context = SynchronizationContext.Current;
			localWk.Start(localShared);

			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "WriteStart", "");
		}

		/// <summary>
		/// Externally called by "Write LConfig data" button. Starts another thread.
		/// </summary>
		/// <param name="_head"></param>
		public void WriteStart_LConfig(Heads _head)
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "WriteStart_LConfig", "");
			if (App.CommunicatorObj.IsConnected == false)
			{
				App.ViewModel_MainWindow.IsProcErr = true;
				string errmess = Utility.Get_LocalizedHeadString(_head) + " " + MESS_SCH_WriteConfFailed + " " + MESS_SCH_NOT_Connected;
				App.ViewModel_MainWindow.StatusMessage = errmess;
				TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "WriteStart_LConfig", "", errmess);
				return;
			}
			App.ViewModel_MainWindow.StatusMessage = "";
			// WriteWorker_LConfig takes the data from App.UCViewModel_Init, not from this call.
			SharedRWParams localShared = new SharedRWParams(0, 0, _head, BlockSize._small);
			Thread localWk = new Thread(WriteWorker_LConfig);
			localShared.Context = SynchronizationContext.Current;
			localWk.Start(localShared);

			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "WriteStart_LConfig", "");
		}

		/// <summary>
		/// Externally called by "Init with CRC" button. Starts another thread.
		/// </summary>
		/// <param name="_address"></param>
		/// <param name="_length"></param>
		/// <param name="_head"></param>
		/// <param name="_blockS"></param>
		public void InitDataCarrierStart(uint _address, uint _length, Heads _head, BlockSize _blockS)
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "InitDataCarrierStart", "");
			if (App.CommunicatorObj.IsConnected == false)
			{
				App.ViewModel_MainWindow.IsProcErr = true;
				string errmess = Utility.Get_LocalizedHeadString(_head) + " " + MESS_SCH_CRCFailed + " " + MESS_SCH_NOT_Connected;
				App.ViewModel_MainWindow.StatusMessage = errmess;

				TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "InitDataCarrierStart", "", errmess);
				return;
			}
			App.ViewModel_MainWindow.StatusMessage = "";
			// InitDataCarrierWorker runs the same chunked write as WriteWorker. It reads its data
			// from the CRC data view model and passes true as the last WriteData argument where
			// WriteWorker passes false.
			SharedRWParams localShared = new SharedRWParams(_address, _length, _head, _blockS);
			Thread localWk = new Thread(InitDataCarrierWorker);
			localShared.Context = SynchronizationContext.Current;
			localWk.Start(localShared);

			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "InitDataCarrierStart", "");
		}

		/// <summary>
		/// Externally called by "Make RO" button, starts the command with LConfig
		/// </summary>
		/// <param name="_head"></param>
		public void MakeReadonly_LConfigStart(Heads _head)
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "MakeReadonly_LConfigStart", "");
			if (App.CommunicatorObj.IsConnected == false)
			{
				App.ViewModel_MainWindow.IsProcErr = true;
				string errmess = Utility.Get_LocalizedHeadString(_head) + " " + MESS_SCH_MakeReadOnlyFailed + " " + MESS_SCH_NOT_Connected;
				App.ViewModel_MainWindow.StatusMessage = errmess;

				TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "MakeReadonly_LConfigStart", "", errmess);
				return;
			}
			App.ViewModel_MainWindow.StatusMessage = "";
			// new BlockSize() gives the enum's default value; MakeReadonly_LConfigWorker reads
			// only Head and Context.
			SharedRWParams localShared = new SharedRWParams(0, 0, _head, new BlockSize());
			Thread localWk = new Thread(MakeReadonly_LConfigWorker);
			localShared.Context = SynchronizationContext.Current;
			localWk.Start(localShared);

			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "MakeReadonly_LConfigStart", "");
		}

		/// <summary>
		/// Externally called by "Read Tag ID" button，just for setting status message. Absolutely no BIS communication around here
		/// </summary>
		public void ReadTagIDStart()
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "ReadTagIDStart", "");
			// Starts no thread. ReadTag_ID polling runs continuously in ReadTagID_Worker, so this
			// method only reports a not-connected error or clears the status line.
			if (App.CommunicatorObj.IsConnected == false)
			{
				App.ViewModel_MainWindow.IsProcErr = true;
				string errmess = MESS_SCH_ReadTAGIDFailed + " " + MESS_SCH_NOT_Connected;
				App.ViewModel_MainWindow.StatusMessage = errmess;
				TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "ReadTagIDStart", "", errmess);
				return;
			}
			App.ViewModel_MainWindow.StatusMessage = "";
			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "ReadTagIDStart", "");
		}

		/// <summary>
		/// checks if an error exists
		/// </summary>
		private void CheckErr()
		{
			// Turns the communicator's error flag into an exception that carries ErrorString.
			// Workers call it right after each communicator command, so device errors and local
			// exceptions end in the same catch block and get the same status reporting.
			if (App.CommunicatorObj.IsStatusErr == true)
			{
				Exception ex = new Exception(App.CommunicatorObj.ErrorString);
				throw ex;
			}
		}

		/// <summary>
		/// Parses DataString, fills loadedbytes with content
		/// </summary>
		/// <param name="loadedbytes"></param>
		void GetReadResult(out byte[] loadedbytes)
		{
			// A pending communicator error is thrown before parsing, so the DataString of a failed
			// command is not turned into bytes.
			CheckErr();
			// An empty reply yields a zero-filled 5-byte array instead of an empty one.
			if (App.CommunicatorObj.DataString == "")
			{
				loadedbytes = new byte[5];
			}
			else
			{
				// Two steps: ConvertTextToHex turns DataString into hex text, then
				// ConvertStringToHexBytes turns that text into bytes. A null result from the
				// second step is reported as a conversion error.
				String TmpString = Utility.ConvertTextToHex(App.CommunicatorObj.DataString);
				loadedbytes = Utility.ConvertStringToHexBytes(false, TmpString);
				if (loadedbytes == null)
				{
					Exception ex = new Exception("Data conversion error!");
					throw ex;
				}
			}
		}
		#endregion		

		#region public command calls

		/// <summary>
		/// Externally called by "Apply parameters" button, starts "SetParamDevice"
		/// </summary>
		/// <param name="deviceParams"></param>
		public void SetParamDeviceStart(SharedParamDeviceParams deviceParams)
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "SetParamDeviceStart", "");
			if (App.CommunicatorObj.IsConnected == false)
			{
				App.ViewModel_MainWindow.IsProcErr = true;
				// Device, network and IO-Link parameter commands carry no head, so their messages
				// have no head-name prefix.
				string errmess = this.MESS_SCH_WriteConfFailed + " " + MESS_SCH_NOT_Connected;
				App.ViewModel_MainWindow.StatusMessage = errmess;
				TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "SetParamDeviceStart", "", errmess);
				return;
			}
			App.ViewModel_MainWindow.StatusMessage = "";
			// The worker gets its own instance, and the context is set on that instance rather
			// than on the caller's object.
			SharedParamDeviceParams localShared = new SharedParamDeviceParams(deviceParams);
			Thread localWk = new Thread(SetParamDeviceWorker);
			localShared.Context = SynchronizationContext.Current;
			localWk.Start(localShared);

			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "SetParamDeviceStart", "");
		}

		/// <summary>
		/// Externally called by "LConfig read parameters" button, starts "GetParamDevice"
		/// </summary>
		public void GetParamDeviceStart()
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "GetParamDeviceStart", "");
			if (App.CommunicatorObj.IsConnected == false)
			{
				App.ViewModel_MainWindow.IsProcErr = true;
				string errmess = MESS_SCH_ReadConfFailed + " " + MESS_SCH_NOT_Connected;
				App.ViewModel_MainWindow.StatusMessage = errmess;
				TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "GetParamDeviceStart", "", errmess);
				return;
			}
			App.ViewModel_MainWindow.StatusMessage = "";
			// Starts empty. GetParamDeviceWorker replaces it with the values read from the device
			// before posting them to the device parameter view model.
			SharedParamDeviceParams localShared = new SharedParamDeviceParams();
			Thread localWk = new Thread(GetParamDeviceWorker);
			localShared.Context = SynchronizationContext.Current;
			localWk.Start(localShared);

			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "GetParamDeviceStart", "");
		}

		/// <summary>
		/// Externally called by "Apply parameters" button, starts "SetParamNetwork"
		/// </summary>
		/// <param name="netParams"></param>
		public void SetParamNetworkStart(SharedParamNetParams netParams)
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "SetParamNetworkStart", "");
			if (App.CommunicatorObj.IsConnected == false)
			{
				App.ViewModel_MainWindow.IsProcErr = true;
				string errmess = this.MESS_SCH_WriteConfFailed + " " + MESS_SCH_NOT_Connected;
				App.ViewModel_MainWindow.StatusMessage = errmess;
				TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "SetParamNetworkStart", "", errmess);
				return;
			}
			App.ViewModel_MainWindow.StatusMessage = "";
			SharedParamNetParams localShared = new SharedParamNetParams(netParams);
			Thread localWk = new Thread(SetParamNetworkWorker);
			localShared.Context = SynchronizationContext.Current;
			localWk.Start(localShared);

			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "SetParamNetworkStart", "");
		}

		/// <summary>
		/// Externally Called by "LConfig read parameters" button, starts "GetParamNetwork"
		/// </summary>
		public void GetParamNetworkStart()
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "GetParamNetworkStart", "");
			if (App.CommunicatorObj.IsConnected == false)
			{
				App.ViewModel_MainWindow.IsProcErr = true;
				string errmess = MESS_SCH_ReadConfFailed + " " + MESS_SCH_NOT_Connected;
				App.ViewModel_MainWindow.StatusMessage = errmess;
				TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "GetParamNetworkStart", "", errmess);
				return;
			}
			App.ViewModel_MainWindow.StatusMessage = "";
			// Starts empty. GetParamNetworkWorker replaces it with the values read from the
			// device.
			SharedParamNetParams localShared = new SharedParamNetParams();
			Thread localWk = new Thread(GetParamNetworkWorker);
			localShared.Context = SynchronizationContext.Current;
			localWk.Start(localShared);

			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "GetParamNetworkStart", "");
		}

		/// <summary>
		/// Externally called by "Apply parameters" button, starts "SetParamHead"
		/// </summary>
		/// <param name="_head"></param>
		/// <param name="headParams"></param>
		public void SetParamHeadStart(Heads _head, SharedParamHeadParams headParams)
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "SetParamHeadStart", "");
			if (App.CommunicatorObj.IsConnected == false)
			{
				App.ViewModel_MainWindow.IsProcErr = true;
				string errmess = Utility.Get_LocalizedHeadString(_head) + " " + this.MESS_SCH_WriteConfFailed + " " + MESS_SCH_NOT_Connected;
				// Appends instead of replacing, and this method never clears the status line. When
				// head parameters are applied to several heads in a row, their messages therefore
				// accumulate; the head workers add "|" between entries.
				App.ViewModel_MainWindow.StatusMessage += errmess;
				TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "SetParamHeadStart", "", errmess);
				return;
			}
			SharedParamHeadParams localShared = new SharedParamHeadParams(headParams);
			// Converts the Heads value to the 1-based number the worker expects. Head2, Head3 and
			// Head4 map to 2, 3 and 4, and every other value, including Head1, maps to 1.
			switch (_head)
			{
				default:
					{
						localShared.HeadNumber = 1;
						break;
					}
				case Heads.Head2:
					{
						localShared.HeadNumber = 2;
						break;
					}
				case Heads.Head3:
					{
						localShared.HeadNumber = 3;
						break;
					}
				case Heads.Head4:
					{
						localShared.HeadNumber = 4;
						break;
					}
			}
			// A disabled head is skipped silently: no thread starts and no message is added, so a
			// batch over all four heads touches only the enabled ones.
			if (Check_IsDisabled(_head) == false)
			{
				// workerParam remembers only the thread started last; threads started earlier keep
				// running and wait on the lock.
				workerParam = new Thread(SetParamHeadWorker);
				localShared.Context = SynchronizationContext.Current;
				workerParam.Start(localShared);
			}

			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "SetParamHeadStart", "");
		}

		/// <summary>
		/// Externally called by "LConfig read parameters" button, starts "GetParamHead"
		/// </summary>
		/// <param name="_head"></param>
		public void GetParamHeadStart(Heads _head)
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "GetParamHeadStart", "");
			if (App.CommunicatorObj.IsConnected == false)
			{
				App.ViewModel_MainWindow.IsProcErr = true;
				
				string errmess = Utility.Get_LocalizedHeadString(_head) + " " + MESS_SCH_ReadConfFailed + " " + MESS_SCH_NOT_Connected;
				App.ViewModel_MainWindow.StatusMessage += errmess;
				TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "GetParamHeadStart", "", errmess);
				return;
			}
			SharedParamHeadParams localShared = new SharedParamHeadParams();
			// Same mapping as SetParamHeadStart; GetParamHeadWorker later maps the number back to
			// a Heads value.
			switch (_head)
			{
				default:
					{
						localShared.HeadNumber = 1;
						break;
					}
				case Heads.Head2:
					{
						localShared.HeadNumber = 2;
						break;
					}
				case Heads.Head3:
					{
						localShared.HeadNumber = 3;
						break;
					}
				case Heads.Head4:
					{
						localShared.HeadNumber = 4;
						break;
					}
			}
			if (Check_IsDisabled(_head) == false)
			{
				workerParam = new Thread(GetParamHeadWorker);
				localShared.Context = SynchronizationContext.Current;
				workerParam.Start(localShared);
			}

			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "GetParamHeadStart", "");
		}

		/// <summary>
		/// Externally called by "Apply parameters" button，starts "SetParamIoLink"
		/// </summary>
		/// <param name="iolinkParams"></param>
		public void SetParamIolinkStart(SharedParamIoLinkParams iolinkParams)
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "SetParamIolinkStart", "");
			if (App.CommunicatorObj.IsConnected == false)
			{
				App.ViewModel_MainWindow.IsProcErr = true;
				string errmess = this.MESS_SCH_WriteConfFailed + " " + MESS_SCH_NOT_Connected;
				App.ViewModel_MainWindow.StatusMessage = errmess;
				TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "SetParamIolinkStart", "", errmess);
				return;
			}
			App.ViewModel_MainWindow.StatusMessage = "";
			SharedParamIoLinkParams localShared = new SharedParamIoLinkParams(iolinkParams);
			Thread localWk = new Thread(SetParamIoLinkWorker);
			localShared.Context = SynchronizationContext.Current;
			localWk.Start(localShared);

			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "SetParamIolinkStart", "");
		}

		/// <summary>
		/// Externally called by "LConfig read parameters" button，starts "GetParamIoLink"
		/// </summary>
		public void GetParamIoLinkStart()
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "GetParamIoLinkStart", "");
			if (App.CommunicatorObj.IsConnected == false)
			{
				App.ViewModel_MainWindow.IsProcErr = true;
				string errmess = MESS_SCH_ReadConfFailed + " " + MESS_SCH_NOT_Connected;
				App.ViewModel_MainWindow.StatusMessage = errmess;
				TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "GetParamIoLinkStart", "", errmess);
				return;
			}
			App.ViewModel_MainWindow.StatusMessage = "";
			SharedParamIoLinkParams localShared = new SharedParamIoLinkParams();
			Thread localWk = new Thread(GetParamIoLinkWorker);
			localShared.Context = SynchronizationContext.Current;
			localWk.Start(localShared);

			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "GetParamIoLinkStart", "");
		}

		/// <summary>
		/// tmp_ba must hold at least four bytes, because SetLockWorker reads its first four as the
		/// lock mask. The disabled-head check comes after the status line is cleared, so for a
		/// disabled head the status is cleared and nothing starts.
		/// </summary>
		public void SetLockStart(Heads head_en, byte[] tmp_ba)
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "SetLock", "");
			if (App.CommunicatorObj.IsConnected == false)
			{
				App.ViewModel_MainWindow.IsProcErr = true;
				string errmess = Utility.Get_LocalizedHeadString(head_en) + " " + MESS_SCH_WriteConfFailed + " " + MESS_SCH_NOT_Connected;
				App.ViewModel_MainWindow.StatusMessage += errmess;
				TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "SetLock", "", errmess);
				return;
			}
			App.ViewModel_MainWindow.StatusMessage = "";
			SharedCommand_Lock localShared = new SharedCommand_Lock(head_en, tmp_ba);
			if (Check_IsDisabled(head_en) == false)
			{
				workerParam = new Thread(SetLockWorker);
				localShared.Context = SynchronizationContext.Current;
				workerParam.Start(localShared);
			}

			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "SetLock", "");
		}

		/// <summary>
		/// Externally called by "Read IOLink Input Process Data" button, starts another thread.
		/// </summary>
		/// <param name="start_addr_i"></param>
		/// <param name="length_i"></param>
		public void Start_Read_IOLink_IN_Buffer(int start_addr_i, int length_i)
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "Start_Read_IOLink_IN_Buffer", "");
			if (App.CommunicatorObj.IsConnected == false)
			{
				App.ViewModel_MainWindow.IsProcErr = true;
				string errmess = MESS_SCH_ReadFailed + " " + MESS_SCH_NOT_Connected;
				App.ViewModel_MainWindow.StatusMessage += errmess;
				TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "Start_Read_IOLink_IN_Buffer", "", errmess);
				return;
			}
			App.ViewModel_MainWindow.StatusMessage = "";
			// Address and length are passed on unchanged; the worker allocates a reply buffer of
			// exactly length bytes.
			SharedCommand_IOL_RW localShared = new SharedCommand_IOL_RW(start_addr_i, length_i);
			workerParam = new Thread(Worker_Read_IOLink_IN_Buffer);
			localShared.Context = SynchronizationContext.Current;
			workerParam.Start(localShared);

			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "Start_Read_IOLink_IN_Buffer", "");
		}

		/// <summary>
		/// Externally called by "Write IOLink Output Process Data" button, starts another thread.
		/// </summary>
		/// <param name="start_addr_i"></param>
		/// <param name="length_i"></param>
		/// <param name="tmp_data_ba"></param>
		public void Start_Write_IOLink_OUT_Buffer(int start_addr_i, int length_i, byte[] tmp_data_ba)
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "Start_Write_IOLink_OUT_Buffer", "");
			if (App.CommunicatorObj.IsConnected == false)
			{
				App.ViewModel_MainWindow.IsProcErr = true;
				string errmess = MESS_SCH_ReadFailed + " " + MESS_SCH_NOT_Connected;
				App.ViewModel_MainWindow.StatusMessage += errmess;
				TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "Start_Write_IOLink_OUT_Buffer", "", errmess);
				return;
			}
			App.ViewModel_MainWindow.StatusMessage = "";
			// The worker sends the first length bytes of tmp_data_ba, so the array must be at
			// least that long.
			SharedCommand_IOL_RW localShared = new SharedCommand_IOL_RW(start_addr_i, length_i, tmp_data_ba);
			workerParam = new Thread(Worker_Write_IOLink_OUT_Buffer);
			localShared.Context = SynchronizationContext.Current;
			workerParam.Start(localShared);

			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "Start_Write_IOLink_OUT_Buffer", "");
		}

		/// <summary>
		/// pops up messagebox with the device reset message
		/// </summary>
		/// <returns></returns>
		public bool MessageBoxSendData()
		{
			// Shows the device-reset notice with only an OK button. It blocks until the user
			// closes the box, so it belongs on the UI thread.
			MessageBoxButton button = MessageBoxButton.OK;
			MessageBoxImage icon = MessageBoxImage.Information;
			// A result of OK or Yes returns true; any other result falls through to false.
			switch (MessageBox.Show(MESS_SCH_SendData_DeviceReset, App.MessBoxCaption, button, icon))
			{
				default:
					{
						break;
					}
				case MessageBoxResult.Yes:
				case MessageBoxResult.OK:
					{
						return true;
					}
			}
			return false;
		}


		#endregion

		#endregion

		#region override`s

		///<summary>
		/// Called when ApplicationViewModel gets closed to clear up all used ressources 
		///</summary>
		protected override void OnDispose()
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "OnDispose", "");
			// Only signals the tag ID poller and does not join its thread. The poller leaves its
			// loop at its next check of DoSkipCycles, which can come after its 200 ms sleep.
			this.Shared_ReadTagID_Vars.DoSkipCycles = true;// break worker thread
			Thread.Sleep(50);
			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "OnDispose", "");
		}
		#endregion

		#region worker methods

		#region read
		/// <summary>
		/// Used by "ReadStart" to start a serialized app thread as background worker
		/// </summary>
		/// <param name="obj"></param>
		void ReadWorker(object obj)
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "ReadWorker", "");
			// Returns without any message. If the connection dropped between ReadStart and now,
			// the status line stays as ReadStart cleared it.
			if (!App.CommunicatorObj.IsConnected)
			{
				return;
			}
			// Everything from here on holds the communication lock, so this read cannot interleave
			// with a tag ID poll or another command.
			lock (lockIsCommProcess)
			{
				SharedRWParams sharedvars = obj as SharedRWParams;
				SynchronizationContext currentcontext = sharedvars.Context;
				bool result = false;
				try
				{
					// Collects the chunk replies in order, so the final array is the concatenation
					// of all chunks.
					MemoryStream mem = new MemoryStream();
					uint CountRead = sharedvars.Length;
					uint SumRead = 0;
					// The chunk size starts at the full length and is capped at MAX_IOBUFFER_SIZE.
					if (CountRead > App.CommunicatorObj.MAX_IOBUFFER_SIZE) CountRead = App.CommunicatorObj.MAX_IOBUFFER_SIZE;
					// Example with MAX_IOBUFFER_SIZE taken as 128 and Length 300: chunks of 128
					// bytes are read at Address+0 and Address+128. The look-ahead below then
					// shrinks CountRead to 44 for the last chunk at Address+256, SumRead reaches
					// 300 and the loop ends. A Length of 0 skips the loop and yields an empty
					// array.
					while (SumRead < sharedvars.Length)
					{
						// Success is judged by CheckErr on the next line, not by the returned
						// flag.
						result = App.CommunicatorObj.ReadData(sharedvars.Address + SumRead, CountRead, sharedvars.Head, sharedvars.BlockS);
						CheckErr();
						byte[] loadedbytes;
						GetReadResult(out loadedbytes);
						// Writes exactly CountRead bytes of each reply, so a reply must be at
						// least that long; otherwise MemoryStream.Write throws and the read
						// reports that error.
						mem.Write(loadedbytes, 0, (int)CountRead);
						SumRead += CountRead;
						// Look-ahead: if one more full chunk would pass the end, the next chunk is
						// cut to what remains. After the final chunk this sets CountRead to 0, and
						// the loop condition then ends the loop.
						if ((SumRead + CountRead) > sharedvars.Length) CountRead = sharedvars.Length-SumRead;
					}
					// Setting the property raises RequestReadCompleted and PropertyChanged on this
					// worker thread, before any UI update runs.
					LoadedBytes = mem.ToArray();
					// The UI updates are posted, not sent, so they run later on the UI thread in
					// the order posted: data view first, then the error flag, then the status
					// text.
					currentcontext.Post(delegate { App.UCViewModel_RWDataManip.SetDynamicBytes(LoadedBytes); }, null);
					currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = false; }, null);
					String successmess = Utility.Get_LocalizedHeadString(sharedvars.Head) + ": " + MESS_SCH_ReadSucces;
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = successmess; }, null);
					TraceMaster.TraceMessDateTime(TraceEventType.Information, "CommandScheduler", "ReadWorker", "", successmess);
				}
				catch (Exception ex)
				{
					string errmess = Utility.Get_LocalizedHeadString(sharedvars.Head) + " " + ex.Message;
					TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "ReadWorker", "", errmess);
					// With DismisErr set, the error flag is left unchanged but the message is
					// still shown.
					if (!App.CommunicatorObj.DismisErr) currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = true; }, null);
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = errmess; }, null);
				}
			}
			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "ReadWorker", "");
		}

		/// <summary>
		/// Used by "ReadStart_LConfig" to start a serialized app thread as background worker
		/// </summary>
		/// <param name="obj"></param>
		void ReadWorker_LConfig(object obj)
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "ReadWorker_LConfig", "");
			if (!App.CommunicatorObj.IsConnected)
			{
				return;
			}
			lock (lockIsCommProcess)
			{
				SharedRWParams sharedvars = obj as SharedRWParams;
				SynchronizationContext currentcontext = sharedvars.Context;
				bool result = false;
				try
				{
					result = App.CommunicatorObj.ReadData_LConfig(sharedvars.Head);
					CheckErr();
					byte[] loadedbytes;
					GetReadResult(out loadedbytes);
					// The raw reply goes to LoadedBytes and to the data view; only the decoded
					// form goes to the init view's read-only text boxes.
					LoadedBytes = loadedbytes;
					currentcontext.Post(delegate { App.UCViewModel_RWDataManip.SetDynamicBytes(loadedbytes); }, null);
					byte[] decoded_bytes;
					// MCDecoder.Decode8bytesto5 fills decoded_bytes from the raw reply. If it
					// throws, the catch below reports the error after LoadedBytes has been set and
					// the data view update has been posted.
					MCDecoder.Decode8bytesto5(loadedbytes, out decoded_bytes);
					currentcontext.Post(delegate { App.UCView_Init.FillUpReadOnly_textboxes_from_bytearray(decoded_bytes); }, null);
					currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = false; }, null);
					String successmess = Utility.Get_LocalizedHeadString(sharedvars.Head) + ": " + MESS_SCH_ReadConfSucces;
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = successmess; }, null);
					TraceMaster.TraceMessDateTime(TraceEventType.Information, "CommandScheduler", "ReadWorker_LConfig", "", successmess);
				}
				catch (Exception ex)
				{
					string errmess = Utility.Get_LocalizedHeadString(sharedvars.Head) + " " + ex.Message;
					TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "ReadWorker_LConfig", "", errmess);
					// Unlike ReadWorker, this path sets the error flag whether or not DismisErr is
					// set.
					currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = true; }, null);
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = errmess; }, null);
				}
			}

			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "ReadWorker_LConfig", "");
		}
		#endregion

		#region write-
		/// <summary>
		/// Used by "WriteStart" to start a serialized app thread as background worker
		/// </summary>
		/// <param name="obj"></param>
		void WriteWorker(object obj)
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "WriteWorker", "");
			if (!App.CommunicatorObj.IsConnected)
			{
				return;
			}
			lock (lockIsCommProcess)
			{
				SharedRWParams sharedvars = obj as SharedRWParams;
				SynchronizationContext currentcontext = sharedvars.Context;

				// here byte coded string is converted into base16 character string 
				string data = "";
				try
				{
					// Fetched inside the lock, so the text is taken at send time. If it cannot be
					// built, the worker reports it with the incoherent-data text and returns
					// before anything is sent.
					data = App.UCViewModel_RWDataManip.GetDynamicBytes();
				}
				catch (Exception ex)
				{
					string errmess = Utility.Get_LocalizedHeadString(sharedvars.Head) + " " + MESS_SCH_IncoherentData + " " + ex.Message;
					TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "WriteWorker", "", errmess);
					currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = true; }, null);
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = errmess; }, null);
					TraceMaster.TraceMessDateTime(TraceEventType.Information, "CommandScheduler", "WriteWorker", "", errmess);
					TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "WriteWorker", "","Stop by Exception");
					return;
				}
				bool result = false;

				try
				{
					String DataBlock = "";
					// Same chunk arithmetic as ReadWorker. With a 128 limit and Length 300, blocks
					// of 128, 128 and 44 go to Address+0, Address+128 and Address+256.
					uint CountBlock = sharedvars.Length;
					uint SumWritten = 0;
					if (CountBlock > App.CommunicatorObj.MAX_IOBUFFER_SIZE) CountBlock = App.CommunicatorObj.MAX_IOBUFFER_SIZE;
					while (SumWritten < sharedvars.Length)
					{
						// Substring counts characters, so one character of data stands for one
						// unit of Length. If data has fewer characters than Length, Substring
						// throws and the write stops with that message, after any earlier blocks
						// have already been written.
						DataBlock = data.Substring((int)SumWritten, (int)CountBlock);

						// The last argument is false here and true in InitDataCarrierWorker; that
						// is the only difference between the two calls.
						result = App.CommunicatorObj.WriteData(sharedvars.Address + SumWritten, CountBlock, sharedvars.Head, sharedvars.BlockS, DataBlock, false);
						CheckErr();
        
						SumWritten += CountBlock;
						if ((SumWritten + CountBlock) > sharedvars.Length) CountBlock = sharedvars.Length - SumWritten;
					}

					// Success is posted only after every block has gone through; a failure on any
					// block skips this and reports that block's error.
					currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = false; }, null);
					String successmess = Utility.Get_LocalizedHeadString(sharedvars.Head) + ": " + MESS_SCH_WriteSucces;
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = successmess; }, null);
					TraceMaster.TraceMessDateTime(TraceEventType.Information, "CommandScheduler", "WriteWorker", "", successmess);
				}
				catch (Exception ex)
				{
					string errmess = Utility.Get_LocalizedHeadString(sharedvars.Head) + " " + ex.Message;
					TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "WriteWorker", "", errmess);
					if (!App.CommunicatorObj.DismisErr) currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = true; }, null);
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = errmess; }, null);
				}
			}
			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "WriteWorker", "");
		}

		/// <summary>
		/// Used by "WriteStart_LConfig" to start a serialized app thread as background worker
		/// </summary>
		/// <param name="obj"></param>
		void WriteWorker_LConfig(object obj)
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "WriteWorker_LConfig", "");
			if (!App.CommunicatorObj.IsConnected)
			{
				return;
			}
			lock (lockIsCommProcess)
			{
				SharedRWParams sharedvars = obj as SharedRWParams;
				SynchronizationContext currentcontext = sharedvars.Context;
				string data = "";
				// here byte coded string Init.Forms.TextBoxes is converted into base16 character string 
				try
				{
					// The whole LConfig image is sent in one call with no chunking; only Head and
					// Context are read from the shared object.
					data = App.UCViewModel_Init.GetDynamicBytes();
				}
				catch (Exception ex)
				{
					// Unlike WriteWorker, a failure to collect the data is reported without the
					// incoherent-data text.
					string errmess = Utility.Get_LocalizedHeadString(sharedvars.Head) + " " + ex.Message;
					TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "WriteWorker_LConfig", "", errmess);
					currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = true; }, null);
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = errmess; }, null);
					TraceMaster.TraceMessDateTime(TraceEventType.Information, "CommandScheduler", "WriteWorker_LConfig", "", errmess);
					TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "WriteWorker_LConfig", "");
					return;
				}
				try
				{
					bool result = App.CommunicatorObj.WriteData_LConfig(sharedvars.Head, data);
					CheckErr();
					currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = false; }, null);
					String successmess = Utility.Get_LocalizedHeadString(sharedvars.Head) + ": " + MESS_SCH_WriteConfSucces;
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = successmess; }, null);
					TraceMaster.TraceMessDateTime(TraceEventType.Information, "CommandScheduler", "WriteWorker_LConfig", "", successmess);
				}
				catch (Exception ex)
				{
					string errmess = Utility.Get_LocalizedHeadString(sharedvars.Head) + " " + ex.Message;
					TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "WriteWorker_LConfig", "", errmess);
					currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = true; }, null);
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = errmess; }, null);
				}
			}

			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "WriteWorker_LConfig", "");
		}

		/// <summary>
		/// Used by "InitDataCarrierStart" to start a serialized app thread as background worker
		/// </summary>
		/// <param name="obj"></param>
		void InitDataCarrierWorker(object obj)
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "InitDataCarrierWorker", "");
			if (!App.CommunicatorObj.IsConnected)
			{
				return;
			}
			lock (lockIsCommProcess)
			{
				SharedRWParams sharedvars = obj as SharedRWParams;
				SynchronizationContext currentcontext = sharedvars.Context;

				// here byte coded string is converted into base16 character string 
				string data = "";
				try
				{
					// Data comes from the CRC data view model; the rest of this worker mirrors
					// WriteWorker.
					data = App.UCViewModel_CRCDataManip.GetDynamicBytes();
				}
				catch (Exception ex)
				{
					string errmess = Utility.Get_LocalizedHeadString(sharedvars.Head) + " " + MESS_SCH_IncoherentData + " " + ex.Message;
					TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "InitDataCarrierWorker", "", errmess);
					currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = true; }, null);
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = errmess; }, null);
					TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "InitDataCarrierWorker", "");
					return;
				}
				bool result = false;

				try
				{
					String DataBlock = "";
					uint CountBlock = sharedvars.Length;
					uint SumWritten = 0;
					if (CountBlock > App.CommunicatorObj.MAX_IOBUFFER_SIZE) CountBlock = App.CommunicatorObj.MAX_IOBUFFER_SIZE;
					while (SumWritten < sharedvars.Length)
					{
						DataBlock = data.Substring((int)SumWritten, (int)CountBlock);

						result = App.CommunicatorObj.WriteData(sharedvars.Address + SumWritten, CountBlock, sharedvars.Head, sharedvars.BlockS, DataBlock, true);
						CheckErr();

						SumWritten += CountBlock;
						if ((SumWritten + CountBlock) > sharedvars.Length) CountBlock = sharedvars.Length - SumWritten;
					}
					currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = false; }, null);
					String successmess = Utility.Get_LocalizedHeadString(sharedvars.Head) + " " + MESS_SCH_CRCSuccess;
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = successmess; }, null);
					TraceMaster.TraceMessDateTime(TraceEventType.Information, "CommandScheduler", "InitDataCarrierWorker", "", successmess);
				}
				catch (Exception ex)
				{
					String errmess = Utility.Get_LocalizedHeadString(sharedvars.Head);
					errmess += " " + ex.Message;
					TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "InitDataCarrierWorker", "", errmess);
					// Sets the error flag regardless of DismisErr.
					currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = true; }, null);
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = errmess; }, null);
				}
			}
			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "InitDataCarrierWorker", "");
		}

		/// <summary>
		/// Used by "MakeReadonly_LConfigStart" to start a serialized 
		/// app thread as background worker
		/// </summary>
		/// <param name="obj"></param>
		void MakeReadonly_LConfigWorker(object obj)
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "MakeReadonly_LConfigWorker", "");
			if (!App.CommunicatorObj.IsConnected)
			{
				return;
			}
			lock (lockIsCommProcess)
			{
				SharedRWParams sharedvars = obj as SharedRWParams;
				SynchronizationContext currentcontext = sharedvars.Context;
				bool result = false;
				try
				{
					// A single command for the given head; no data is taken from the UI.
					result = App.CommunicatorObj.MakeReadonly_LConfig(sharedvars.Head);
					CheckErr();

					currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = false; }, null);
					String successmess = Utility.Get_LocalizedHeadString(sharedvars.Head) + ": " + MESS_SCH_MakeReadOnlySuccess;
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = successmess; }, null);
					TraceMaster.TraceMessDateTime(TraceEventType.Information, "CommandScheduler", "MakeReadonly_LConfigWorker", "", successmess);
				}
				catch (Exception ex)
				{
					string errmess = Utility.Get_LocalizedHeadString(sharedvars.Head) + " " + ex.Message;
					TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "MakeReadonly_LConfigWorker", "", errmess);
					currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = true; }, null);
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = errmess; }, null);
				}
			}

			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "MakeReadonly_LConfigWorker", "");
		}

		/// <summary>
		/// Shared state for the poller. The constructor passes this object to ReadTagID_Worker and
		/// OnDispose sets its DoSkipCycles. The poller reads DoWatch on each pass and clears it
		/// after a failed poll.
		/// </summary>
		public SharedTagIDParams Shared_ReadTagID_Vars = new SharedTagIDParams();
		/// <summary>
		/// Holds the thread from the latest head parameter, lock or IO-Link start. Each such start
		/// overwrites it, and it is null until the first one.
		/// </summary>
		public Thread workerParam = null;

		/// <summary>
		/// Used by "ReadTagIDStart" to start a serialized app thread as background worker.
		/// Note that Shared_ReadTagID_Vars is started in this class constructor
		/// </summary>
		/// <param name="obj"></param>
		void ReadTagID_Worker(object obj)
		{// this thread Read Tag IDs permanently
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "ReadTagID_Worker", "");
			bool result = false;
			// Runs for the lifetime of the scheduler. Each pass takes the communication lock and
			// either reads and shows tag info for heads 0 to 3 or, when polling is off, hides all
			// four displays. The lock is released before the 200 ms sleep, so commands can run
			// between passes.
			SharedTagIDParams sharedvars = obj as SharedTagIDParams;
			SynchronizationContext currentcontext = sharedvars.Context;

			// Reused on every pass; it is emptied at the start of each pass through its ArrayList
			// base, so a head whose tag is gone is not shown with old data.
			TagUIDList Head_UIDList = new TagUIDList();

			// string to Display taginfo
			string taginfo = "";
			string taginfo_typecode = "";
			string taginfo_capacity = "";
			string taginfo_subversion = "";
			string full_Taginfo = "";
			uint HeadNo = 0;

			// Checked once per pass; OnDispose sets DoSkipCycles to end the thread.
			while (!sharedvars.DoSkipCycles)
			{
				((ArrayList)Head_UIDList).Clear();
				lock (lockIsCommProcess)
				{


					// Reset on every pass, so the not-polling branch below always sends empty
					// texts with Hidden visibility.
					taginfo = "";
					taginfo_typecode = "";
					taginfo_capacity = "";
					taginfo_subversion = "";
					full_Taginfo = "";
					HeadNo = 0; ;
					result = false;
					Visibility Tag_info_visibility = Visibility.Hidden;

					// Polling needs both flags: DoWatch on the shared object and DoPollTagID on
					// the main window view model. The error path below clears both.
					if (sharedvars.DoWatch && App.ViewModel_MainWindow.DoPollTagID )
					{
						try
						{
							if (App.CommunicatorObj.IsConnected)
							{
								result = App.CommunicatorObj.ReadTagID(ref Head_UIDList);
							}

							// For BIS_U a second ReadTagID call follows the first into the same
							// list, and result then reflects only that second call.
							if (App.CommunicatorObj.IsConnected && App.CommunicatorObj.CurrentBIS == BISSystem.BIS_U)
							{
								result = App.CommunicatorObj.ReadTagID(ref Head_UIDList);
							}
							// Displays change only when the last read reported success; a false
							// result without an exception leaves the previous displays as they
							// were.
							if (App.CommunicatorObj.IsConnected && result)
							{
								App.ViewModel_MainWindow.IsProcErr = false;

								// display Tags in MainWindow taginfo area.
								for (HeadNo = 0; (HeadNo < 4) && (!sharedvars.DoSkipCycles); HeadNo++)
								{
									// Per-head texts are reset, so a head without a tag is sent
									// empty strings and Hidden.
									Tag_info_visibility = Visibility.Hidden;
									taginfo_typecode = "";
									taginfo = "";
									taginfo_subversion = "";

									// A head is shown only when the list has an entry at that
									// index and the entry reports a tag present; when the list is
									// shorter, the remaining heads stay hidden.
									if ((Head_UIDList != null) && (HeadNo < ((ArrayList)Head_UIDList).Count) && (Head_UIDList.At(HeadNo).isTagPresent))
									{
										full_Taginfo = Head_UIDList.At(HeadNo).CodeTagType.ToString();
							
										//split full tag_info string
										int splitpos = full_Taginfo.LastIndexOf('_');
										// Example: a type name "Type_A_12" splits at its last
										// underscore into typecode "Type_A" and subversion "12".
										// With no underscore, or one only at position 0, splitpos
										// is not positive and both parts stay empty.
										if (splitpos > 0)
										{
											taginfo_typecode += full_Taginfo.Substring(0, splitpos);
											taginfo_subversion = full_Taginfo.Substring(splitpos + 1, full_Taginfo.Length - splitpos - 1);
										}
										else
										{
											// taginfo_typecode was reset to empty above, so it
											// stays empty here.
											taginfo_typecode = taginfo_typecode ?? "";
											taginfo_subversion = "";
										}
										
										string UID_string = Head_UIDList.At(HeadNo).UID;

										// The UID is shown as received for BIS_V, and for BIS_L
										// when IsSystem_BIS_L_400_035 is set; every other system
										// passes it through ConvertTextToHex first.
										if (App.CommunicatorObj.CurrentBIS == BISSystem.BIS_V)
										{
											taginfo += UID_string;
										}
										else 
										if (App.CommunicatorObj.CurrentBIS == BISSystem.BIS_L && App.CommunicatorObj.IsSystem_BIS_L_400_035)
										{
											taginfo += UID_string;
										}
										else
										{
											taginfo += Utility.ConvertTextToHex(UID_string);
										}

										int taglengt = Head_UIDList.At(HeadNo).TagCapacity;

										// A capacity of zero or less is shown as an empty field
										// rather than "0".
										if (taglengt > 0)
										{
											taginfo_capacity = taglengt.ToString();
										}
										else
										{
											taginfo_capacity = "";
										}

										// Only this path makes a head's display visible.
										Tag_info_visibility = Visibility.Visible;
									}
									else
									{
										taginfo_capacity = "";
									}
								
									// Called for every head index in each successful pass, visible
									// or not, so displays left from earlier passes are
									// overwritten.
									App.ViewModel_MainWindow.SetTagDisplay(HeadNo, taginfo_typecode, taginfo, taginfo_subversion, taginfo_capacity, Tag_info_visibility);
								}
							}
						}
						catch (Exception ex)
						{
							String errmess = ex.Message;
							TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "ReadTagID_Worker", "", errmess);
							// Polling is switched off on both sides: DoPollTagID is posted false
							// here and DoWatch is cleared below, so polling stays off until both
							// are set again.
							currentcontext.Post(delegate { App.ViewModel_MainWindow.DoPollTagID = false; }, null);

							currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = true; }, null);
							currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = errmess; }, null);
							TraceMaster.TraceMessDateTime(TraceEventType.Information, "CommandScheduler", "ReadTagID_Worker", "", errmess);

							currentcontext.Post(delegate { App.ViewModel_MainWindow.SetTagDisplay(HeadNo, "", "", "", "", Visibility.Hidden); }, null);

							HeadNo = 0;
							sharedvars.DoWatch = false;
						}
					}
					else
						if (App.ViewModel_MainWindow != null)
						{
							// Polling is off, so every pass hides all four head displays using the
							// empty texts reset at the top of the pass. The null check covers
							// passes that run before the main window view model exists.
							for (uint i = 0; i < 4; i++)
							{
								App.ViewModel_MainWindow.SetTagDisplay(i, taginfo_typecode, taginfo, taginfo_subversion, taginfo_capacity, Tag_info_visibility);
							}
						}
				}
			// Sleeps outside the lock, so queued command workers can take it between polls.
			Thread.Sleep(200);
			}
			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "ReadTagID_Worker", "");
		}// this thread Read Tag IDs permanently
		#endregion

		#region Set/Get Param
		/// <summary>
		/// Used by "SetParamDeviceStart" to start a serialized app thread as background worker.
		/// </summary>
		/// <param name="obj"></param>
		void SetParamDeviceWorker(object obj)
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "SetParamDeviceWorker", "");
			if (!App.CommunicatorObj.IsConnected)
			{
				return;
			}
			lock (lockIsCommProcess)
			{
				SharedParamDeviceParams sharedvars = obj as SharedParamDeviceParams;
				SynchronizationContext currentcontext = sharedvars.Context;

				// Built before the try block from the snapshot that SetParamDeviceStart handed
				// over, with both reserved values passed through.
				DeviceSettings devParams = new DeviceSettings(sharedvars.DeviceParam, sharedvars.PortMode, sharedvars.Head1Enabled, sharedvars.Head2Enabled, sharedvars.Head3Enabled, sharedvars.Head4Enabled, sharedvars.Reserved1, sharedvars.Reserved2);
				bool result = false;
				try
				{
					// Success is decided by CheckErr, not by the returned flag.
					result = App.CommunicatorObj.SetDeviceParam(devParams);
					CheckErr();
					currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = false; }, null);
					String successmess = MESS_SCH_WriteSucces;
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = successmess; }, null);
					TraceMaster.TraceMessDateTime(TraceEventType.Information, "CommandScheduler", "SetParamDeviceWorker", "", successmess);
				}
				catch (Exception ex)
				{
					string errmess = ex.Message;
					TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "SetParamDeviceWorker", "", errmess);
					if (!App.CommunicatorObj.DismisErr) currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = true; }, null);
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = errmess; }, null);
				}
			}

			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "SetParamDeviceWorker", "");
		}

		/// <summary>
		/// Used by "GetParamDeviceStart" to start a serialized app thread as background worker.
		/// </summary>
		/// <param name="obj"></param>
		void GetParamDeviceWorker(object obj)
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "GetParamDeviceWorker", "");
			if (!App.CommunicatorObj.IsConnected)
			{
				return;
			}
			lock (lockIsCommProcess)
			{
				SharedParamDeviceParams sharedvars = obj as SharedParamDeviceParams;
				SynchronizationContext currentcontext = sharedvars.Context;

				bool result = false;
				try
				{
					DeviceSettings devParams = new DeviceSettings();
					result = App.CommunicatorObj.GetDeviceParam(ref devParams);
					CheckErr();

					// The values read from the device replace the local sharedvars reference. The
					// posted delegate captures the variable, and since it is reassigned before the
					// post, the UI receives the device values.
					sharedvars = new SharedParamDeviceParams(devParams.deviceParam, devParams.portMode, devParams.head1Enabled, devParams.head2Enabled, devParams.head3Enabled, devParams.head4Enabled, devParams.reserved1, devParams.reserved2);
					// Posting order sets the view model first, then the error flag, then the
					// status text.
					currentcontext.Post(delegate { App.UCViewModel_ParamDevice.SetCurrentDeviceParameters(sharedvars); }, null);
					currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = false; }, null);
					String successmess = MESS_SCH_ReadSucces;
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = successmess; }, null);
					TraceMaster.TraceMessDateTime(TraceEventType.Information, "CommandScheduler", "GetParamDeviceWorker", "", successmess);
				}
				catch (Exception ex)
				{
					string errmess = ex.Message;
					TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "GetParamDeviceWorker", "", errmess);
					if (!App.CommunicatorObj.DismisErr) currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = true; }, null);
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = errmess; }, null);
				}
			}
			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "GetParamDeviceWorker", "");
		}

		/// <summary>
		/// Used by "SetParamNetworkStart" to start a serialized app thread as background worker
		/// </summary>
		/// <param name="obj"></param>
		void SetParamNetworkWorker(object obj)
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "SetParamNetworkWorker", "");
			if (!App.CommunicatorObj.IsConnected)
			{
				return;
			}
			lock (lockIsCommProcess)
			{
				SharedParamNetParams sharedvars = obj as SharedParamNetParams;
				SynchronizationContext currentcontext = sharedvars.Context;

				NetworkSettings netParams = new NetworkSettings(sharedvars.Address, sharedvars.Netmask, sharedvars.Gateway, sharedvars.IsStatic_bool);
				bool result = false;
				try
				{
					result = App.CommunicatorObj.SetNetworkParam(netParams);
					CheckErr();
					currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = false; }, null);
					String successmess = MESS_SCH_WriteSucces;
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = successmess; }, null);
					TraceMaster.TraceMessDateTime(TraceEventType.Information, "CommandScheduler", "SetParamNetworkWorker", "", successmess);
				}
				catch (Exception ex)
				{
					string errmess = ex.Message;
					TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "SetParamNetworkWorker", "", errmess);
					if (!App.CommunicatorObj.DismisErr) currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = true; }, null);
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = errmess; }, null);
				}
			}

			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "SetParamNetworkWorker", "");
		}

		/// <summary>
		/// Used by "GetParamNetworkStart" to start a serialized app thread as background worker.
		/// </summary>
		/// <param name="obj"></param>
		void GetParamNetworkWorker(object obj)
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "GetParamNetworkWorker", "");
			if (!App.CommunicatorObj.IsConnected)
			{
				return;
			}
			lock (lockIsCommProcess)
			{
				SharedParamNetParams sharedvars = obj as SharedParamNetParams;
				SynchronizationContext currentcontext = sharedvars.Context;

				bool result = false;
				try
				{
					NetworkSettings netParams = new NetworkSettings();
					result = App.CommunicatorObj.GetNetworkParam(ref netParams);
					CheckErr();
					// Network values read from the device go to the same view model as the device
					// parameters, UCViewModel_ParamDevice.
					sharedvars = new SharedParamNetParams(netParams.address, netParams.netmask, netParams.gateway, netParams.isStatic);
					currentcontext.Post(delegate { App.UCViewModel_ParamDevice.SetCurrentNetworkParameters(sharedvars); }, null);
					currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = false; }, null);
					String successmess = MESS_SCH_ReadSucces;
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = successmess; }, null);
					TraceMaster.TraceMessDateTime(TraceEventType.Information, "CommandScheduler", "GetParamNetworkWorker", "", successmess);
				}
				catch (Exception ex)
				{
					string errmess = ex.Message;
					TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "GetParamNetworkWorker", "", errmess);
					if (!App.CommunicatorObj.DismisErr) currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = true; }, null);
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = errmess; }, null);
				}
			}

			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "GetParamNetworkWorker", "");
		}

		/// <summary>
		/// Used by "SetParamHeadStart" to start a serialized app thread as background worker.
		/// </summary>
		/// <param name="obj"></param>
		void SetParamHeadWorker(object obj)
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "SetParamHeadWorker", "");
			if (!App.CommunicatorObj.IsConnected)
			{
				return;
			}
			lock (lockIsCommProcess)
			{
				SharedParamHeadParams sharedvars = obj as SharedParamHeadParams;
				SynchronizationContext currentcontext = sharedvars.Context;
				Heads actualHead = new Heads();
				try
				{
					// Maps the head number back to a Heads value: 2, 3 and 4 map to their heads,
					// and every other number maps to Head1.
					switch (sharedvars.HeadNumber)
					{
						default:
							{
								actualHead = Heads.Head1;
								break;
							}
						case 2:
							{
								actualHead = Heads.Head2;
								break;
							}
						case 3:
							{
								actualHead = Heads.Head3;
								break;
							}
						case 4:
							{
								actualHead = Heads.Head4;
								break;
							}
					}
				}
				catch (Exception ex)
				{
					String errmess = sharedvars.HeadNumber.ToString() + " " + MESS_SCH_IncoherentData + " " + ex.Message + "|";
					TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "SetParamHeadWorker", "", errmess);
					// Head workers report through IsBatchProcErr rather than IsProcErr and set it
					// directly on this thread. Their messages are appended with a "|" separator so
					// several heads can report into one status line.
					App.ViewModel_MainWindow.IsBatchProcErr = true;
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage += errmess; }, null);
					TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "SetParamHeadWorker", "");
					return;
				}
				// Narrowing casts: DCType and CompCount_I become bytes and ParamBytelength_I
				// becomes a ushort. In C#'s default unchecked context a CompCount_I of 300 arrives
				// as 44, and a byte length of 70000 arrives as 4464.
				HeadSettings headParams = new HeadSettings(
					actualHead, 
                    sharedvars.HeadMode, 
                    (byte)sharedvars.DCType, 
                    (byte)sharedvars.CompCount_I, 
                    sharedvars.CPStatus_On_bool, 
                    sharedvars.IsCustomCmd_bool, 
                    sharedvars.ParamStartAddress_I, 
                    (ushort)sharedvars.ParamBytelength_I, 
                    sharedvars.Reserved1, 
                    sharedvars.Reserved2);
				bool result = false;
				try
				{
					result = App.CommunicatorObj.SetHeadParam(actualHead, headParams);
					CheckErr();
					// The success text is the Heads enum name, for example "Head2", then ", ", the
					// write-success text and "|".
					String successmess = actualHead.ToString()+", "+MESS_SCH_WriteSucces+"|";
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage += successmess; }, null);
					TraceMaster.TraceMessDateTime(TraceEventType.Information, "CommandScheduler", "SetParamHeadWorker", "", successmess);
				}
				catch (Exception ex)
				{
					string errmess = actualHead.ToString()+", "+ex.Message + "|";
					TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "SetParamHeadWorker", "", errmess);
					// With DismisErr set, only the batch error flag is skipped; the message is
					// still appended.
					if (!App.CommunicatorObj.DismisErr)
					{
						App.ViewModel_MainWindow.IsBatchProcErr = true;
					}
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage += errmess; }, null);
				}
			}

			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "SetParamHeadWorker", "");
		}

		/// <summary>
		/// Used by "GetParamHeadStart" to start a serialized app thread as background worker.
		/// </summary>
		/// <param name="obj"></param>
		void GetParamHeadWorker(object obj)
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "GetParamHeadWorker", "");
			if (!App.CommunicatorObj.IsConnected)
			{
				return;
			}
			lock (lockIsCommProcess)
			{
				SharedParamHeadParams sharedvars = obj as SharedParamHeadParams;
				SynchronizationContext currentcontext = sharedvars.Context;
				Heads actualHead = new Heads();
				try
				{
					switch (sharedvars.HeadNumber)
					{
						default:
							{
								actualHead = Heads.Head1;
								break;
							}
						case 2:
							{
								actualHead = Heads.Head2;
								break;
							}
						case 3:
							{
								actualHead = Heads.Head3;
								break;
							}
						case 4:
							{
								actualHead = Heads.Head4;
								break;
							}
					}
				}
				catch (Exception ex)
				{
					String errmess = sharedvars.HeadNumber.ToString() + " " + MESS_SCH_IncoherentData + " " +  ex.Message + "|";
					TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "GetParamHeadWorker", "", errmess);
					App.ViewModel_MainWindow.IsBatchProcErr = true;
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage += errmess; }, null);
					TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "GetParamHeadWorker", "");
					return;
				}
				bool result = false;
				try
				{
					HeadSettings headParams = new HeadSettings();
					// The head number handed to the UI comes from the headNo in the device reply,
					// not from the head that was asked for.
					result = App.CommunicatorObj.GetHeadParam(actualHead, ref headParams);
					CheckErr();
                    uint actualHeadNo = 0;
					// Reverse of the mapping above: Head2 to Head4 give 2 to 4, and anything else
					// gives 1.
					switch (headParams.headNo)
					{
						case Heads.Head2:
							{
								actualHeadNo = 2;
								break;
							}
						case Heads.Head3:
							{
								actualHeadNo = 3;
								break;
							}
						case Heads.Head4:
							{
								actualHeadNo = 4;
								break;
							}
						default:
							{
								actualHeadNo = 1;
								break;
							}
					}
					// compareCount and paramByteLength are widened to uint and tagType is cast to
					// the view model's enum, so the UI receives the raw values without any range
					// check.
					sharedvars = new SharedParamHeadParams(
						actualHeadNo,
                        headParams.headMode,
                        (SharedParamHeadParams.ENum_DataCarrier_Type)headParams.tagType,
                        (uint)headParams.compareCount,
                        headParams.tagPresentStatus,
                        headParams.customCmd,
                        headParams.paramStartAddress,
                        (uint)headParams.paramByteLength,
                        headParams.reserved1,
                        headParams.reserved2);
					// Posted to the head parameter view model before the success text is appended.
					currentcontext.Post(delegate { App.UCViewModel_ParamHead.SetCurrentHeadParameters(sharedvars); }, null);
					String successmess = actualHead.ToString()+", "+ MESS_SCH_ReadSucces + "|";
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage += successmess; }, null);
					TraceMaster.TraceMessDateTime(TraceEventType.Information, "CommandScheduler", "GetParamHeadWorker", "", successmess);
				}
				catch (Exception ex)
				{
					string errmess = actualHead.ToString() + ", " + ex.Message + "|";
					TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "GetParamHeadWorker", "", errmess);
					if (!App.CommunicatorObj.DismisErr)
					{
						App.ViewModel_MainWindow.IsBatchProcErr = true;
					}
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage += errmess; }, null);
				}
			}
			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "GetParamHeadWorker", "");
		}

		/// <summary>
		/// Used by "SetParamIolinkStart" to start a serialized app thread as background worker.
		/// </summary>
		/// <param name="obj"></param>
		void SetParamIoLinkWorker(object obj)
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "SetParamIoLinkWorker", "");
			if (!App.CommunicatorObj.IsConnected)
			{
				return;
			}
			lock (lockIsCommProcess)
			{
				SharedParamIoLinkParams sharedvars = obj as SharedParamIoLinkParams;
				SynchronizationContext currentcontext = sharedvars.Context;

				// Fixed 16-byte serial field: up to the first 16 characters of SerialNumber_TXT
				// become one byte each, and unused positions stay zero. "AB" becomes 0x41, 0x42
				// followed by fourteen zeros; longer text is cut at 16 characters.
				byte[] serialBArray = new byte[16];
				for (int i = 0; (i < sharedvars.SerialNumber_TXT.Length) && (i < 16); i++)
				{
					// Convert.ToByte takes the character's code, and a character above 255 makes
					// it throw OverflowException.
					serialBArray[i] = Convert.ToByte(sharedvars.SerialNumber_TXT[i]);
				}

				// HexToByte converts the vendor and device IDs from hex text, and invalid text
				// becomes an empty array rather than an error. The numeric fields are narrowed to
				// bytes.
				IoLinkSettings iolinkParams = new IoLinkSettings((byte)sharedvars.CycleTimeBase_I, (byte)sharedvars.CycleTime_I,
					(byte)sharedvars.Port4Func_I, (byte)sharedvars.Port2Func_I, (byte)sharedvars.SafeState_I,(byte)sharedvars.ValidationType_I,
					(byte)sharedvars.ParameterServer_I, (byte)sharedvars.ParameterUpload_I, (byte)sharedvars.ParameterDownload_I,
					HexToByte(sharedvars.VendorID_TXT), HexToByte(sharedvars.DeviceID_TXT), (byte)sharedvars.OutputLength_I,
					(byte)sharedvars.InputLength_I, serialBArray);

				bool result = false;
				try
				{
					result = App.CommunicatorObj.SetIoLinkParam(iolinkParams);
					CheckErr();
					currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = false; }, null);
					String successmess = MESS_SCH_WriteSucces;
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = successmess; }, null);
					TraceMaster.TraceMessDateTime(TraceEventType.Information, "CommandScheduler", "SetParamIoLinkWorker", "", successmess);
				}
				catch (Exception ex)
				{
					string errmess = ex.Message;
					TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "SetParamIoLinkWorker", "", errmess);
					if (!App.CommunicatorObj.DismisErr) currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = true; }, null);
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = errmess; }, null);
				}
			}

			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "SetParamIoLinkWorker", "");
		}

		/// <summary>
		/// Used by "GetParamIoLinkStart" to start a serialized app thread as background worker.
		/// </summary>
		/// <param name="obj"></param>
		void GetParamIoLinkWorker(object obj)
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "GetParamIoLinkWorker", "");
			if (!App.CommunicatorObj.IsConnected)
			{
				return;
			}
			lock (lockIsCommProcess)
			{
				SharedParamIoLinkParams sharedvars = obj as SharedParamIoLinkParams;
				SynchronizationContext currentcontext = sharedvars.Context;

				bool result = false;
				try
				{
					IoLinkSettings iolParams = new IoLinkSettings();
					result = App.CommunicatorObj.GetIoLinkParam(ref iolParams);
					CheckErr();
                    string vendId, devId;
                    string serialNum;
                    vendId = "";
					// Vendor and device IDs are turned back into upper-case two-digit hex, the
					// inverse of HexToByte: the bytes 0x01 and 0xAB become "01AB".
					foreach (byte tmp_b in iolParams.vendorID) vendId += string.Format("{0:X2}", tmp_b);
					devId = "";
					foreach (byte tmp_b in iolParams.deviceID) devId += string.Format("{0:X2}", tmp_b);
					serialNum = "";
					// Serial number bytes map one-to-one to characters, so zero padding from the
					// device appears as NUL characters in the text.
					foreach (byte tmp_b in iolParams.serialNumber) serialNum += Convert.ToChar( tmp_b ).ToString();

					sharedvars = new SharedParamIoLinkParams(
						iolParams.cycleTimeBase, iolParams.cycleTime, iolParams.port4Func, iolParams.port2Func,
						iolParams.safeState, iolParams.validationType, iolParams.parameterServer, 
                        iolParams.parameterUpload, iolParams.parameterDownload, vendId, devId, 
                        iolParams.outputLength, iolParams.inputLength, serialNum);
					
					currentcontext.Post(delegate { App.UCViewModel_ParamIoLink.SetCurrentIoLinkParameters(sharedvars); }, null);
					currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = false; }, null);
					String successmess = MESS_SCH_ReadSucces;
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = successmess; }, null);
					TraceMaster.TraceMessDateTime(TraceEventType.Information, "CommandScheduler", "GetParamIoLinkWorker", "", successmess);
				}
				catch (Exception ex)
				{
					string errmess = ex.Message;
					TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "GetParamIoLinkWorker", "", errmess);
					if (!App.CommunicatorObj.DismisErr) currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = true; }, null);
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = errmess; }, null);
				}
			}

			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "GetParamIoLinkWorker", "");
		}

		/// <summary>
		/// Sends the lock command for one head, using the four mask bytes supplied to SetLockStart.
		/// </summary>
		void SetLockWorker(object obj)
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "SetLockWorker", "");
			if (!App.CommunicatorObj.IsConnected)
			{
				return;
			}

			Heads currentHead = Heads.Head1;
			byte lockBits, partlock_0, partlock_1, partlock_2;

			lock (lockIsCommProcess)
			{
				SharedCommand_Lock sharedvars = obj as SharedCommand_Lock;
				SynchronizationContext currentcontext = sharedvars.Context;
                currentHead = sharedvars.Head_en;
                // Mask layout in the array: byte 0 is lockBits, and bytes 1 to 3 are partlock_0 to
                // partlock_2.
                lockBits = sharedvars.LockMask_ba[0];
                partlock_0 = sharedvars.LockMask_ba[1];
                partlock_1 = sharedvars.LockMask_ba[2];
                partlock_2 = sharedvars.LockMask_ba[3];

				bool result = false;
				try
				{
					// SetLock receives partlock_0, lockBits, partlock_2 and partlock_1 in that
					// order, which is array bytes 1, 0, 3 and 2.
					result = App.CommunicatorObj.SetLock(currentHead, partlock_0, lockBits, partlock_2, partlock_1);
					CheckErr();
					currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = false; }, null);
					String successmess = MESS_SCH_WriteSucces;
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = successmess; }, null);
					TraceMaster.TraceMessDateTime(TraceEventType.Information, "CommandScheduler", "SetLockWorker", "", successmess);
				}
				catch (Exception ex)
				{
					string errmess = ex.Message;
					TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "SetLockWorker", "", errmess);
					if (!App.CommunicatorObj.DismisErr) currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = true; }, null);
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = errmess; }, null);
				}
			}

			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "SetLockWorker", "");
		}

		/// <summary>
		/// Same structure as the other workers: DismisErr only suppresses the error flag, and the
		/// message is always posted.
		/// </summary>
		void Worker_Read_IOLink_IN_Buffer(object obj)
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "Worker_Read_IOLink_IN_Buffer", "");
			if (!App.CommunicatorObj.IsConnected)
			{
				return;
			}

			int start_addr = 0;
			int length = 0;
			byte[] CyclicInputBuffer_ba = new byte[0];
      
			lock (lockIsCommProcess)
			{
				SharedCommand_IOL_RW sharedvars = obj as SharedCommand_IOL_RW;
				SynchronizationContext currentcontext = sharedvars.Context;
				start_addr = sharedvars.Address;
				length = sharedvars.Length;
				// The buffer is sized to the requested length and filled by reference; the read
				// data goes to the IO-Link view model.
				CyclicInputBuffer_ba = new byte[length];

				bool result = false;
				try
				{
					result = App.CommunicatorObj.Read_IOLink_IN_Buffer(start_addr, length, ref CyclicInputBuffer_ba);
					CheckErr();
					// The delegate captures the variable that was passed by ref, so if
					// Read_IOLink_IN_Buffer replaced the array, the IO-Link view model receives
					// the replacement.
					currentcontext.Post(delegate { App.IOL_RW_vm_obj.Set_IOL_IN_Buffer(CyclicInputBuffer_ba); }, null);
					currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = false; }, null);
					String successmess = MESS_SCH_ReadSucces;
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = successmess; }, null);
					TraceMaster.TraceMessDateTime(TraceEventType.Information, "CommandScheduler", "Worker_Read_IOLink_IN_Buffer", "", successmess);
				}
				catch (Exception ex)
				{
					string errmess = ex.Message;
					TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "Worker_Read_IOLink_IN_Buffer", "", errmess);
					if (!App.CommunicatorObj.DismisErr) 
					{
						currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = true; }, null);
					}
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = errmess; }, null);
				}
			}

			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "Worker_Read_IOLink_IN_Buffer", "");
		}

		void Worker_Write_IOLink_OUT_Buffer(object obj)
		{
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "CommandScheduler", "Worker_Write_IOLink_OUT_Buffer", "");
			if (!App.CommunicatorObj.IsConnected)
			{
				return;
			}

			int start_addr = 0;
			int length = 0;
			byte[] CyclicOutputbuffer_ba=new byte[0];

			lock (lockIsCommProcess)
			{
				SharedCommand_IOL_RW sharedvars = obj as SharedCommand_IOL_RW;
				SynchronizationContext currentcontext = sharedvars.Context;
				
				start_addr = sharedvars.Address;
				length = sharedvars.Length;
				// The caller's buffer must hold at least length bytes, because only its first
				// length bytes are copied and sent.
				CyclicOutputbuffer_ba = new byte[length];

				for (int i = 0; i < length; i++)
				{
					CyclicOutputbuffer_ba[i] = sharedvars.Cyc_Buffer_ba[i];
				}

				bool result = false;
				try
				{
					result = App.CommunicatorObj.Write_IOLink_OUT_Buffer(start_addr, length, CyclicOutputbuffer_ba);
					CheckErr();
					currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = false; }, null);
					String successmess = MESS_SCH_WriteSucces;
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = successmess; }, null);
					TraceMaster.TraceMessDateTime(TraceEventType.Information, "CommandScheduler", "Worker_Write_IOLink_OUT_Buffer", "", successmess);
				}
				catch (Exception ex)
				{
					string errmess = ex.Message;
					TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "Worker_Write_IOLink_OUT_Buffer", "", errmess);
					if (!App.CommunicatorObj.DismisErr)
					{
						currentcontext.Post(delegate { App.ViewModel_MainWindow.IsProcErr = true; }, null);
					}
					currentcontext.Post(delegate { App.ViewModel_MainWindow.StatusMessage = errmess; }, null);
				}
			}
			TraceMaster.TraceMessDateTime(TraceEventType.Stop, "CommandScheduler", "Worker_Write_IOLink_OUT_Buffer", "");
		}

		/// <summary>
		/// Reads two hex digits per byte from left to right, so "0A1B" gives 0x0A and 0x1B. An odd
		/// trailing digit is ignored, so "0A1" gives only 0x0A, and any invalid digit makes the
		/// whole result an empty array. A null input throws NullReferenceException, because Length
		/// is read before the try block.
		/// </summary>
		private byte[] HexToByte(string HexInput)
		{
			byte[] bytes = new byte[HexInput.Length / 2];
			try
			{
				for (int i = 0; i < HexInput.Length / 2; i++)
				{
					// On a freshly zeroed array, += works as a plain assignment.
					bytes[i] += Convert.ToByte(HexInput.Substring(i * 2, 2), 16);
				}
			}
			catch
			{
				return new byte[0];
			}
			return bytes;
		}

		#endregion
		#endregion
		#region get/set/button methods

		#region language
		/// <summary>
		/// Event handler that refreshes the cached message texts from MessageStrings. Messages
		/// built afterwards use the new language; texts already posted to the status line are not
		/// retranslated.
		/// </summary>
		public void OnLanguageChanged(object sender ,EventArgs e)
		{
			try
			{
				MESS_SCH_NOT_Connected = MessageStrings.MESS_SCH_NOT_Connected;
				MESS_SCH_IncoherentData = MessageStrings.MESS_SCH_IncoherentData;
				MESS_SCH_ReadFailed = MessageStrings.MESS_SCH_ReadFailed;
				MESS_SCH_ReadConfFailed = MessageStrings.MESS_SCH_ReadConfFailed;
				MESS_SCH_WriteFailed = MessageStrings.MESS_SCH_WriteFailed;
				MESS_SCH_CRCFailed = MessageStrings.MESS_SCH_CRCFailed;
				MESS_SCH_MakeReadOnlyFailed = MessageStrings.MESS_SCH_MakeReadOnlyFailed;
				MESS_SCH_WriteConfFailed = MessageStrings.MESS_SCH_WriteConfFailed;
				MESS_SCH_ReadTAGIDFailed = MessageStrings.MESS_SCH_ReadTAGIDFailed;
				MESS_SCH_ReadSucces = MessageStrings.MESS_SCH_ReadSucces;
				MESS_SCH_ReadConfSucces = MessageStrings.MESS_SCH_ReadConfSucces;
				MESS_SCH_WriteSucces = MessageStrings.MESS_SCH_WriteSucces;
				MESS_SCH_CRCSuccess = MessageStrings.MESS_SCH_CRCSuccess;
				MESS_SCH_MakeReadOnlySuccess = MessageStrings.MESS_SCH_MakeReadOnlySuccess;
				MESS_SCH_WriteConfSucces = MessageStrings.MESS_SCH_WriteConfSucces;
				MESS_SCH_SendData_DeviceReset = MessageStrings.MESS_SCH_SendData_DeviceReset;
			}
			catch (Exception ex)
			{
				// A failure is only traced. Fields assigned before the failing one keep their new
				// text, and the rest keep their previous values.
				TraceMaster.TraceMessDateTime(TraceEventType.Warning, "CommandScheduler", "OnLanguageChanged", "", ex.Message);
			}
		}
		#endregion
		#endregion
	}
}

/*
 * Backs a parameter screen that reads and writes one device parameter chosen by id, and that sends
 * and receives the parameter-set priority, the default paramset and the active paramset.
 * SetParameter first settles two questions, whether to save the active paramset and whether to
 * switch the device to the advanced set type, from stored answers or from Yes/No/Cancel dialogs,
 * and only then writes the value. Send and Receive override ParameterSet and wrap each device call
 * in SendParameter or ReceiveParameter before raising the completion event. Priority_en is the
 * single state behind the two priority booleans.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using SyriLin;
using Elnovex.Uhf.Driver.Parameters;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.Driver.Parameters.Normal;
using Elnovex.Uhf.UhfManager.Domain;
using Elnovex.Uhf.UhfManager.Events;
using Elnovex.Uhf.UhfManager.Properties;
using Elnovex.Uhf.UhfManager.Services;
using Elnovex.Uhf.UhfManager.Utility;

// ReSharper disable InconsistentNaming

namespace Elnovex.Uhf.UhfManager.Forms.AdvancedOptions
{
	/// <summary>
	/// Values bound here go to and come from Program.Controller, and the confirmation answers
	/// persist in ConfigurationService_obj.UhfManagerSettings.
	/// </summary>
	public class ParameterPresentationModel : ParameterSet, INotifyPropertyChanged
	{
		#region Fields (7) 

		private readonly IConfigurationService ConfigurationService_obj;
		private readonly IEventAggregator EventAggregator_obj;
		private readonly IWindowService WindowService_obj;
		private readonly Factory<IMessageView> MessageViewFactory;

		/// <summary>
		/// Set only through SelectedParameter, so ParameterId always matches the last assigned
		/// parameter.
		/// </summary>
		private Parameter SelectedParameter_obj;
		/// <summary>
		/// Raw user text; IsParameterValueValid is recomputed on every assignment.
		/// </summary>
		private string ParamVal_str;

		/// <summary>
		/// Read by both priority properties and written by Send to the device.
		/// </summary>
		private AdvancedParameterSetTypeEnum Priority_en;

		#endregion Fields 

		#region Events (1) 

		public virtual event PropertyChangedEventHandler PropertyChanged;

		#endregion Events 

		#region Constructors (1) 

		public ParameterPresentationModel(IConfigurationService configurationService,
			IEventAggregator eventAggregator,
			IWindowService windowService, Factory<IMessageView> messageViewFactory)
			: base(eventAggregator)
		{
			ConfigurationService_obj = configurationService;
			EventAggregator_obj = eventAggregator;
			WindowService_obj = windowService;
			MessageViewFactory = messageViewFactory;
			// Priority starts as Normal until Receive reads the device value.
			SetPriority(AdvancedParameterSetTypeEnum.Normal);
			// First() throws if ParameterList.Parameters is empty, and assigning here also fills
			// ParameterId.
			SelectedParameter = ParameterList.Parameters.First();
		}

		#endregion Constructors 

		#region Properties (8) 

		public virtual decimal ActiveParamset { get; set; }
		public virtual decimal DefaultParamset { get; set; }

		public virtual bool IsStandardPrioritySelected
		{
			get { return Priority_en == AdvancedParameterSetTypeEnum.Normal; }
			set
			{
				// False is ignored, so clearing one option never leaves Priority_en without a
				// value; only the option set to true changes it.
				if (value) Priority_en = AdvancedParameterSetTypeEnum.Normal;
			}
		}

		public virtual bool IsAdvancedPrioritySelected
		{
			get { return Priority_en == AdvancedParameterSetTypeEnum.Advanced; }
			set
			{
				if (value) Priority_en = AdvancedParameterSetTypeEnum.Advanced;
			}
		}

		public virtual Parameter SelectedParameter
		{
			get { return SelectedParameter_obj; }
			set
			{
				SelectedParameter_obj = value;
				// Formats the id as eight uppercase hex digits, e.g. 0x1A becomes "0000001A"; a
				// null value throws here.
				ParameterId = SelectedParameter_obj.ParameterId.ToString("X8", CultureInfo.CurrentCulture);
			}
		}

		public virtual string ParameterId { get; set; }

		public virtual string ParameterValue
		{
			get { return ParamVal_str; }
			set
			{
				ParamVal_str = value;

				long parameterValueHex;
				// Accepts bare hex digits only, so "FF" gives 255 and is valid while "0xFF", empty
				// or null are invalid; sixteen digits with the top bit set, e.g.
				// "FFFFFFFFFFFFFFFF", parse to -1 and are rejected.
				if (!long.TryParse(ParameterValue, NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out parameterValueHex) || parameterValueHex < 0)
				{
					IsParameterValueValid = false;
				}
				else
				{
					IsParameterValueValid = true;
				}
			}
		}

		public virtual bool IsParameterValueValid { get; set; }

		#endregion Properties 

		#region Methods (7) 

		// Public Methods (3) 

		public void SetPriority(AdvancedParameterSetTypeEnum priority)
		{
			// Both setters run, but since each ignores false, only the one matching priority
			// changes Priority_en; any other enum value leaves it unchanged.
			IsStandardPrioritySelected = (priority == AdvancedParameterSetTypeEnum.Normal);
			IsAdvancedPrioritySelected = (priority == AdvancedParameterSetTypeEnum.Advanced);
		}

		public void SetParameter()
		{
			Program.TraceMessDateTime(TraceEventType.Start, "ParameterPresentationModel", "SetParameter", "");

			// Cancel in either dialog leaves the device untouched; the second question is not
			// asked after a first Cancel.
			var dialogResult1 = ShouldSaveActiveParamset();
			if (dialogResult1 != DialogResult.Cancel)
			{
				var dialogResult2 = ShouldSetAdvancedParamsetToReaderModule();
				if (dialogResult2 != DialogResult.Cancel)
				{
					try
					{
						// Throws FormatException for text that failed validation, which the catch
						// below turns into the error dialog.
						long parameterValueHex = long.Parse(ParameterValue, NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture);
						Program.Controller.SetParameterById(SelectedParameter.ParameterId, parameterValueHex);

						// Saving and switching the set type happen only after the value was
						// written; if the write throws, neither runs.
						if (dialogResult1 == DialogResult.Yes)
						{
							Program.Controller.SaveActiveParamset();
						}

						if (dialogResult2 == DialogResult.Yes)
						{
							Program.Controller.WriteAdvancedParameterSetType(AdvancedParameterSetTypeEnum.Advanced);
						}
					}
					catch (Exception ex)
					{
						Program.TraceMessDateTime(TraceEventType.Warning, "ParameterPresentationModel", "SetParameter", "", ex.Message);

						using (IMessageView messageView = MessageViewFactory.Create())
						{
							messageView.Title = Resources.Error;
							messageView.MainInstruction = Resources.Error;
							messageView.SecondaryInstruction = string.Format(Resources.advOptErrorSetParameterByIDTxt, SelectedParameter.ParameterName, SelectedParameter.ParameterId);
							messageView.Symbol = MessageBoxIcon.Error;
							messageView.Buttons = MessageBoxButtons.OK;
							WindowService_obj.ShowModalDialog(messageView);
						}
					}
				}
			}
			Program.TraceMessDateTime(TraceEventType.Stop, "ParameterPresentationModel", "SetParameter", "");
		}

		private DialogResult ShouldSaveActiveParamset()
		{
			// With confirmation turned off, the answer stored by an earlier dialog is reused.
			if (!ConfigurationService_obj.UhfManagerSettings.Confirmations.ConfirmSavingActiveParamsetAtSetParameterById)
			{
				// No confirmation required.
				if (ConfigurationService_obj.UhfManagerSettings.Confirmations.SaveActiveParamsetAtSetParameterById)
				{
					return DialogResult.Yes;
				}
				else
				{
					return DialogResult.No;
				}
			}
			using (IMessageView messageView = MessageViewFactory.Create())
			{
				messageView.Title = Resources.StoringSettingsTitle;
				messageView.MainInstruction = Resources.StoringSettingsMainInstruction;
				messageView.SecondaryInstruction = Resources.StoringSettingsSecondaryInstruction;
				messageView.Symbol = MessageBoxIcon.Question;
				messageView.Buttons = MessageBoxButtons.YesNoCancel;
				messageView.ShouldDisplayDontShowCheckbox = false;
				messageView.ShouldDisplaySelectionPersistanceLabel = false;
				DialogResult dialogResult = WindowService_obj.ShowModalDialog(messageView);
				// No and Cancel both store false, so a later silent run treats Cancel as No.
				ConfigurationService_obj.UhfManagerSettings.Confirmations.SaveActiveParamsetAtSetParameterById = (dialogResult == DialogResult.Yes);
				// Confirmation stays on unless the view reports DontShowAgain.
				ConfigurationService_obj.UhfManagerSettings.Confirmations.ConfirmSavingActiveParamsetAtSetParameterById = !messageView.DontShowAgain;

				return dialogResult;
			}
		}

		private DialogResult ShouldSetAdvancedParamsetToReaderModule()
		{
			// Same scheme as ShouldSaveActiveParamset, with its own pair of stored settings.
			if (!ConfigurationService_obj.UhfManagerSettings.Confirmations.ConfirmSettingDeviceModeAtSetParameterById)
			{
				// No confirmation required.
				if (ConfigurationService_obj.UhfManagerSettings.Confirmations.SetDeviceModeAtSetParameterById)
				{
					return DialogResult.Yes;
				}
				else
				{
					return DialogResult.No;
				}
			}
			using (IMessageView messageView = MessageViewFactory.Create())
			{
				messageView.Title = Resources.StoringSettingsTitle;
				messageView.MainInstruction = Resources.SetDeviceModeMainInstruction;
				messageView.SecondaryInstruction = Resources.SetDeviceModeSecondaryInstruction;
				messageView.Symbol = MessageBoxIcon.Question;
				messageView.Buttons = MessageBoxButtons.YesNoCancel;
				messageView.ShouldDisplayDontShowCheckbox = false;
				messageView.ShouldDisplaySelectionPersistanceLabel = false;
				DialogResult dialogResult = WindowService_obj.ShowModalDialog(messageView);
				ConfigurationService_obj.UhfManagerSettings.Confirmations.SetDeviceModeAtSetParameterById = (dialogResult == DialogResult.Yes);
				ConfigurationService_obj.UhfManagerSettings.Confirmations.ConfirmSettingDeviceModeAtSetParameterById = !messageView.DontShowAgain;

				return dialogResult;
			}
		}

		/// <summary>
		/// Overwrites ParameterValue with the device value, which also revalidates it.
		/// </summary>
		public void ReadParameter()
		{
			Program.TraceMessDateTime(TraceEventType.Start, "ParameterPresentationModel", "ReadParameter", "");

			try
			{
				long parameterValueHex = Program.Controller.GetParameterById(SelectedParameter.ParameterId);
				// X8 pads to at least eight digits; a negative result prints sixteen digits, e.g.
				// -1 becomes "FFFFFFFFFFFFFFFF", which the setter then marks invalid.
				ParameterValue = parameterValueHex.ToString("X8", CultureInfo.CurrentCulture);
			}
			catch (Exception ex)
			{
				Program.TraceMessDateTime(TraceEventType.Warning, "ParameterPresentationModel", "ReadParameter", "", ex.Message);

				using (IMessageView messageView = MessageViewFactory.Create())
				{
					messageView.Title = Resources.Error;
					messageView.MainInstruction = Resources.Error;
					messageView.SecondaryInstruction = string.Format(Resources.advOptErrorReadParameterByIDTxt, SelectedParameter.ParameterName, SelectedParameter.ParameterId);
					messageView.Symbol = MessageBoxIcon.Error;
					messageView.Buttons = MessageBoxButtons.OK;
					WindowService_obj.ShowModalDialog(messageView);
				}
			}
			Program.TraceMessDateTime(TraceEventType.Stop, "ParameterPresentationModel", "ReadParameter", "");
		}

		// Protected Methods (2) 

		protected override void Send()
		{
			// Writes priority, default paramset and active paramset in that order, each in its own
			// SendParameter call.
			Program.TraceMessDateTime(TraceEventType.Start, "ParameterPresentationModel", "Send", "");

			SendParameter(() =>
			{
				Program.Controller.WriteAdvancedParameterSetType(Priority_en);
				// The stored setting changes only after WriteAdvancedParameterSetType returns
				// without throwing.
				ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.AdvancedParameterSetType = Priority_en;
			}, 33, "Advanced parameter set type");

			SendParameter(() =>
			{
				// Convert.ToInt32 on a decimal rounds to nearest with ties to even, e.g. 2.5
				// becomes 2 and 3.5 becomes 4.
				Program.Controller.SetDefaultParamset(Convert.ToInt32(DefaultParamset));
			}, 67, Resources.advTabParameterLblDefParamset);

			SendParameter(() =>
			{
				Program.Controller.SetActiveParamset(Convert.ToInt32(ActiveParamset));
			}, 100, Resources.advTabParameterLblActParamset);

			// Raised after all three steps, whatever each SendParameter did with its step.
			RaiseSendCompleted(null, null);
			Program.TraceMessDateTime(TraceEventType.Stop, "ParameterPresentationModel", "Send", "");
		}

		protected override void Receive()
		{
			Program.TraceMessDateTime(TraceEventType.Start, "ParameterPresentationModel", "Receive", "");

			// These locals stay 0 when the matching read does not assign them, and that 0 is then
			// shown.
			int defaultParamset = 0;
			int activeParamset = 0;

			ReceiveParameter(() =>
				{
					ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.AdvancedParameterSetType =
						Program.Controller.ReadAdvancedParameterSetType();
					// SetPriority runs on the UI context through a synchronous Send, so the bound
					// priority options update before the next read starts.
					UI_Context.Send(state => SetPriority(ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.AdvancedParameterSetType), null);
				}, 33, "Advanced parameter set type");

			ReceiveParameter(() =>
				{
					// Only captured here; the bound DefaultParamset is set later on the UI
					// context.
					defaultParamset = Program.Controller.GetDefaultParamset();
				}, 67, Resources.advTabParameterLblDefParamset);

			ReceiveParameter(() =>
				{
					activeParamset = Program.Controller.GetActiveParamset();
				}, 100, Resources.advTabParameterLblActParamset);

			// Show new values
			UI_Context.Send(state => DefaultParamset = Convert.ToDecimal(defaultParamset), null);
			// Both paramset values are pushed together after all reads, each through a synchronous
			// UI_Context.Send.
			UI_Context.Send(state => ActiveParamset = Convert.ToDecimal(activeParamset), null);

			// Raised once after the display values are assigned.
			RaiseReceiveCompleted(null, null);
			Program.TraceMessDateTime(TraceEventType.Stop, "ParameterPresentationModel", "Receive", "");
		}

		#endregion Methods 
	}
}

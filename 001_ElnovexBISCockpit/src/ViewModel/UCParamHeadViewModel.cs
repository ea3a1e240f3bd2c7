/*
 * Moves the RFID head parameters between the four head boxes, the scheduler and the configuration
 * file. GetHeadParameter clears the status line and starts one scheduler read per head.
 * SetHeadParameter gathers the boxes through GetCurrentHeadParameters and starts one write per
 * head. ParamSerialization uses GetCurrentHeadParameters when saving and calls
 * SetCurrentHeadParameters once per stored head when opening. Head number n always belongs to box
 * n-1.
 */
using System.Collections.Generic;
using System.Windows;
using Elnovex.BIS.Enumerations;
using Elnovex.BISCockpit.ViewModel.DataManipulation;

namespace Elnovex.BISCockpit.ViewModel
{
    /// <summary>
    /// View model of the RFID parameter page: reads and writes the parameters of the four heads
    /// through the scheduler and moves them between the scheduler's parameter objects and the four
    /// head boxes (App.UCViewModel_ParamHeadBox, head n in box n-1).
    /// </summary>
    public class UCParamHeadViewModel : WorkspaceViewModel
    {
        public UCParamHeadViewModel(Window _viewObj)
        {
            ViewObj = _viewObj;
        }

        public void GetHeadParameter()
        {
            // Without a communicator nothing is started, and the status line keeps its text.
            if (App.CommunicatorObj == null) return;
            // each head appends its result to the status message
            App.ViewModel_MainWindow.StatusMessage = "";
            // Heads.Head1 + i gives the four heads in turn; it is the same offset that
            // CurrentHeadIndex in the main window view model subtracts.
            for (int i = 0; i < 4; i++)
                App.SchedulerObj.GetParamHeadStart(Heads.Head1 + i);
        }

        public void SetHeadParameter()
        {
            if (App.CommunicatorObj == null) return;
            App.ViewModel_MainWindow.StatusMessage = "";
            // heads[i] was built from box i with HeadNumber i + 1, so each write goes to the head
            // that its box shows.
            List<SharedParamHeadParams> heads = GetCurrentHeadParameters();
            for (int i = 0; i < 4; i++)
                App.SchedulerObj.SetParamHeadStart(Heads.Head1 + i, heads[i]);
        }

        public List<SharedParamHeadParams> GetCurrentHeadParameters()
        {
            List<SharedParamHeadParams> heads = new List<SharedParamHeadParams>();
            for (int i = 0; i < 4; i++)
            {
                UCParamHeadBoxModel b = App.UCViewModel_ParamHeadBox[i];
                // Values are taken from the boxes as they stand at this moment; for example, i = 2
                // reads box 2 and yields HeadNumber 3.
                heads.Add(new SharedParamHeadParams
                {
                    HeadNumber = (uint)i + 1,
                    HeadModeCRC16_bool = b.HeadModeCrc16_bool,
                    HeadModeDynamic_bool = b.HeadModeDynamic_bool,
                    HeadModeTypSrn_bool = b.HeadModeTypSrn_bool,
                    HeadModeSlowDetection_bool = b.HeadModeSlowDetection_bool,
                    HeadModeReduceTxPower_bool = b.HeadModeReduceTxPower_bool,
                    HeadModeLedOnOff_bool = b.HeadModeLedOnOff_bool,
                    DCTypeAllTypes_bool = b.IsSelectedTagType_AllTTypes_bool,
                    DCTypeMifare_bool = b.IsSelectedTagType_Mifare_bool,
                    DCTypeISO15653_bool = b.IsSelectedTagType_ISO15653_bool,
                    DCTypeEM4x02_bool = b.IsSelectedTagType_EM4x02_bool,
                    DCTypeHITAG1_bool = b.IsSelectedTagType_HITAG1_bool,
                    DCTypeHITAGS_bool = b.IsSelectedTagType_HITAGS_bool,
                    DCTypeBISC32_bool = b.IsSelectedTagType_BISC32_bool,
                    DCTypeBISC64_bool = b.IsSelectedTagType_BISC64_bool,
                    CompCount_I = b.CompCount_I,
                    CPStatus_On_bool = b.TagPresentStatus_bool,
                    IsCustomCmd_bool = b.CustomCmd_bool,
                    ParamStartAddress_I = b.ParamStartAddress_I,
                    ParamBytelength_I = b.ParamBytelength_I
                });
            }
            return heads;
        }

        public void SetCurrentHeadParameters(SharedParamHeadParams p)
        {
            // HeadNumber must lie in 1..4, because it is turned back into the box index;
            // HeadNumber 3 selects box 2.
            UCParamHeadBoxModel b = App.UCViewModel_ParamHeadBox[(int)p.HeadNumber - 1];
            b.HeadModeCrc16_bool = p.HeadModeCRC16_bool;
            b.HeadModeDynamic_bool = p.HeadModeDynamic_bool;
            b.HeadModeTypSrn_bool = p.HeadModeTypSrn_bool;
            b.HeadModeSlowDetection_bool = p.HeadModeSlowDetection_bool;
            b.HeadModeReduceTxPower_bool = p.HeadModeReduceTxPower_bool;
            b.HeadModeLedOnOff_bool = p.HeadModeLedOnOff_bool;
            // Each tag type flag is copied on its own, and nothing here keeps the all-types flag
            // and the single types exclusive.
            b.IsSelectedTagType_AllTTypes_bool = p.DCTypeAllTypes_bool;
            b.IsSelectedTagType_Mifare_bool = p.DCTypeMifare_bool;
            b.IsSelectedTagType_ISO15653_bool = p.DCTypeISO15653_bool;
            b.IsSelectedTagType_EM4x02_bool = p.DCTypeEM4x02_bool;
            b.IsSelectedTagType_HITAG1_bool = p.DCTypeHITAG1_bool;
            b.IsSelectedTagType_HITAGS_bool = p.DCTypeHITAGS_bool;
            b.IsSelectedTagType_BISC32_bool = p.DCTypeBISC32_bool;
            b.IsSelectedTagType_BISC64_bool = p.DCTypeBISC64_bool;
            b.CompCount_I = p.CompCount_I;
            // The tag present setting is named CPStatus_On_bool in the parameter object and
            // TagPresentStatus_bool in the box.
            b.TagPresentStatus_bool = p.CPStatus_On_bool;
            b.CustomCmd_bool = p.IsCustomCmd_bool;
            b.ParamStartAddress_I = p.ParamStartAddress_I;
            b.ParamBytelength_I = p.ParamBytelength_I;
        }
    }
}

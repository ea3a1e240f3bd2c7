/*
 * Shows the filter settings held by a FilterPresentationModel and edits them in place: six
 * spinners are two-way bound to the model's TID and EPC bit address and length and its RSSI
 * minimum and maximum, and two hex boxes display the model's TID and EPC byte content. The model's
 * IsEnabled_Expert flag drives whether the eight editing controls are enabled; the labels stay
 * enabled. Bindings are made in OnLoad, not in the constructor. The model raises data-changed
 * events, which only repaint the matching hex box.
 */
using System;

using System.Windows.Forms;

using Elnovex.Uhf.UhfManager.Utility;
using Elnovex.Uhf.UhfManager.Controls;

using SyriLin;

using Be.Windows.Forms;

namespace Elnovex.Uhf.UhfManager.Forms.Options
{
    public partial class FilterView : UserControl
    {
        #region フィールド／プロパティ

        public FilterPresentationModel PresentationModel_obj { get; private set; }

        #endregion


        #region コンストラクタ

        public FilterView( FilterPresentationModel presentationmodel)
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "FilterView", "DevParamView", "");

            // The model is stored before anything else, since OnLoad and both event handlers read
            // it through this property.
            this.PresentationModel_obj = presentationmodel;

            // The event subscriptions below come after this call so the handlers never run while
            // hxbEPCData and hxbTIDData are still null.
            this.InitializeComponent();

            this.PresentationModel_obj.EPC_Data_ValueChanged += this.On_EPC_Data_ValueChanged;
            this.PresentationModel_obj.TID_Data_ValueChanged += this.On_TID_Data_ValueChanged;

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "FilterView", "DevParamView", "");
        }

        #endregion


        #region イベントハンドラ：FilterView

        // 画面初期化処理
        protected override void OnLoad(EventArgs e)
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "FilterView", "OnLoad", "");

            // The base call raises the Load event first, so any Load subscriber runs before the
            // bindings below exist. The OnPropertyChanged bindings push each spinner change
            // straight into the model; the spinner ranges set in InitializeComponent limit what
            // can reach it, for example 0 to 495 for the TID start address and 0 to 496 for the
            // TID bit length.
            base.OnLoad(e);

            // 対象(TID)開始アドレス
            this.numTIDBitAddr.AddBinding( () => this.numTIDBitAddr.Value, this.PresentationModel_obj, () => this.PresentationModel_obj.TID_BitAddress, DataSourceUpdateMode.OnPropertyChanged );
            
            // 対象(TID)ビット長
            this.numTIDBitLen.AddBinding( () => this.numTIDBitLen.Value, this.PresentationModel_obj, () => this.PresentationModel_obj.TID_BitLength, DataSourceUpdateMode.OnPropertyChanged );

            // 対象(TID)ビット対象
            this.hxbTIDData.ByteProvider = new DynamicByteProvider( this.PresentationModel_obj.TID_Data_Content );
            // The 62 passed here equals the 496-bit maximum of the bit-length spinners divided by
            // 8.
            this.hxbTIDData.SetConstraints( 0, 62 );

            // 対象RSSI最小値
            this.numRSSIMin.AddBinding( () => this.numRSSIMin.Value, this.PresentationModel_obj, () => this.PresentationModel_obj.RSSI_Min, DataSourceUpdateMode.OnPropertyChanged );
            
            // 対象RSSI最大値
            this.numRSSIMax.AddBinding( () => this.numRSSIMax.Value, this.PresentationModel_obj, () => this.PresentationModel_obj.RSSI_Max, DataSourceUpdateMode.OnPropertyChanged );

            // 対象(EPC)開始アドレス
            this.numEPCAddress.AddBinding( () => this.numEPCAddress.Value, this.PresentationModel_obj, () => this.PresentationModel_obj.EPC_BitAddress, DataSourceUpdateMode.OnPropertyChanged );
            
            // 対象(EPC)ビット長
            this.numEPCLen.AddBinding( () => this.numEPCLen.Value, this.PresentationModel_obj, () => this.PresentationModel_obj.EPC_BitLength, DataSourceUpdateMode.OnPropertyChanged );

            // 対象(EPC)ビット対象
            this.hxbEPCData.ByteProvider = new DynamicByteProvider( this.PresentationModel_obj.EPC_Data_Content );

            // The EPC box gets the same limits as the TID box. The Enabled bindings that follow
            // use DataSourceUpdateMode.Never, so the expert flag only flows from the model to the
            // controls.
            this.hxbEPCData.SetConstraints( 0, 62 );

            // 下記項目はエキスパートモード独自項目のため、エキスパートモード有効以外時は無効にする。

            // 対象(TID)開始アドレス
            this.numTIDBitAddr.AddBinding( () => this.numTIDBitAddr.Enabled, this.PresentationModel_obj, () => this.PresentationModel_obj.IsEnabled_Expert, DataSourceUpdateMode.Never );

            // 対象(TID)ビット長
            this.numTIDBitLen.AddBinding( () => this.numTIDBitLen.Enabled, this.PresentationModel_obj, () => this.PresentationModel_obj.IsEnabled_Expert, DataSourceUpdateMode.Never );

            // 対象(TID)ビット対象
            this.hxbTIDData.AddBinding( () => this.hxbTIDData.Enabled, this.PresentationModel_obj, () => this.PresentationModel_obj.IsEnabled_Expert, DataSourceUpdateMode.Never );

            // 対象RSSI最小値
            this.numRSSIMin.AddBinding( () => this.numRSSIMin.Enabled, this.PresentationModel_obj, () => this.PresentationModel_obj.IsEnabled_Expert, DataSourceUpdateMode.Never );

            // 対象RSSI最大値
            this.numRSSIMax.AddBinding( () => this.numRSSIMax.Enabled, this.PresentationModel_obj, () => this.PresentationModel_obj.IsEnabled_Expert, DataSourceUpdateMode.Never );

            // 対象(EPC)開始アドレス
            this.numEPCAddress.AddBinding( () => this.numEPCAddress.Enabled, this.PresentationModel_obj, () => this.PresentationModel_obj.IsEnabled_Expert, DataSourceUpdateMode.Never );
            
            // 対象(EPC)ビット長
            this.numEPCLen.AddBinding( () => this.numEPCLen.Enabled, this.PresentationModel_obj, () => this.PresentationModel_obj.IsEnabled_Expert, DataSourceUpdateMode.Never );

            // 対象(EPC)ビット対象
            this.hxbEPCData.AddBinding( () => this.hxbEPCData.Enabled, this.PresentationModel_obj, () => this.PresentationModel_obj.IsEnabled_Expert, DataSourceUpdateMode.Never );
            

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "FilterView", "OnLoad", "");
        }

        #endregion


        #region プレゼンテーションモデルのイベントハンドラ

        // EPC絞込データ変更時
        private void On_EPC_Data_ValueChanged( object sender, EventArgs e )
        {
            // The hex box does not watch the model itself, so a change to the EPC content is shown
            // only when this handler forces a repaint from its byte provider.
            this.hxbEPCData.Invalidate();
        }
        // TID絞込データ変更時
        private void On_TID_Data_ValueChanged( object sender, EventArgs e )
        {
            // Same repaint for the TID box, driven by the model's TID_Data_ValueChanged event that
            // the constructor subscribes to.
            this.hxbTIDData.Invalidate();
        }

        #endregion

    }
}

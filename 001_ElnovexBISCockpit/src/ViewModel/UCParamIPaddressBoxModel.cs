using Elnovex.BIS.Enumerations;
using Elnovex.BISCockpit.Helpers;
using System;
using System.Windows;

namespace Elnovex.BISCockpit.ViewModel
{
	public class UCParamIPaddressBoxModel : WorkspaceViewModel
	{
        #region //-----Member-----------------------------------------------------------------------
        #region //-----Settings-----------------------------------------------------------------------

        /// <summary>
        /// Replaced as a whole by each octet setter rather than changed in place, and not announced
        /// through OnPropertyChanged.
        /// </summary>
        public System.Net.IPAddress Current_IPAddress
        {
            get
            {
                return _current_IPAddress;
            }

            private set
            {
                _current_IPAddress = value;
            }
        }
        private System.Net.IPAddress _current_IPAddress = new System.Net.IPAddress(new byte[4]);
        public int Current_IP1_i
        {
            get;
            private set;
        }

        public string Current_IP1str
        {
            get
            {
                return _current_IP1str;
            }

            set
            {
                if (value == _current_IP1str) return;

                string ipv4_1str_temp = value;
                // The previous number is passed in so that text longer than three characters keeps
                // it. The typed text is still stored in that case.
                this.Current_IP1_i = ValidateIPAddress(Current_IP1_i, ref ipv4_1str_temp);
                _current_IP1str = ipv4_1str_temp;
                byte[] bytes = Current_IPAddress.GetAddressBytes();

                bytes[0] = (byte)this.Current_IP1_i;
                Current_IPAddress = new System.Net.IPAddress(bytes);

                OnPropertyChanged("Current_IP1str");
            }
        }
        private string _current_IP1str = "";
        public int Current_IP2_i
        {
            get;
            private set;
        }

        public string Current_IP2str
        {
            get
            {
                return _current_IP2str;
            }

            set
            {
                if (value == _current_IP2str) return;

                string ipv4_2str_temp = value;
                // Follows the first octet's rules, writing byte index 1.
                this.Current_IP2_i = ValidateIPAddress(Current_IP2_i, ref ipv4_2str_temp);
                _current_IP2str = ipv4_2str_temp;
                byte[] bytes = Current_IPAddress.GetAddressBytes();

                bytes[1] = (byte)this.Current_IP2_i;
                Current_IPAddress = new System.Net.IPAddress(bytes);

                OnPropertyChanged("Current_IP2str");
            }
        }
        private string _current_IP2str = "";
        public int Current_IP3_i
        {
            get;
            private set;
        }

        public string Current_IP3str
        {
            get
            {
                return _current_IP3str;
            }

            set
            {
                if (value == _current_IP3str) return;

                string ipv4_3str_temp = value;
                // Follows the first octet's rules, writing byte index 2.
                this.Current_IP3_i = ValidateIPAddress(Current_IP3_i, ref ipv4_3str_temp);
                _current_IP3str = ipv4_3str_temp;
                byte[] bytes = Current_IPAddress.GetAddressBytes();

                bytes[2] = (byte)this.Current_IP3_i;
                Current_IPAddress = new System.Net.IPAddress(bytes);

                OnPropertyChanged("Current_IP3str");
            }
        }
        private string _current_IP3str = "";
        public int Current_IP4_i
        {
            get;
            private set;
        }

        public string Current_IP4str
        {
            get
            {
                return _current_IP4str;
            }

            set
            {
                if (value == _current_IP4str) return;

                string ipv4_4str_temp = value;
                // Follows the first octet's rules, writing byte index 3.
                this.Current_IP4_i = ValidateIPAddress(Current_IP4_i, ref ipv4_4str_temp);
                _current_IP4str = ipv4_4str_temp;
                byte[] bytes = Current_IPAddress.GetAddressBytes();

                bytes[3] = (byte)this.Current_IP4_i;
                Current_IPAddress = new System.Net.IPAddress(bytes);

                OnPropertyChanged("Current_IP4str");
            }
        }
        private string _current_IP4str = "";

        #endregion <--- Settings-----------------------------------------------------------------------

        #endregion <--- Member-----------------------------------------------------------------------

        #region //-----Constructor/Destructor/Dispose----------------------------------------------

        public UCParamIPaddressBoxModel(Window _viewObj)
        {
            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UCParamIPaddressBoxModel", "UCParamIPaddressBoxModel", "");

            ViewObj = _viewObj;

            OnLanguageChanged(null, null);

            // The octet numbers are set to 0 after OnLanguageChanged. The text fields stay empty,
            // and Current_IPAddress is already 0.0.0.0.
            Current_IP1_i = 0;
            Current_IP2_i = 0;
            Current_IP3_i = 0;
            Current_IP4_i = 0;

            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UCParamIPaddressBoxModel", "UCParamIPaddressBoxModel", "");
        }

        protected override void OnDispose()
        {
            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UCParamIPaddressBoxModel", "OnDispose", "");

            // Event-Handler
            App.View_MainWindow.RequestLanguageChange -= new EventHandler(OnLanguageChanged);

            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UCParamIPaddressBoxModel", "OnDispose", "");
        }

        #endregion <--- Constructor/Destructor/Dispose----------------------------------------------

        #region //-----Methods--------------------------------------------------------------------

        public void OnLanguageChanged(Object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns the octet number for a typed text and can rewrite the text through ref. Text
        /// over three characters returns the passed number unchanged. Otherwise int.TryParse
        /// decides. On failure, for example "ab", it returns 0 and traces a warning. On success,
        /// values up to 255 are returned, and larger ones return 255 with the text set to "255";
        /// for example, "300" yields 255.
        /// </summary>
        private int ValidateIPAddress(int ipaddress_i, ref string ipaddress_str)
        {
            // The length check comes before parsing, so "1000" keeps the old number and writes no
            // trace.
            if (ipaddress_str.Length > 3) return ipaddress_i;

            int ex_ipaddress_i      = ipaddress_i;
            bool ret_tryParse_bool  = true;

            // String in Integer umwandeln
            ret_tryParse_bool = int.TryParse(ipaddress_str, out ex_ipaddress_i);

            // Versuch scheiterte - String gibt keine Zahl her
            if (ret_tryParse_bool == false)
            {
                TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "UCParamIPaddressBoxModel", "ValidateIPAddress", "", "Invalid number: " + ipaddress_str);
                // When parsing fails, int.TryParse has set the out value to 0. The octet therefore
                // becomes 0 while the typed text is kept.
                return ex_ipaddress_i;
            }
            else
            {
                // Nur Zahlen <= 255 erlauben!
                if (ex_ipaddress_i <= 255)
                {
                    ipaddress_i = ex_ipaddress_i;
                }
                else
                {
                    ipaddress_i = 255;
                    ipaddress_str = "255";
                }

                return ipaddress_i;
            }
        }

        #endregion <--- Methods--------------------------------------------------------------------
    }



}

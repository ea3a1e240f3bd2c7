/*
 * Declares controller state: default account name strings, the culture, the active protocol type,
 * command-sending and mode flags, the selected head index and the current request type name. Every
 * field is static, so all Controller instances share one set of values, and each value sits next
 * to its own plain object used as a lock target.
 */
using System;
using System.IO.Ports;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.Driver.Parameters.Normal;
using System.Windows.Forms;
using System.Globalization;

namespace Elnovex.Uhf.Driver
{
    public partial class Controller
    {
        #region SynchronisationFields
        #region Standard Settings
        /// <summary>
        /// These strings are static but not readonly, so any code that can reach them can reassign
        /// them at runtime; DEFAULT_USER_NAME_STR is public.
        /// </summary>
        public static string DEFAULT_USER_NAME_STR = "user";
        internal static string DEFAULT_EXPERT_NAME_STR = "expert";
        internal static string DEFAULT_ADMIN_NAME_STR = "admin";
        internal static string DEFAULT_ADMIN_NAME2_STR = "admin_default";
        internal static string DEFAULT_USER_PASSWORD_STR = "user";

        private static object Lock_CurrentCult = new object();
        /// <summary>
        /// The culture starts as the invariant culture.
        /// </summary>
        private static CultureInfo _currentCult = CultureInfo.InvariantCulture;
        #endregion Standard Settings

        #region ProtocolSpecific

        #region Protocol

        private static Object Lock_ICurr_ProtocolType = new Object();
        /// <summary>
        /// Starts as undefined; while it stays so, the protocol-branched SYS_ methods send nothing
        /// and their readers return 0.
        /// </summary>
        private static ENum_ProtocolType _curr_ProtocolType = ENum_ProtocolType.undefined;

        #endregion Protocol

        #region CommandSending

        private static object Lock_CommandSending = new object();
        private static bool _isCommandSending = false;
        #endregion CommandSending

        #region Is007_Protocol

        private static Object Lock_Is007_Protocol = new Object();
        private static bool _is007_Protocol = false;

        #endregion Is007_Protocol

        #region BIS_U6127_Connected

        private static Object Lock_BIS_U61xx_Connected = new Object();
        private static bool _isBIS_U_61xx_Connected = false;

        #endregion BIS_U6127_Connected

        #region BIS_U61xx_AsyncMode

        private static Object Lock_BIS_U61xx_AsyncMode = new Object();
        private static bool _isBIS_U_61xx_AsyncMode = false;

        #endregion BIS_U61xx_AsyncMode

        #region UHF_Head

        private static Object Lock_UHF_Head = new Object();
        /// <summary>
        /// The head index starts at 0 and the request type name starts empty.
        /// </summary>
        private static int _current_UHF_Head = 0;

        #endregion UHF_Head

        #region CurrentRequestTypeName

        private static Object Lock_CurrentRequestTypeNam = new Object();
        private static string _currentRequestTypeName = string.Empty;

        #endregion CurrentRequestTypeName

        #endregion ProtocolSpecific

        #endregion SynchronisationFields
    }
}

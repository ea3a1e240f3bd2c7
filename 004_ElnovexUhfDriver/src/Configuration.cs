using Elnovex.Uhf.Driver.Parameters.Normal;

namespace Elnovex.Uhf.Driver
{
    /// <summary>
    /// Reader settings shared by the controller and the request/response classes (one per process).
    /// </summary>
    internal sealed class Configuration
    {
        public static readonly Configuration Instance = new Configuration();

        private Configuration()
        {
            TidLength = Constants.DEFAULT_TID_LEN;
            UserDataLength = Constants.DEFAULT_UDATA_LEN;
        }

        public MessageTerminatorTypeEnum MessageTerminatorType { get; set; }

        public int UserDataLength { get; set; }

        public int TidLength { get; set; }

        public int EpcLength { get; set; }

        public int MaxTagCount { get; set; }

        public EpcTypeEnum EpcType { get; set; }
    }
}

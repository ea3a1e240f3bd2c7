/*
 * Shared constants: a named exception-handling policy, a fixed port number, allowed port and
 * antenna power ranges, and a blink setting.
 */
namespace Elnovex.Uhf.UhfManager
{
    public static class Constants
    {
        public const string DefaultExceptionHandlingPolicy = "Default Policy";

        public const int LantronixPort = 30718;

        public const double MinPortPower = 0;
        public const double MaxPortPower = 30;

        public const double MinAntennaPower = 7;
        public const double MaxAntennaPower = 36;

        public const int BlinkFrequency = 200;
    }
}

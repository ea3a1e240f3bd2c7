/*
 * Builds a display string such as "V1.2.3" from the entry assembly's major, minor and build
 * numbers, leaving out the revision.
 */
using System;
using System.Reflection;
 
namespace Elnovex.Uhf.UhfManager.Utility
{
    public static  class Version
    {
        public static string GetVersionString()
        {
            var v = Assembly.GetEntryAssembly().GetName().Version;
            return string.Format("V{0}.{1}.{2}", v.Major, v.Minor, v.Build);
        }
    }
}

/*
 * Deletes per-user settings folders: each subfolder under a vendor folder in local application
 * data whose path contains a given name, then one fixed roaming folder. Each step has its own try,
 * so a failure in the first still lets the second run.
 */
using System;
using System.IO;
using System.Linq;

namespace CleanUpSettings
{
    class Program
    {
        static void Main(string[] args)
        {
            String path = "";
            try
            {
                path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                path += "\\Elnovex";
                var dirList = Directory.EnumerateDirectories(path).Select(dir => dir);
                foreach (var dir in dirList)
                {
                    // The match is case-sensitive and searches the whole path, so folder names
                    // with extra text also match.
                    if (dir.IndexOf("Elnovex.BIS.Cockpit") > -1)
                        Directory.Delete(dir, true);
                }
            }
            catch (Exception) { }
            try
            {
                path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                path += "\\Elnovex\\BISCockpit";
                // A missing folder throws, and the empty catch simply ends the program quietly.
                Directory.Delete(path, true);
            }
            catch (Exception) { }
        }
    }
}

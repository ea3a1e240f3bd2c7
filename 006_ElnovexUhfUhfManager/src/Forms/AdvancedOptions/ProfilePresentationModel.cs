/*
 * Turns a ProfileData into an Id and a display text for a profile list. Under the UHF_IOL protocol
 * the description is shown unchanged. Otherwise a description of exactly three '/'-separated parts
 * is reformatted through a resource template; any other shape leaves DisplayName null.
 */
using System;
using System.Text.RegularExpressions;
using Elnovex.Uhf.Driver.Parameters.Advanced;

namespace Elnovex.Uhf.UhfManager.Forms.AdvancedOptions
{
    public class ProfilePresentationModel
    {
        #region Fields

        /// <summary>
        /// Matches the first run of one to three digits, so "250ms" gives "250" and "1234" gives
        /// "123".
        /// </summary>
        private static readonly Regex format = new Regex("[0-9]{1,3}");
            
        #endregion

        public ProfilePresentationModel()
        {
             
        }


        public ProfilePresentationModel(ProfileData profile_item)
        {
            this.Id = profile_item.ProfileNumber;
            if (SyriLin.Program.Curr_ProtocolType == Driver.ENum_ProtocolType.UHF_IOL)
            {
                this.DisplayName = profile_item.Description;
            }
            else
            {
                var splitStr = profile_item.Description.Split('/');
                if (splitStr.Length == 3)
                {
                    ushort awares = ExtractByte(splitStr[0]);
                    ushort stanby = ExtractByte(splitStr[1]);
                    var   mode    = splitStr[2];
                    // The template receives the second part first, then the first part, then the
                    // unparsed third part.
                    this.DisplayName = string.Format(Properties.Resources.ProfileDisplayName, stanby, awares, mode);
                }
            }
        }


        public int Id { get; set;}

        public string DisplayName { get; set; }

        /// <summary>
        /// A string with no digits yields an empty match, ushort.Parse throws, and the result
        /// becomes 0xFFFF with a warning trace. Three digits are at most 999, so a match always
        /// fits in a ushort.
        /// </summary>
        private static ushort ExtractByte(string s)
        {
            ushort n = 0;
            string myTrace;
            try
            {
                n = ushort.Parse(format.Match(s).Value);
            }
            catch (Exception ex)
            {
                n = 0xFFFF;
                myTrace = "unavailable incoming string: ";
                myTrace += s;
                myTrace += ", the value has set to:";
                myTrace += n.ToString();
                myTrace += ", catch exception: ";
                myTrace += ex.Message;
                SyriLin.Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, new string[] { "ProfilePresentationModel", "ExtractByte", "", myTrace });
            }
            return n;
        }
    }
}

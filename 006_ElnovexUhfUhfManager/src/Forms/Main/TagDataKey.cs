using System;

namespace Elnovex.Uhf.UhfManager.Forms.Main
{
    /// <summary>
    /// The key class for maintaining unique tags
    /// in Main Form and Tag Overview Tab
    /// </summary>
    public class TagDataKey
    {
        /// <summary>
        /// constructor
        /// </summary>
        public TagDataKey()
        {
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="tag">tag data</param>
        public TagDataKey(Driver.Parameters.Normal.TagData tag)
        {
            // Banks the tag lacks stay null, unlike an empty read, which gives an empty string.
            // BitConverter writes bytes as dashed hex, e.g. {0x0A,0x1B} becomes "0A-1B".
            if (tag.ContainsEpc)
            {
                EPC = BitConverter.ToString(tag.GetEpc());
            }
            if (tag.ContainsTid)
            {
                TID = BitConverter.ToString(tag.GetTagId());
            }
            if (tag.ContainsUserData)
            {
                UserData = BitConverter.ToString(tag.GetUserData());
            }
        }

        /// <summary>
        /// Changing a property after the key is stored in a hash-based collection makes that entry
        /// unfindable.
        /// </summary>
        public string EPC { get; set; }

        public string TID { get; set; }

        public string UserData { get; set; }

        /// <summary>
        /// comparison of key objects
        /// </summary>
        /// <param name="obj">object to comparision</param>
        /// <returns>JA/NEIN</returns>
        public override bool Equals(Object obj)
        {
            // Exact type match, so a derived key never equals a base TagDataKey, which keeps
            // Equals symmetric.
            if (obj == null || GetType() != obj.GetType()) return false;

            TagDataKey tagDataKey = (TagDataKey)obj;

            // String == compares text, and two nulls are equal, so a bank missing on both tags
            // matches but a missing bank never matches a read one.
            return EPC == tagDataKey.EPC && TID == tagDataKey.TID && UserData == tagDataKey.UserData;
        }

        /// <summary>
        /// GetHashCode
        /// </summary>
        public override int GetHashCode()
        {
            // Null fields add nothing, so equal keys always get equal hashes.
            int result = 0;
            if (EPC != null)
            {
                result ^= EPC.GetHashCode();
            }
            if (TID != null)
            {
                result ^= TID.GetHashCode();
            }
            if (UserData != null)
            {
                result ^= UserData.GetHashCode();
            }
            return result;
        }
    }
}

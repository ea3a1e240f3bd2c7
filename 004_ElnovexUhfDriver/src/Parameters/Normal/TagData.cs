/*
 * Carries one tag read: the antenna port, flags saying whether EPC, TID and user data are present,
 * and the three byte arrays. Everything except RSSI is fixed at construction, and the flags are
 * stored as passed rather than derived from the arrays.
 */
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    public class TagData
    {
        public TagData(int antennaPort, bool containsEpc, bool containsTid, bool containsUserData, byte[] epc, byte[] tagId, byte[] userData)
        {
            AntennaPort = antennaPort;
            ContainsEpc = containsEpc;
            ContainsTid = containsTid;
            ContainsUserData = containsUserData;
            this.epc = epc;
            this.tagId = tagId;
            this.userData = userData;
        }

        public int AntennaPort
        {
            get; private set;
        }

        public bool ContainsEpc
        {
            get; private set;
        }

        public bool ContainsTid
        {
            get; private set;
        }

        public bool ContainsUserData
        {
            get; private set;
        }

        public int RSSI
        {
            get; set;
        }

        /// <summary>
        /// Returns the array passed to the constructor, not a copy, so changes made by either side
        /// are shared.
        /// </summary>
        public byte[] GetEpc()
        {
            return epc;
        }

        public byte[] GetTagId()
        {
            return tagId;
        }

        public byte[] GetUserData()
        {
            return userData;
        }

        #region Variable transform
        private byte[] epc;
        private byte[] tagId;
        private byte[] userData;
        #endregion
    }
}

using System.Collections;

namespace Elnovex.BIS.Enumerations
{
    /// <summary>The tag a head reported in a tag ID read.</summary>
    public class TagUID
    {
        public bool isTagPresent;
        public string ERRMess;
        public Heads Head { get; private set; }
        public CodeTagType CodeTagType { get; private set; }
        public string UID { get; private set; }
        /// <summary>Memory size in bytes; -1 where the reader does not tell it.</summary>
        public int TagCapacity { get; private set; }

        public TagUID(StatusByte Status, bool isTagPresent, CodeTagType CodeTagType, Heads Head, int DeviceNumber, string UID, int TagCapacity, string ERRMess)
        {
            this.isTagPresent = isTagPresent;
            this.CodeTagType = CodeTagType;
            this.Head = Head;
            this.UID = UID;
            this.TagCapacity = TagCapacity;
            this.ERRMess = ERRMess;
        }
    }

    /// <summary>The tags found by a tag ID read.</summary>
    public class TagUIDList : ArrayList
    {
        public TagUID At(uint Index)
        {
            return (TagUID)this[(int)Index];
        }
    }
}

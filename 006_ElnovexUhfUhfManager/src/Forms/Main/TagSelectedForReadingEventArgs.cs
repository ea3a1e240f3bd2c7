/*
 * Carries the data type and ID string of a tag chosen for reading, both set by the constructor and
 * read-only outside.
 */
using Elnovex.Uhf.Driver.Parameters.Normal;

namespace Elnovex.Uhf.UhfManager.Forms.Main
{
    public class TagSelectedForReadingEventArgs 
    {
        public TagSelectedForReadingEventArgs(TagDataTypeEnum tagDataType, string id)
        {
            TagDataType = tagDataType;
            Id = id;
        }

        public TagDataTypeEnum TagDataType { get; private set; }
        public string Id { get; private set; }
    }
}

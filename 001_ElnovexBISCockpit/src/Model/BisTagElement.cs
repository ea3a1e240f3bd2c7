using System.Xml.Serialization;

namespace Elnovex.BISCockpit.Model
{
    /// <summary>
    /// One entry of the tag map: a named range of the tag memory (address, length) shown in a
    /// format (the HEX, BCD or ASCII option text), with the value decoded from the last read.
    /// </summary>
    public class BisTagElement
    {
        [XmlAttribute("bistagElementName")] public string BistagElementName { get; set; }
        [XmlAttribute("bistagElementAddress")] public int BistagElementAddress { get; set; }
        [XmlAttribute("bistagElementLength")] public int BistagElementLength { get; set; }
        [XmlAttribute("bistagElementFormat")] public string BistagElementFormat { get; set; }
        [XmlAttribute("isAvailable")] public bool IsAvailable { get; set; }
        [XmlIgnore] public string BistagElementData { get; set; }
        [XmlIgnore] public bool BistagErrFlag { get; set; }

        public static BisTagElement CreateBisTagElement(int length, string name, bool isAvailable, int address, string format)
        {
            return new BisTagElement { BistagElementLength = length, BistagElementName = name, IsAvailable = isAvailable,
                                       BistagElementAddress = address, BistagElementFormat = format };
        }
    }
}

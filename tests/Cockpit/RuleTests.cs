using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Elnovex.BISCockpit.DataAccess;
using Elnovex.BISCockpit.Model;
using Elnovex.BISCockpit.ViewModel.DataManipulation;
using Xunit;

namespace Elnovex.Tests.Cockpit
{
    /// <summary>
    /// The files and rules the screens rest on, reached without WPF types: the XML file of the
    /// tag map and the byte blocks the parameters travel in.
    /// </summary>
    public class RuleTests
    {
        /// <summary>Saves to a file and loads it back with XmlSerializer, as the file jobs do.</summary>
        static T SaveAndLoad<T>(T value)
        {
            var ser = new XmlSerializer(typeof(T));
            string file = Path.GetTempFileName();
            try
            {
                using (var stream = new FileStream(file, FileMode.Create)) ser.Serialize(stream, value);
                using (FileStream stream = File.OpenRead(file)) return (T)ser.Deserialize(stream);
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void HeadParams_ByteBlock()
        {
            var p = new SharedParamHeadParams { HeadNumber = 2, HeadModeCRC16_bool = true, HeadModeLedOnOff_bool = true, DCTypeBISC64_bool = true,
                CompCount_I = 26, CPStatus_On_bool = true, ParamStartAddress_I = 512, ParamBytelength_I = 64 };
            Assert.Equal("221311A100005120064", Encoding.ASCII.GetString(p.ParamBytes_ba, 0, 19));
            var q = new SharedParamHeadParams { ParamBytes_ba = (byte[])p.ParamBytes_ba.Clone() };
            Assert.Equal("2 33 BIS_C_64_Byte 26 True False 512 64", string.Join(" ", q.HeadNumber, q.HeadMode, q.DCType, q.CompCount_I,
                q.CPStatus_On_bool, q.IsCustomCmd_bool, q.ParamStartAddress_I, q.ParamBytelength_I));
            Assert.True(q.HeadModeCRC16_bool && q.HeadModeLedOnOff_bool && q.DCTypeBISC64_bool && !q.HeadModeDynamic_bool);
        }

        /// <summary>A copy (Apply parameters) and a saved and loaded configuration keep the head's byte block.</summary>
        [Fact]
        public void HeadParams_CopyAndSavedFileKeepTheByteBlock()
        {
            var p = new SharedParamHeadParams { HeadNumber = 2, HeadModeCRC16_bool = true, HeadModeLedOnOff_bool = true, DCTypeBISC64_bool = true,
                CompCount_I = 26, CPStatus_On_bool = true, ParamStartAddress_I = 512, ParamBytelength_I = 64 };
            string block = Encoding.ASCII.GetString(p.ParamBytes_ba);
            Assert.Equal(block, Encoding.ASCII.GetString(new SharedParamHeadParams(p).ParamBytes_ba));
            Assert.Equal(block, Encoding.ASCII.GetString(SaveAndLoad(p).ParamBytes_ba));
        }

        [Fact]
        public void NetParams_ByteBlock()
        {
            var p = new SharedParamNetParams(new byte[] { 192, 168, 1, 20 }, new byte[] { 255, 255, 255, 0 }, new byte[] { 192, 168, 1, 1 }, false);
            Assert.Equal("c0a80114ffffff00c0a801011", Encoding.ASCII.GetString(p.ParamBytes_ba).ToLower());
            var q = new SharedParamNetParams { ParamBytes_ba = (byte[])p.ParamBytes_ba.Clone() };
            Assert.Equal(new byte[] { 192, 168, 1, 20, 255, 255, 255, 0, 192, 168, 1, 1 }, q.Address.Concat(q.Netmask).Concat(q.Gateway));
            Assert.False(q.IsStatic_bool);
        }

        /// <summary>The App tab's tag map, saved to and loaded from LastDataset.xml as MainWindowViewModel does.</summary>
        [Fact]
        public void TagMap_SavedAndLoaded()
        {
            var map = new BisTagElementRepository();
            map.AddBisTagElement(BisTagElement.CreateBisTagElement(4, "Serial", true, 16, "HEX"));
            map.AddBisTagElement(BisTagElement.CreateBisTagElement(2, "Batch", false, 20, "BCD"));
            Assert.Equal("Serial 16 4 HEX True|Batch 20 2 BCD False", string.Join("|", SaveAndLoad(map).BISTagElementList.Select(e =>
                e.BistagElementName + " " + e.BistagElementAddress + " " + e.BistagElementLength + " " + e.BistagElementFormat + " " + e.IsAvailable)));
        }
    }
}

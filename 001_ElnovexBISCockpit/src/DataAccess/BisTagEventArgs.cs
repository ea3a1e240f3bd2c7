/*
 * Event data classes carrying a raw byte array, the parameters for a hex view refresh, and a pair
 * of read-mode flags; each value is fixed in its constructor and exposed read-only.
 */
using System;

namespace Elnovex.BISCockpit.DataAccess
{
    public class BisTagDataChangedEventArgs : EventArgs
    {
        public byte[] BISTagData { get; private set; }

        public BisTagDataChangedEventArgs(byte[] bistagdata)
        {
            // Stores the caller's array reference, so later changes to that array are visible to
            // handlers.
            this.BISTagData = bistagdata;
        }
    }
    public class RefreshHexBoxEventArgs : EventArgs
    {
        public int StartAddress { get; private set; }
        public int ByteLength { get; private set; }
        public bool IsDecimal { get; private set;} 
        public int BytesPerLine { get; private set; } 
              /// <summary>
              /// The argument order differs from the property order: the decimal flag comes first,
              /// ahead of start address, length and bytes per line.
              /// </summary>
              public RefreshHexBoxEventArgs(bool _isDecimal, int _startAddress, int _byteLength, int _bytesPerLine)
        {
            this.StartAddress = _startAddress;
            this.ByteLength = _byteLength;
            this.IsDecimal = _isDecimal;
            this.BytesPerLine = _bytesPerLine;
        }
    }

    public class ReadModeChangedEventArgs : EventArgs
    {
        public bool IsReadMode { get; private set; }
        public bool IsSystem_BIS_L_400_035 { get; private set; }
        public ReadModeChangedEventArgs(bool _isReadMode, bool _isSystem_BIS_L_400_035)
        {
            this.IsReadMode = _isReadMode;
            this.IsSystem_BIS_L_400_035 = _isSystem_BIS_L_400_035;
        }
    }
}

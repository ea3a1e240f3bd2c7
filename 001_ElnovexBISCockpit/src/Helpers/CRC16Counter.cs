namespace Elnovex.BISCockpit.Helpers
{
    /// <summary>
    /// CRC-16 of the read-only data (polynomial 0x1021, start value 0xFFFF, no reflection).
    /// </summary>
    public class CRC16Counter
    {
        /// <summary>
        /// Appends the CRC of the array to it, high byte first.
        /// </summary>
        public void CalcAppendCRC(ref byte[] data)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in data)
            {
                crc ^= (ushort)(b << 8);
                for (int i = 0; i < 8; i++)
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            int n = data.Length;
            System.Array.Resize(ref data, n + 2);
            data[n] = (byte)(crc >> 8);
            data[n + 1] = (byte)crc;
        }
    }
}

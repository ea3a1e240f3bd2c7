using System;
using System.Collections;
using System.Collections.Generic;

namespace Elnovex.BISCockpit.Helpers
{
  class MCDecoder
  {
    private const int DISPLAY_BYTESCOUNT = 5;
    private const int MC_CODED_BYTESCOUNT = 8;
    private const int MC_CODED_BITMAX = 64;

    /// <summary>
    /// decodes bytearray with length 8 bytes to bytearray with ength 5 bytes
    /// </summary>
    public static void Decode8bytesto5(byte[] bytein, out byte[] byteout)
    {
      // The out array is assigned before the length check.
      byteout = new byte[DISPLAY_BYTESCOUNT];
      // create byte arrays for coded bytes and working bytes and initialize them
      byte[] multicodeString = new byte[MC_CODED_BYTESCOUNT];
      byte[] multicodebytes = new byte[DISPLAY_BYTESCOUNT + 5];
      // Null or any length other than 8 throws.
      if (bytein == null || bytein.Length != MC_CODED_BYTESCOUNT)
      {
        Exception e = new Exception("");
        throw e;
      }
      // create a byte[] for the data infomration storage
      multicodeString[6] = bytein[0];
      // Together with the loop this reverses the order of the encoder's bytes.
      multicodeString[7] = bytein[1];
      for (int i = 2; i < MC_CODED_BYTESCOUNT; i++)
      {
        multicodeString[i - 2] = bytein[i];
      }

      // created array BitArray array to be work area for decode bits from transponder byte array
      BitArray multicodeBits = new BitArray(MC_CODED_BITMAX);   // 64-Bit BitArray
      // Each byte is stored MSB at the lowest index, which together with the byte order gives
      // decode bit k equal to encode bit 63-k.
      int bitcounter = 7;
      // fills in bit from array
      // multicodeString
      // to multicodeBits according to shifted style
      for (int i = 0; i < MC_CODED_BYTESCOUNT; i++)
      {
        byte bytes = multicodeString[i];
        for (int j = 0; j < 8; j++)
        {
          multicodeBits[bitcounter - j] = Convert.ToBoolean(bytes % 2);
          bytes = (byte)(bytes >> 1);
        }
        bitcounter += 8;
      }
      // read the nibbles from multicodeBits into multicodebytes, skipping each parity bit
      bitcounter = 0x3A;
      int bitindex = DISPLAY_BYTESCOUNT * 2 - 1;   // sets the index to the highest nibble
      bool datavalue = false;

      byte conVertvalue = 0;
      while (bitindex > -1)      // starts loop with start bit
      {
        datavalue = multicodeBits[bitcounter];
        bitcounter--;
        multicodebytes[bitindex] = 0;
        conVertvalue = 0;
        for (int j = 0; j < 4; j++)
        {
          datavalue = multicodeBits[bitcounter];
          conVertvalue = Convert.ToByte(datavalue);
          // Bits arrive in the encoder's LSB-first order, so bit j is shifted by j.
          conVertvalue = (byte)(conVertvalue << j);
          multicodebytes[bitindex] = (byte)(multicodebytes[bitindex] + conVertvalue);
          bitcounter--;
        }
        bitindex--;
      }

      // decode nibbles of the byte 
      bitindex = 0;
      for (int i = 0; i < DISPLAY_BYTESCOUNT; i++)
      {
        // Each pair of nibbles joins high then low back into one byte, the reverse of the
        // encoder's split.
        byteout[i] = (byte)(multicodebytes[bitindex] << 4);
        bitindex += 1;
        byteout[i] += multicodebytes[bitindex];
        bitindex += 1;
      }
    }

    /// <summary>
    /// encodes bytearray with length 5 to bytearray of length 8
    /// </summary>
    public static void Encode5bytesto8(byte[] bytein, out byte[] byteout)
    {
      byteout = new byte[MC_CODED_BYTESCOUNT];
      byte[] multicodeString = new byte[MC_CODED_BYTESCOUNT];
      // Slots 0..9 hold the ten nibbles, high nibble of each input byte first; slot 10 holds the
      // XOR of all ten.
      byte[] multicodebytes = new byte[11];     // 10 nibbles + 1 parity
      bool[] nybbleParity = new bool[11];       // 11 calculated nybble parities to build larity

      // make sure given byte array length is correct
      if (bytein == null || bytein.Length != DISPLAY_BYTESCOUNT)
      {
        Exception e = new Exception("");
        throw e;
      }

      // calculate parities and fill in multicodebytes table
      byte totalParity = 0;
      bool nibbleParityBool = false;
      int j = 0;             // 0,1,2,3,4 -> to read bytes of the input byte array
      // For example, input byte 0xA5 gives nibble 0xA in slot 2k and 0x5 in slot 2k+1.
      for (int i = 0; i < 10; i++)    // nibble parity i
      {
        if ((i % 2) == 0)
          multicodebytes[i] = (byte)(bytein[j] >> 4);    // read and shifts nibble to start bit
        else
        {
          multicodebytes[i] = (byte)(bytein[j] & (0x0F));  // read second nibble and add Parity  
          j++;
        }
        byte calculateNyble = multicodebytes[i];
        for (int z = 0; z < 4; z++)
        {
          // Each parity bit is the XOR of the nibble's four bits, so it is true for an odd count
          // of ones.
          nybbleParity[i] = nybbleParity[i] ^ Convert.ToBoolean((calculateNyble & 0x1));
          calculateNyble = (byte)(calculateNyble >> 1);
        }

        totalParity = (byte)(totalParity ^ multicodebytes[i]);  // XOR in 4 bit parity
        nibbleParityBool = nibbleParityBool ^ nybbleParity[i];  // nybble parity
      }
      // An XOR of 4-bit values stays within 0..15, so the four data bits written for slot 10 hold
      // all of it.
      multicodebytes[10] = (byte)(totalParity & 0xFF);          // we truncate msb ->only 8 bits Parity in total
      nybbleParity[10] = false;                                 // no parity here


      // do the encoding 
      // the encoding process works on 64 bit bool array
      // which will be copied at one go into the 8 bytes

      BitArray m_multicodebits = new BitArray(MC_CODED_BITMAX);
      // Eleven groups of 5 bits (parity first, then the nibble LSB first) fill bits 0..54; bits
      // 55..63 are always set.
      int parityBitcount = 55;
      // set unused bits
      for (int i = parityBitcount; i < MC_CODED_BITMAX; i++)
        m_multicodebits[i] = true;

      int bitcounter = 0;
      // Groups are written from slot 10 down, so the check value sits at bits 0..4 and nibble 0 at
      // bits 50..54.
      int byteCounter = 10; // 10 = total parity, 0..9 --> 10 nibbles = 5 bytes

      while (bitcounter < parityBitcount)
      {
        m_multicodebits[bitcounter] = nybbleParity[byteCounter];
        bitcounter++;
        for (int i = 0; i < 4; i++)
        {
          m_multicodebits[bitcounter] = Convert.ToBoolean(multicodebytes[byteCounter] & (1));
          multicodebytes[byteCounter] = (byte)( multicodebytes[byteCounter] >> 1 );
          bitcounter++;
        }
        byteCounter--;
      }

      // copy 64 bits of bitarray m_multicodebits into 8 bytes
      m_multicodebits.CopyTo(multicodeString, 0);
      
      // reorder the bytes into the coded output
      byteout[0] = multicodeString[1];
      // Bytes 0 and 1 swap and bytes 2..7 reverse; decoding undoes this order.
      byteout[1] = multicodeString[0];
      j = 2;
      for (int i = 7; i > 1; i--)
      {
        byteout[j] = multicodeString[i];
        j++;
      }
    }    // end Encode5bytesto8
  }      // end MCDecoder
}

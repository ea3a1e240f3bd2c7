/*
 * Holds one tag identifier taken from a byte buffer. The constructor keeps the last requested
 * number of bytes, reverses their order, formats them as hex text and fills the public properties.
 */
using System;
using System.Diagnostics;
using System.Linq;

namespace Elnovex.IOL_Driver.Communication
{
#region ... class T_TagItem ...
public class T_TagItem
  {
    #region Constants and Enums
    const string CL_Name_str = "T_TagItem";

    #endregion // Constants and Enums

    #region Public Properties

    public bool IsEPC { get; set; }

    public byte[] ID_bytes { get; set; }

    public string ID_str { get; set; }

    public int ID_length { get; set; }
    #endregion // Public Properties

    // ------------------------------------------------------------------------

    #region Constructor / Destructor

    public T_TagItem(bool isEPC, byte[] _iD_bytes, int _iD_bytes_len)
    {
      IsEPC = isEPC;

      int out_len = _iD_bytes.Count();
      int col_len = 0;

      // An empty buffer leaves ID_bytes and ID_str null and ID_length 0.
      if (out_len == 0)
      {
        return;
      }// if

      // A longer buffer makes col_len skip its leading bytes. Example: buffer {01,02,03,04} with
      // length 2 gives col_len 2, copies {03,04}, reverses them to {04,03} and sets ID_str to
      // "0x04 0x03".
      if (out_len != _iD_bytes_len)
      {
        col_len = out_len - _iD_bytes_len;
      }
      ID_bytes = new byte[_iD_bytes_len];
      
      try
      {
        // A length larger than the buffer makes col_len negative, so the first copy throws. The
        // catch traces the exception, and ID_str and ID_length stay unset.
        for (int ii=0; ii< _iD_bytes_len; ii++)
          ID_bytes[ii] = _iD_bytes[col_len + ii];

        Array.Reverse(ID_bytes);

        ID_str = "0x" + BitConverter.ToString(ID_bytes).Replace("-", " 0x");


        ID_length = _iD_bytes_len;

      } // try
      catch (Exception ex)
      {
        T_TracerSlave.TraceMessDateTime(
                                      TraceEventType.Stop
                                      , CL_Name_str
                                      , CL_Name_str
                                      , ""
                                      , ex.Message
                                      );
      } // catch
    }

   #endregion
  } // class T_TagItem
#endregion
} // namespace Elnovex.IOL_Driver.Communication

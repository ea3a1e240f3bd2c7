using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;


namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    /// <summary>
    /// Tag Data Management" Command Class for read and write data from one or multiple transponders.
    /// </summary>
    internal class ScanResponse_BIS_U6127
    {
        #region Constants

        /// <summary>
        /// DataBlock max length
        /// </summary>
        private const int MAX_DATABLOCK_LENGTH = 64;

        /// <summary>
        /// ID max length
        /// </summary>
        private const int MAX_ID_LENGTH = 64;

        ///<summary>
        ///HDR1 bytes count
        ///</summary>
        private const int HDR1_BYTES_COUNT = 9;

        ///<summary>
        ///HDR2_ID bytes count
        ///</summary>
        private const int HDR2_ID_BYTES_COUNT = 62;

        ///<summary>
        ///HDR3 bytes count
        ///</summary>
        private const int HDR3_BYTES_COUNT = 4;

        ///<summary>
        ///Header ending bytes count
        ///</summary>
        private const int HEADER_ENDING_BYTES_COUNT = 1;

        #endregion

        #region Constructors

        public ScanResponse_BIS_U6127()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Start of Preamble (always 0x5B)
        /// </summary>
        public int StartChar
        {
            get;
            set;
        }

        /// <summary>
        /// Movement direction of the data carrier
        /// In the FIFO mode a transponder pass (coming/going) is registered via the sign
        /// + COMING, transponder moves towards the read head
        /// - GOING, transponder moves away from the read head
        /// </summary>
        public DirectionEnum Direction
        {
            get;
            private set;
        }

        /// <summary>
        /// Read head number (from 1 onwards)
        /// </summary>
        public int HeadNumber
        {
            get;
            set;
        }

        /// <summary>
        /// ID Type
        ///    “E” EPC memory is used to identify the data carrier
        ///   “T” TID is used to identify the data carrier
        /// </summary>
        public IDTypeEnum_BIS_U6127 ID_Type
        {
            get;
            set;
        }

        /// <summary>
        /// ID record contents
        ///   byte[0]: “1” ID record contains the PC bytes
        //            “0” ID record contains no PC bytes
        /// </summary>
        public byte Data
        {
            get;
            set;
        }

        /// <summary>
        /// ID record length        
        /// </summary>
        public int IDRecordLength
        {
            get;
            set;
        }

        /// <summary>
        /// ID length (length of the transmitted tag ID without any other ID bytes)
        /// </summary>
        public int IDLength
        {
            get;
            set;
        }

        /// <summary>
        /// some Tags expect an appendix to the Ident-Nr. instead of the 00 => relevant for ID_Type = T only
        /// </summary>
        public byte Reserved
        {
            get;
            set;
        }

        /// <summary>
        /// Ident-No.
        /// </summary>
        public byte[] ID
        {
            get;
            set;
        }

        /// <summary>
        /// The stored data of the data carrier is immediately sent after the UID.
        /// If reading the data carrier contents is not error-free or successful,
        /// the length of the read data is "0" and no data follows for the transponder.
        /// An identified transponder which has NO user data causes the entry “4 zeros”
        /// from the BIS Passive UHF readhead
        /// </summary>
        public int DataBlockLength
        {
            get;
            set;
        }

        /// <summary>
        /// Data content
        /// </summary>
        public byte[] DataBlock
        {
            get;
            set;
        }

        /// <summary>
        /// Termination Character (always 0xDB)
        /// </summary>
        public byte Ending
        {
            get;
            set;
        }

        /// <summary>
        /// List of the transponders
        /// </summary>
        public Collection<TagData> Tags
        {
            get;
            private set;
        }

        #endregion

        #region Private

		    /// <summary>
		    /// This parses one tag record at the stream's position and advances offset_i by the
		    /// bytes consumed. A record takes 76 fixed bytes plus DataBlockLength.
		    /// </summary>
		    private TagData ProcessStream(ref int offset_i, ref Stream stream)
        {
          Tracer.TraceMessDateTime(TraceEventType.Start, new String[]
          {
            "ScanResponse_BIS_U6127",
            "ProcessStream",
            ""
          });

			    TagData tagData_l = null;

		      Tracer.TraceMessDateTime(TraceEventType.Verbose, new String[]
		      {
			      "ScanResponse_BIS_U6127",
			      "ProcessStream",
			      "",
			      "Bytes to process: " + offset_i.ToString()
		      });			
			
			    String stringRead_l;
			    byte[] bytesRead_l = null;//pour déclarer.

          int bytesCountToRead_l = 0;
          bool isEPCIDTypeAvailable = false;
          bool isTIDIDTypeAvailable = false;
          bool isDataBlockDataAvailable = false;
          byte[] epcData = null;
          byte[] tidData = null;
          byte[] dataBlockData = null;


          // StartChar = 0x5B                
          bytesCountToRead_l = 1;
          bytesRead_l = new byte[bytesCountToRead_l];
          stream.Read(bytesRead_l, 0, bytesCountToRead_l);
          
          StartChar = bytesRead_l[0];

          offset_i += bytesCountToRead_l;

          // Direction                  
          bytesCountToRead_l = 1;
          bytesRead_l = new byte[bytesCountToRead_l];
          stream.Read (bytesRead_l, 0, bytesCountToRead_l);

          offset_i += bytesCountToRead_l;

          // 0x2B is '+' (coming) and 0x2D is '-' (going). Any other byte is kept as Undefined and
          // parsing continues.
          if (bytesRead_l [0] == 0x2B)
          {
            Direction = DirectionEnum.Coming;
          }
          else if (bytesRead_l [0] == 0x2D)
          {
            Direction = DirectionEnum.Going;
          }
          else
          {
            Direction = DirectionEnum.Undefined;
          }

          // HeadNumber                
          bytesCountToRead_l = 1;
          bytesRead_l = new byte[bytesCountToRead_l];
          stream.Read(bytesRead_l, 0, bytesCountToRead_l);

          offset_i += bytesCountToRead_l;

          // The head number is one ASCII digit, so heads above 9 cannot be shown. A non-digit
          // makes Convert throw and ends the scan in ReadBytes.
          stringRead_l = System.Text.Encoding.ASCII.GetString(bytesRead_l);
          HeadNumber = Convert.ToInt32(stringRead_l);

		      // ID_Type
          bytesCountToRead_l = 1;
          bytesRead_l = new byte[bytesCountToRead_l];
          stream.Read(bytesRead_l, 0, bytesCountToRead_l);

          offset_i += bytesCountToRead_l;

          if (bytesRead_l[0] == (byte)0x45) // 'E'
          {
            ID_Type = IDTypeEnum_BIS_U6127.EPC;
            isEPCIDTypeAvailable = true;
          }
          else if (bytesRead_l[0] == (byte)0x54) // 'T'
          {
            ID_Type = IDTypeEnum_BIS_U6127.TID;
            isTIDIDTypeAvailable = true;
          }
          else
          {
            ID_Type = IDTypeEnum_BIS_U6127.Undefined;
          }

		      // Data
          bytesCountToRead_l = 1;
          bytesRead_l = new byte[bytesCountToRead_l];
          stream.Read(bytesRead_l, 0, bytesCountToRead_l);

          offset_i += bytesCountToRead_l;

          this.Data = bytesRead_l[0];


          // IDRecordLength
          bytesCountToRead_l = 2;
          bytesRead_l = new byte[bytesCountToRead_l];
          stream.Read(bytesRead_l, 0, bytesCountToRead_l);

          offset_i += bytesCountToRead_l;

          stringRead_l = System.Text.Encoding.ASCII.GetString(bytesRead_l);
          // Two ASCII digits, for example "12", give 12. Values above MAX_ID_LENGTH are capped.
          this.IDRecordLength = Convert.ToInt32(stringRead_l);

          if (this.IDRecordLength > MAX_ID_LENGTH)
          {
            this.IDRecordLength = MAX_ID_LENGTH;
          }

          // IDLength
          bytesCountToRead_l = 1;
          bytesRead_l = new byte[bytesCountToRead_l];
          stream.Read(bytesRead_l, 0, bytesCountToRead_l);

          offset_i += bytesCountToRead_l;
          
          // Unlike the record length, the ID length is a raw binary byte, not ASCII text.
          this.IDLength = (int)bytesRead_l[0];

          if (this.IDLength > MAX_ID_LENGTH)
          {
            this.IDLength = MAX_ID_LENGTH;
          }

          // Reserved
          bytesCountToRead_l = 1;
          bytesRead_l = new byte[bytesCountToRead_l];
          stream.Read(bytesRead_l, 0, bytesCountToRead_l);

          offset_i += bytesCountToRead_l;

          this.Reserved = bytesRead_l[0];
          
		      // ID
          bytesCountToRead_l = HDR2_ID_BYTES_COUNT;
          bytesRead_l = new byte[bytesCountToRead_l];
          stream.Read(bytesRead_l, 0, bytesCountToRead_l);

          offset_i += bytesCountToRead_l;

          this.ID = new byte[this.IDLength];

		      Buffer.BlockCopy( bytesRead_l, 
						    0,
                this.ID,
				        0,
                this.IDLength );

          // The ID goes to exactly one of the EPC or TID slots. An Undefined type leaves both
          // null.
          switch (this.ID_Type)
          {
            case IDTypeEnum_BIS_U6127.EPC:
              {
                epcData = this.ID;
                break;
              }
            case IDTypeEnum_BIS_U6127.TID:
              {
                tidData = this.ID;
                break;
              }
          }

          // DataBlockLength
          bytesCountToRead_l = 4;
          bytesRead_l = new byte[bytesCountToRead_l];
          stream.Read(bytesRead_l, 0, bytesCountToRead_l);

          offset_i += bytesCountToRead_l;

          // Four ASCII digits, for example "0016", give 16. "0000" means no user data or a failed
          // read, and then no data bytes follow.
          stringRead_l = System.Text.Encoding.ASCII.GetString(bytesRead_l);
          this.DataBlockLength = Convert.ToInt32(stringRead_l);


          int skipCount_l = 0;
          if (this.DataBlockLength > MAX_DATABLOCK_LENGTH)
          {
            skipCount_l = this.DataBlockLength - MAX_DATABLOCK_LENGTH;
            this.DataBlockLength = MAX_DATABLOCK_LENGTH;
          }

          // With a length of 0 no bytes are read, and DataBlock keeps whatever it held from an
          // earlier record.
          if (this.DataBlockLength > 0)
          {
            // DataBlock

            bytesCountToRead_l = this.DataBlockLength;
            bytesRead_l = new byte[bytesCountToRead_l];
            stream.Read(bytesRead_l, 0, bytesCountToRead_l);
            offset_i += bytesCountToRead_l;

            if (skipCount_l > 0)
            {
              stream.Read(new byte[skipCount_l], 0, skipCount_l);
              offset_i += skipCount_l;
            }

            this.DataBlock = bytesRead_l.Clone() as byte[];
            isDataBlockDataAvailable = true;
            // TagData gets its own copy, made by Clone, while the properties of this instance are
            // overwritten by each later record.
            dataBlockData = this.DataBlock;
          }

          // Ending
          bytesCountToRead_l = 1;
          bytesRead_l = new byte[bytesCountToRead_l];
          stream.Read(bytesRead_l, 0, bytesCountToRead_l);
          offset_i += bytesCountToRead_l;

          this.Ending = bytesRead_l[0];

		      //data processing
		      tagData_l = new TagData(this.HeadNumber,
						                 isEPCIDTypeAvailable,
						                 isTIDIDTypeAvailable,
						                 isDataBlockDataAvailable,
						                 epcData,
						                 tidData,
						                 dataBlockData);

          Tracer.TraceMessDateTime(TraceEventType.Stop, new String[]
          {
            "ScanResponse_BIS_U6127",
            "ProcessStream",
            ""
          });

		      return tagData_l;
        }

		    #endregion

		    #region Public

        /// <summary>
        /// This parses every tag record in the stream into Tags, replacing any earlier list. The
        /// scalar properties keep the values of the last record.
        /// </summary>
        public void ReadBytes(Stream stream)
        {
          Tracer.TraceMessDateTime(TraceEventType.Start, new String[]
          {
            "ScanResponse_BIS_U6127",
            "ReadBytes",
            ""
          });

          this.Tags = new Collection<TagData>();

	        TagData currentTagData_l = null;

	        int offset_l = 0;
          int endOfStream_l = (int)stream.Length;

          if (endOfStream_l == 0)
          {
            return;
          }
      
          // The loop stops once offset_l reaches the last byte. A single trailing byte is not read
          // as a new record.
          endOfStream_l -= 1;

	        do
          {
            // A parse error ends the loop without rethrowing. Records parsed before it stay in
            // Tags.
            try
            {
				        currentTagData_l = ProcessStream(ref offset_l, ref stream);
            }
			      catch (Exception Ex)
			      {
				      Tracer.TraceMessDateTime(TraceEventType.Warning, new String[]
				      {
					      "ScanResponse_BIS_U6127",
					      "ReadBytes",
					      "",
					      Ex.Message
				      });
          	break;
			      }
			
            if (currentTagData_l != null)
            {
              this.Tags.Add(currentTagData_l);
            }
          }
          while ((offset_l < endOfStream_l) && (currentTagData_l != null));

          Tracer.TraceMessDateTime(TraceEventType.Stop, new String[]
          {
            "ScanResponse_BIS_U6127",
            "ReadBytes",
            ""
          });
        }

        #endregion
    }

    /// <summary>
    /// Identification of one reader head. It is built empty or parsed from the head's info text.
    /// </summary>
    public class T_BIS_V_Head
	{
		/// <summary>
		/// Reader head index 
		/// </summary>
		public int HeadIndex;

		/// <summary>
		/// Reader head product name
		/// </summary>
		public string ProductName;


		/// <summary>
		/// Reader head type
		/// </summary>
		public ENum_BIS_System HeadType_e;

		/// <summary>
		/// Reader head product code
		/// </summary>
		public string HeadType;

		/// <summary>
		/// Reader head firmware version
		/// </summary>
		public string HeadFW;

		/// <summary>
		/// Reader head hardware version
		/// </summary>
		public string HeadHW;

		/// <summary>
		/// Reader head country index
		/// </summary>
		public int HeadCountryIndex;

		/// <summary>
		/// Reader head country Id
		/// </summary>
		public string HeadCountryID;

		/// <summary>
		/// Tag TID Length
		/// </summary>
		public int TID_Length;

		/// <summary>
		/// Common communication standard
		/// </summary>
		public ENum_ComStandards ComStandard_en;

        /// <summary>
		/// Epc chip type.
		/// </summary>
		public EpcTypeEnum EPC_type = EpcTypeEnum.undefined;

		#region Constructors

		/// <summary>
		/// These defaults mean "unknown". HeadCountryIndex -1 marks that no country was found.
		/// </summary>
		public T_BIS_V_Head()
		{
			ProductName = "";
			HeadType_e = ENum_BIS_System.none;
			HeadIndex = 0;
			HeadType = "";
			HeadFW = "";
			HeadHW = "";
			HeadCountryID = "";
			HeadCountryIndex = -1;
		}


		//Constructor used to parse the string from the InfoHead.RQ command
		public T_BIS_V_Head(string string2parse)
		{
        Tracer.TraceMessDateTime(TraceEventType.Start, new String[]
	        {
		        "T_BIS_V_Head",
		        "T_BIS_V_Head",
		        ""
	        });

        Tracer.TraceMessDateTime(TraceEventType.Verbose, new String[]
	        {
		        "T_BIS_V_Head",
		        "T_BIS_V_Head",
		        "",
		        string2parse
	        });

			  // The defaults are set before parsing, so a failure partway leaves the fields not
			  // yet parsed at these values.
			  ProductName = "";
        HeadType_e = ENum_BIS_System.none;
        HeadIndex = 0;
        HeadType = "";
        HeadFW = "";
        HeadHW = "";
        HeadCountryID = "";
        HeadCountryIndex = -1;

			  try
			  {
				  string TraceString;

				  TraceString = "";

				  // The text is split on commas and spaces, so a value containing either character
				  // is spread over several tokens. Indexes 5 and 8 depend on this.
				  string[] headInfo = string2parse.Split(new char[]{',',' '});

				  HeadIndex = Int32.Parse(headInfo[0], CultureInfo.InvariantCulture);

				  TraceString = TraceString + "HeadIndex: " + HeadIndex.ToString();

				  // The head type is made of the second and third tokens. A string with fewer
				  // tokens throws here and is only logged.
				  HeadType = headInfo[1] + " " + headInfo[2];

				  if (headInfo.Length >= 6)
				  {
					  HeadFW = headInfo[5];
					  TraceString = TraceString + ", " + "HeadFW: " + HeadFW;
				  }

				  if (headInfo.Length >= 9)
				  {
					  HeadHW = headInfo[8];
					  TraceString = TraceString + ", " + "HeadHW: " + HeadHW;
				  }

				  // The order of these checks matters, since the first substring found decides the
				  // system family.
				  if(HeadType.IndexOf("C-System") > -1)
				  {
					  HeadType_e = ENum_BIS_System.BIS_C;
				  }
				  else if(HeadType.IndexOf("BIS VL-") > -1)
				  {
					  HeadType_e = ENum_BIS_System.BIS_L;
				  }
				  else if (HeadType.IndexOf("BIS VM-") > -1)
				  {
					  HeadType_e = ENum_BIS_System.BIS_M;
				  }
				  else if (HeadType.IndexOf("BIS VU-") > -1)
				  {
					  //find country index
					  HeadType_e = ENum_BIS_System.BIS_U;
					  // The search for "-C" starts at index 6 of the third token, and the digits
					  // run up to the next '-'. For example, "ABCDEF-C12-X" gives country index
					  // 12.
					  int i_startIndex_l = headInfo[2].IndexOf("-C", 6);
					  int i_endIndex_l = headInfo[2].IndexOf("-", i_startIndex_l + 1);
					  if (i_startIndex_l > -1)
					  {
						  string s_index_l = headInfo[2].Substring((i_startIndex_l + 2), (i_endIndex_l - i_startIndex_l - 2));
						  HeadCountryIndex = Convert.ToInt32(s_index_l);
						  // The country index is matched against the keywords, so a number not in the
						  // list throws and is caught below.
						  HeadCountryID = T_UHF_Country_List.CountryList[T_UHF_Country_List.CountryList.FindIndex(c => c.keyword == s_index_l)].country;
					  }
				 
				  }
				  else
				  {
					  HeadType_e = ENum_BIS_System.none;
				  }
              
				  TraceString = TraceString + ", " + "HeadType: " + HeadType_e.ToString();

				  TraceString = TraceString + ",| " + "HeadCountryIndex: " + HeadCountryIndex.ToString();
				  TraceString = TraceString + ", " + "HeadCountryID: " + HeadCountryID;

				  Tracer.TraceMessDateTime(TraceEventType.Verbose, new String[]
	          {
		          "T_BIS_V_Head",
		          "T_BIS_V_Head",
		          "",
		          TraceString
	          });

			  }
			  catch (Exception e)
			  {
				  string TraceString = "catch exception: ";

				  TraceString += e.Message;

				  Tracer.TraceMessDateTime(TraceEventType.Warning, new String[]
	          {
		          "T_BIS_V_Head",
		          "T_BIS_V_Head",
		          "",
		          TraceString
	          });
			  }

        Tracer.TraceMessDateTime(TraceEventType.Stop, new String[]
	        {
		        "T_BIS_V_Head",
		        "T_BIS_V_Head",
		        ""
	        });
		}

		#endregion
	}

}

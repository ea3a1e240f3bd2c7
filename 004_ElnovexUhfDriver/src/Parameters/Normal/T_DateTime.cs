/*
 * Converts a device date and time between a 14-character ASCII block and separate integer fields
 * plus a DateTime. The block holds the year as 4 digits, then month, day, hour, minute and second
 * as 2 digits each. The DateTime constructor formats each component with zero padding into the
 * block. Assigning ParamBytes_ba goes the other way, parsing each slice and rebuilding Current.
 * The parameterless constructor only fills the block with '0' characters, so the integer fields
 * stay 0 until a block is assigned. ToString prints the raw block followed by a dotted view built
 * from the integer fields.
 */
namespace Elnovex.Uhf.Driver.Parameters.Normal
{
	using System;
	using System.Text;

	/// <summary>
	/// Denotes an IOL Date and Time parameter in the IO-Link concept.
	/// </summary>
	/// <remarks>This parameter defines Date and Time on the RFID device
	/// <para>type will be a string containing format YYYYMMDDHHMMSS.</para></remarks>
	internal class T_DateTime
	{
	    #region members

	    private int _year;
	    private int _month;
	    private int _day;
	    private int _hour;
	    private int _minute;
	    private int _second;
	    /// <summary>
	    /// Always 14 bytes of ASCII decimal digits: offsets 0-3 year, 4-5 month, 6-7 day, 8-9 hour,
	    /// 10-11 minute, 12-13 second.
	    /// </summary>
	    private byte[] _paramBytes_ba = new byte[14];
	    /// <summary>
	    /// Starts as the time of construction; within this class only the ParamBytes_ba setter
	    /// replaces it, and only for a 14-byte block.
	    /// </summary>
	    private DateTime _current = DateTime.Now;

	    #endregion members

	    #region properties

        /// <summary>
        /// Gets or sets a byte array representing the current parameter set.
        /// </summary>
        /// <value>All parameters saved in this class</value>
        public byte[] ParamBytes_ba
        {
            get { return _paramBytes_ba; }
            set
            {
                // Arrays compare by reference here, so assigning the instance already held skips
                // the parse entirely, even if its contents were edited in place.
                if (Object.Equals(_paramBytes_ba, value))
                    return;

                _paramBytes_ba = value;
                // A block of any other length is stored but not parsed, so the integer fields and
                // Current keep their previous values.
                if (_paramBytes_ba.Length == 14)
                {
                    int x = 0;

                    // Year
                    Byte[] year_ba = new Byte[4];
                    Array.Copy(_paramBytes_ba, 0, year_ba, 0, 4);
                    // A slice that is not a number leaves that field unchanged, so one bad slice
                    // mixes old and new components; a month slice "07", for example, parses to 7.
                    if (int.TryParse(Encoding.ASCII.GetString(year_ba), out x)) Year = x;


                    // Month
                    Byte[] month_ba = new Byte[2];
                    Array.Copy(_paramBytes_ba, 4, month_ba, 0, 2);
                    if (int.TryParse(Encoding.ASCII.GetString(month_ba), out x)) Month = x;

                    // day
                    Byte[] day_ba = new Byte[2];
                    Array.Copy(_paramBytes_ba, 6, day_ba, 0, 2);
                    if (int.TryParse(Encoding.ASCII.GetString(day_ba), out x)) Day = x;

                    // hour
                    Byte[] hour_ba = new Byte[2];
                    Array.Copy(_paramBytes_ba, 8, hour_ba, 0, 2);
                    if (int.TryParse(Encoding.ASCII.GetString(hour_ba), out x)) Hour = x;

                    // minute
                    Byte[] minute_ba = new Byte[2];
                    Array.Copy(_paramBytes_ba, 10, minute_ba, 0, 2);
                    if (int.TryParse(Encoding.ASCII.GetString(minute_ba), out x)) Minute = x;

                    // second
                    Byte[] second_ba = new Byte[2];
                    Array.Copy(_paramBytes_ba, 12, second_ba, 0, 2);
                    if (int.TryParse(Encoding.ASCII.GetString(second_ba), out x)) Second = x;

                    // DateTime validates the combined values, so a block of all '0' characters
                    // (year 0, month 0) throws ArgumentOutOfRangeException here, after the integer
                    // fields were already updated.
                    Current = new DateTime(Year = Year, Month = Month, Day = Day, Hour = Hour, Minute = Minute, Second = Second);
                    
                }
            }
        }

		public int Year { get { return _year;} set { _year=value;}}
		public int Month { get { return _month;} set { _month=value;}}
		public int Day { get { return _day;} set { _day=value;}}
		public int Hour { get { return _hour;} set { _hour=value;}}
		public int Minute { get { return _minute;} set { _minute=value;}}
		public int Second { get { return _second;} set { _second=value;}}

        public DateTime Current { get { return _current; } set { _current = value; }}

	    #endregion properties

		#region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="T_DateTime"/> class.
        /// </summary>
        public T_DateTime()
		{
            // Setup byte array to be filled from hardware
            // Year;Month;Day;Hour;Minute;Second (ANSI format)
            for (uint x = 0; x < _paramBytes_ba.Length; x++)
                _paramBytes_ba[x] = (byte)'0';
		}


        public T_DateTime(DateTime tmp_dt)
        {
            // Initialize byte array to '0'
            for (uint x = 0; x < _paramBytes_ba.Length; x++)
                _paramBytes_ba[x] = (byte)'0';

            // Year
            Year = tmp_dt.Year;
            // D4 pads to four digits, so year 987 becomes "0987"; DateTime years never exceed
            // 9999, so exactly four bytes are copied.
            string convert_Str = tmp_dt.Year.ToString("D4");
            Array.Copy(Encoding.ASCII.GetBytes(convert_Str), 0, _paramBytes_ba, 0, 4);

            // Month
            Month = tmp_dt.Month;
            convert_Str = tmp_dt.Month.ToString("D2");
            Array.Copy(Encoding.ASCII.GetBytes(convert_Str), 0, _paramBytes_ba, 4, 2);

            // Day
            Day = tmp_dt.Day;
            convert_Str = tmp_dt.Day.ToString("D2");
            Array.Copy(Encoding.ASCII.GetBytes(convert_Str), 0, _paramBytes_ba, 6, 2);

            // Hour
            Hour = tmp_dt.Hour;
            convert_Str = tmp_dt.Hour.ToString("D2");
            Array.Copy(Encoding.ASCII.GetBytes(convert_Str), 0, _paramBytes_ba, 8, 2);

            // Minute
            Minute = tmp_dt.Minute;
            convert_Str = tmp_dt.Minute.ToString("D2");
            Array.Copy(Encoding.ASCII.GetBytes(convert_Str), 0, _paramBytes_ba, 10, 2);

            // Second
            Second = tmp_dt.Second;
            convert_Str = tmp_dt.Second.ToString("D2");
            Array.Copy(Encoding.ASCII.GetBytes(convert_Str), 0, _paramBytes_ba, 12, 2);
        }
        #endregion Constructor



		public override string ToString()
		{
			string ret = "";
			// The raw block comes first, then the components taken from the integer fields rather
			// than from Current, formatted as year.month.day-hour:minute:second.
			ret+="Date Time parameter bytes: "+Tracer.ByteArrayToStringLineBreak(true, ParamBytes_ba);

            ret += "| " + Year.ToString("D4") + ".";
            ret += Month.ToString("D2") + ".";
            ret += Day.ToString("D2") + "-";
            ret += Hour.ToString("D2") + ":";
            ret += Minute.ToString("D2") + ":";
            ret += Second.ToString("D2");

		    return ret;
		}
	}
}

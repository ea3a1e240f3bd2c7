/*
 * Turns one text line describing a reader head into a BIS_V_Head value. The constructor first sets
 * every field to a default, splits the line on commas and spaces, and fills index, type, firmware
 * and hardware by token position. It then picks the head family from substrings of the type; for
 * VU heads it also reads a region number from the third token and looks up its name in
 * UHF_Country_List. Any parse error is caught and traced as a warning, so fields set before the
 * error keep their values and the rest keep the defaults.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    /// <summary>
    /// Pairs a region number, kept as text to match what the head reports, with a region name.
    /// </summary>
    internal struct UHF_Country
 {
        public string keyword;
        public string country;
        public UHF_Country(string keyword, string country) {
            this.keyword = keyword;
            this.country = country;
        }
    }

    /// <summary>
    /// Radio regions in a fixed order. The constructor of BIS_V_Head picks an entry by matching
    /// the keyword against the region number the head reports.
    /// </summary>
    internal static class UHF_Country_List
    {
        /// <summary>
        /// FindIndex returns the first match, so a repeated keyword would hide any later entry with
        /// the same keyword.
        /// </summary>
        public static System.Collections.Generic.List<UHF_Country> CountryList = new System.Collections.Generic.List<UHF_Country>() { 
            new UHF_Country("10", "RES_Europe"),
            new UHF_Country("11", "RES_USA_Mexico"),
            new UHF_Country("12", "RES_China"),
            new UHF_Country("13", "RES_Brasilia"),
            new UHF_Country("14", "RES_Rep_Korea"),
            new UHF_Country("15", "RES_Japan"),
            new UHF_Country("16", "RES_Thailand"),
            new UHF_Country("17", "RES_Australia"),
        };
    }
    
    public struct BIS_V_Head
    {
        public int          HeadIndex;
        public BISSystem HeadType_e;
        public string HeadType;
        public string HeadFW;
        public string HeadHW;
        /// <summary>
        /// Stays -1 unless a VU head's region number parses as an integer.
        /// </summary>
        public int          HeadCountryIndex;
        public string HeadCountryID;

        public BIS_V_Head(string string2parse)
        {
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "BIS_V_Head", "BIS_V_Head", "" });

            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose, new string[] { "BIS_V_Head", "BIS_V_Head", "", string2parse });
            HeadType_e = BISSystem.none;
            HeadIndex = 0;
            HeadType = "";
            HeadFW = "";
            HeadHW = "";
            HeadCountryID = "";
            HeadCountryIndex = -1;
             
            //********************** -Head content- **********************
            //*  0      - idx
            //*  1      - BIS Product - Series
            //*  2      - BIS Product - Type
            //*  5      - FW version
            //*  8      - HW version                                             
            //************************************************************

            try{
                string dbgHead = "";
                // Split keeps empty entries, so a comma followed by a space yields an empty token
                // that still counts toward the positions read below.
                string[] HeadArr = string2parse.Split(new char[] { ',', ' ' });

                // A non-numeric first token throws here, leaving every field at its default.
                HeadIndex = Int32.Parse(HeadArr[0], CultureInfo.InvariantCulture);
                dbgHead += "HeadIndex: " + HeadIndex.ToString();

                // Fewer than three tokens throws here, after HeadIndex is already set.
                HeadType = HeadArr[1] + " " + HeadArr[2];

                if(HeadArr.Length >= 6) { 
                    HeadFW = HeadArr[5];
                    dbgHead += ", HeadFW: " + HeadFW;
                }
                if(HeadArr.Length >= 9) {             
                    HeadHW = HeadArr[8];
                    dbgHead += ", HeadHW: " + HeadHW;
                }

                if (HeadType.IndexOf("C-System") > -1)
                {
                    HeadType_e = BISSystem.BIS_C;
                }
                else if (HeadType.IndexOf("BIS VL-") > -1)
                {
                    HeadType_e = BISSystem.BIS_L;
                }
                else if (HeadType.IndexOf("BIS VM-") > -1)
                {
                    HeadType_e = BISSystem.BIS_M;
                }
                else if (HeadType.IndexOf("BIS VU-") > -1)
                {
                    HeadType_e = BISSystem.BIS_U;

                    // Example: the third token "VU-1234-C12-00" gives "-C" at 7 (the search starts
                    // at 6) and the next '-' at 11, so Substring(9, 2) yields "12", which maps to
                    // RES_China. A token shorter than six characters, or one with no '-' after the
                    // region, makes IndexOf or Substring throw.
                    int CounryIndex1 = HeadArr[2].IndexOf("-C", 6);
                    int CounryIndex2 = HeadArr[2].IndexOf("-", CounryIndex1 + 1);
                    if(CounryIndex1 > -1)
                    {
                        string CountryIndex = HeadArr[2].Substring(CounryIndex1 + 2, CounryIndex2 - CounryIndex1 - 2);
                        // The integer is stored before the lookup, and the lookup compares text,
                        // so "012" sets HeadCountryIndex to 12, then finds no keyword and leaves
                        // HeadCountryID empty.
                        HeadCountryIndex = Convert.ToInt32(CountryIndex);

                        // The region number is matched against the keywords, so a number not in
                        // the list throws and is caught below.
                        HeadCountryID = UHF_Country_List.CountryList[UHF_Country_List.CountryList.FindIndex(c => c.keyword == CountryIndex)].country;
                    }
                }
                else
                {
                    HeadType_e = BISSystem.none;
                }
                dbgHead += ", HeadType: " + HeadType_e.ToString();

                dbgHead += ",| HeadCountryIndex: " + HeadCountryIndex.ToString();
                dbgHead += ", HeadCountryID: " + HeadCountryID;

                Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose, new string[] { "BIS_V_Head", "BIS_V_Head", "", dbgHead });
            }
            catch(Exception ex)
            {
                // The constructor still completes, so the caller gets a partly filled value and no
                // exception.
                string info = "catch exception: ";
                info += ex.Message;
                Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, new string[] { "BIS_V_Head", "BIS_V_Head", "", info });
            }

            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "BIS_V_Head", "BIS_V_Head", "" });
        }
    }
}

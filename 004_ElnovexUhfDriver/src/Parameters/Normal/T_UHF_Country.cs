/*
 * Maps two-digit region keywords to resource-style region names, held in a static list of eight
 * entries keyed "10" to "17".
 */
using System.Collections.Generic;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    class T_UHF_Country
    {
        public string keyword;
        public string country;
        public T_UHF_Country(string keyword, string country)
        {
            this.keyword = keyword;
            this.country = country;
        }
    }

    static class T_UHF_Country_List
    {
        /// <summary>
        /// A public, mutable static field: callers can change its entries, and each initial keyword
        /// is distinct.
        /// </summary>
        public static List<T_UHF_Country> CountryList = new List<T_UHF_Country>{
              new T_UHF_Country("10","RES_Europe"),
              new T_UHF_Country("11","RES_USA_Mexico"),
              new T_UHF_Country("12","RES_China"),
              new T_UHF_Country("13","RES_Brasilia"),
              new T_UHF_Country("14","RES_Rep_Korea"),
              new T_UHF_Country("15","RES_Japan"),
              new T_UHF_Country("16","RES_Thailand"),
              new T_UHF_Country("17","RES_Australia")
        };
    }

}

using System;
using System.Collections.Generic;


namespace Solvivia.DirectArchive
{
    public class iSeriesTypes
    {
        public static Dictionary<String, String> dictTypes = new Dictionary<string,string>();

        public string name;
        public string type;
        public int length;

        /// <summary>
        /// determined if a field must be converted under special conditions,
        /// i.e. for Date, Time, and Logical fields.
        /// </summary>
        public static Boolean fieldNeedsTransform(string sType)
        {
           // The comparison is exact and case-sensitive. Both the single-letter codes and the
           // German names are accepted, and null gives false.
           return  sType == "D" ||
                        sType == "T" ||
                        sType == "4" ||
                        sType == "L" ||
                        sType == "Datum" ||
                        sType == "Zeit" ||
                        sType == "Zeit-Kurz" ||
                        sType == "Logisch";

        }
    }
}

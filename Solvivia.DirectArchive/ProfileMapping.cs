using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;


namespace Solvivia.DirectArchive
{
    /// <summary>
    /// Represents the mapping of an iSeries field to PC fields (either outlook or the file system)
    /// </summary>
    /// <remarks>Conversion methods are out there to do some conversion when uploading.</remarks>
    public class ProfileMapping : System.ICloneable
    {
        public MappingType m_type;
        private string m_pcField;
        private string m_iSeriesField;
        private string m_iSeriesType;
        private string m_fldConvert;
        private int m_id;
        /// <summary>
        /// Delegation to convert mail mapping values back to readdable names
        /// </summary>
        public static Dictionary<MappingType, String> m_mappingtypeStrings
            = new Dictionary<MappingType, string>();
        /// <summary>
        /// Delegation to convert english to internal names
        /// </summary>
        public static Dictionary<OutlookFieldType, String> m_mappingoutlookStrings
            = new Dictionary<OutlookFieldType, string>();
        /// <summary>
        /// Delegation to convert english to internal names
        /// </summary>
        public static Dictionary<SpecialFieldType, String> m_mappingSpecialStrings
            = new Dictionary<SpecialFieldType, string>();

        /// <summary>
        /// identifies mapping types for windows fields
        /// </summary>
        /// <remarks>must correspond to m_mappingtypeStrings</remarks>
        public enum MappingType
        {
            /// <summary>
            /// These numbers are stored in the registry as FieldType. Renumbering them changes the
            /// meaning of mappings already saved.
            /// </summary>
            TYPE_OUTLOOK = 0,
            TYPE_FILE = 1
        }
        /// <summary>
        /// identifies special fields for outlook to iseries mapping
        /// </summary>
        public enum OutlookFieldType
        {
            /// <summary>
            /// represents a physical field name in the outlook of the mail item from
            /// </summary>
            /// <remarks>must correspond to m_mappingoutlookStrings</remarks>
            TYPE_FROM = 0,
            TYPE_TO = 1,
            TYPE_CC = 2,
            TYPE_BCC = 3,
            TYPE_SUBJECT = 4
        }
        public enum SpecialFieldType
        {
            TYPE_LEVEL = 0
        }

        /// <summary>
        /// sets up dictionaries and fields
        /// </summary>
        /// <remarks>constructors equal to empty constructor</remarks>
        public ProfileMapping()
        {
            // The shared dictionaries are filled by whichever instance is created first. Both
            // constructors call this.
            ensureStaticMembers();
        }
/// <summary>
/// sets main dictionary fields
/// </summary>
        private void ensureStaticMembers()
        {
            // The Count check fills each dictionary only once. Calling Add a second time would
            // throw on the duplicate key.
            if (m_mappingtypeStrings.Count == 0)
            {
                m_mappingtypeStrings.Add(MappingType.TYPE_FILE, "Datei");
                m_mappingtypeStrings.Add(MappingType.TYPE_OUTLOOK, "Outlook");
            }
            if (m_mappingoutlookStrings.Count == 0)
            {
                m_mappingoutlookStrings.Add(OutlookFieldType.TYPE_FROM, "From");
                m_mappingoutlookStrings.Add(OutlookFieldType.TYPE_TO, "To");
                m_mappingoutlookStrings.Add(OutlookFieldType.TYPE_CC, "CC");
                m_mappingoutlookStrings.Add(OutlookFieldType.TYPE_BCC, "BCC");
                m_mappingoutlookStrings.Add(OutlookFieldType.TYPE_SUBJECT, "Betreff");
            }

            if (m_mappingSpecialStrings.Count == 0)
            {
                m_mappingSpecialStrings.Add(SpecialFieldType.TYPE_LEVEL, "Hierarchiestufe");
            }
        }
        /// <summary>
        /// sets up class and main dictionaries
        /// </summary>
        public ProfileMapping(int id, MappingType type, string pcField, string iSeriesField, 
                                                string iSeriesType, String transform)
        {
            // pcField comes before iSeriesField in the parameter list, and Clone passes them in
            // the same order.
            this.m_pcField = pcField;
            this.m_iSeriesField = iSeriesField;
            this.m_type = type;
            this.m_id = id;
            this.m_iSeriesType = iSeriesType;
            this.m_fldConvert = transform;
            ensureStaticMembers();
        }
        /// <summary>
        /// which outlook field to map to
        /// </summary>
        public MappingType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }
        /// <summary>
        /// field name for outlook
        /// </summary>
        public string PCField
        {
            get { return m_pcField; }
            set { m_pcField = value; }
        }
        /// <summary>
        /// the iseries field to map to in the HEADER profile
        /// </summary>
        public string iSeriesField
        {
            get { return m_iSeriesField; }
            set { m_iSeriesField = value; }
        }
        /// <summary>
        /// session level only mapping id
        /// </summary>
        public int ID
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }
        /// <summary>
        /// the type of field in iseries
        /// </summary>
        public string iSeriesFieldType
        {
            get
            {
                return m_iSeriesType;
            }
            set
            {
                m_iSeriesType = value;
            }
        }
        /// <summary>
        /// the transformation of date field string
        /// </summary>
        public string fldTransformer
        {
            get
            {
                return m_fldConvert;
            }
            set
            {
                m_fldConvert = value;
            }
        }

        #region ICloneable Member

        public object Clone()
        {
            // The ID is copied so that the clone still matches the original in updateMapping and
            // deleteMapping.
            return new ProfileMapping(this.ID, this.Type,
                                this.PCField, this.iSeriesField,
                                this.m_iSeriesType, this.m_fldConvert);
        }

        #endregion
        /// <summary>
        /// converts a PC field value into the form of the iSeries field type
        /// </summary>
        internal String Convert(String p)
        {
            // When the field type needs no transform, the input is returned unchanged.
            String res = p;
            // The codes "D", "T", "4" and "L" also pass this check. They fall into the date
            // branch, where the value must parse with fldTransformer but is returned unchanged.
            if (iSeriesTypes.fieldNeedsTransform(this.iSeriesFieldType))
            {

                try
                {
                    if (this.iSeriesFieldType == "Logisch")
                    {
                        // "0" gives "0" and any other integer, such as "7" or "-3", gives "1".
                        // Non-numeric text throws.
                        int iTmp = int.Parse(p);
                        if (iTmp == 0) res = "0";
                        else res = "1";
                    }
                    else
                    {
                        // The value must match fldTransformer exactly, and a null format throws.
                        // With invariant culture, month and day names are English.
                        DateTime t = DateTime.ParseExact(p, this.fldTransformer, System.Globalization.CultureInfo.InvariantCulture);
                        if (this.iSeriesFieldType == "Datum")
                            res = String.Format("{0:D4}{1:D2}{2:D2}", t.Year, t.Month, t.Day);
                        if (this.iSeriesFieldType == "Zeit")
                            res = String.Format("{0:D2}{1:D2}{2:D2}", t.Hour, t.Minute, t.Second);
                        if (this.iSeriesFieldType == "Zeit-Kurz")
                            res = String.Format("{0:D2}{1:D2}", t.Hour, t.Minute);
                       
                    }

                }
                catch (Exception e)
                {
                    MessageBox.Show("Fehler beim Konvertieren von " + p +
                        "mit Format " + this.fldTransformer +
                        " Fehlermeldung: " + e.ToString());
                    // The raw value does not fit the archive's field, so nothing is uploaded.
                    throw;
                }
            }
            return res;
        }

    }


}

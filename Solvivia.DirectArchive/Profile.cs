using System;
using System.Collections.Generic;

namespace Solvivia.DirectArchive
{
    /// <summary>
    /// Represents a profile for the DirectArchiv-Upload.net, which stores
    /// the name of the profile the archive server URL and the name of
    /// the default archive, which is to use for the uploaded documents.
    /// Profiles are stored in the Window registry.
    /// </summary>
    public class Profile : System.ICloneable
    {

        private String m_Name = String.Empty;
        private String m_URL = String.Empty;
        private String m_Archive = String.Empty;
        private String m_IconPath = String.Empty;
        /// <summary>
        /// The Mappings setter replaces this list. addMapping, deleteMapping and updateMapping then
        /// act on the new list.
        /// </summary>
        private List<ProfileMapping> mappings = new List<ProfileMapping>();

        #region Constructors
        /// <summary>
        /// initialize a profile
        /// </summary>
        public Profile()
        {
        }
        /// <summary>
        /// initialize a new profile with everything in it.
        /// </summary>
        /// <param name="Name">ProfileName</param>
        /// <param name="URL">UploadURL to DirectArchiv-Upload.net</param>
        /// <param name="Archive">configured ARCHIV at that URL to show by default</param>
        public Profile(String Name, String URL, String Archive, String IconPath)
        {
            this.Archive = Archive;
            this.Name = Name;
            this.URL = URL;
            this.IconPath = IconPath;
        }

        #endregion

        #region simple getters and setters
        /// <summary>
        /// The Upload URL to DirectArchiv-Upload.net
        /// </summary>
        public String URL
        {
            get
            { return m_URL; }
            set
            { m_URL = value; }
        }
        /// <summary>
        /// The profile default ARCHIV to show as a choice on the main program.
        /// </summary>
        public String Archive
        {
            get
            {  return m_Archive; }
            set
            {  m_Archive = value;  }
        }
        /// <summary>
        /// The name of the profile likewise interpreted as the ARCHIV that should be shown in the application
        /// </summary>
        public String Name
        {
            get
            {   return m_Name;   }
            set
            {   m_Name = value;  }
        }
        /// <summary>
        /// to text is name
        /// </summary>
        public override string ToString()
        {
            return m_Name;
        }
        /// <summary>
        /// the path of the icon to use - from web
        /// </summary>
        public String IconPath
        {
            get
            {   return m_IconPath;   }
            set
            {   m_IconPath = value;   }
        }

        public List<ProfileMapping> Mappings
        {
            get { return mappings; }
            set { mappings = value; }
        }
        #endregion

        #region ICloneable Member

        public object Clone()
        {
            // The clone gets its own list, but the ProfileMapping objects are shared.
            // updateMapping on either profile therefore changes both, while deleteMapping affects
            // only one list.
            Profile profile = new Profile(Name, URL, Archive, IconPath);
            foreach (ProfileMapping item in Mappings)
                profile.addMapping(item);

            return profile;
        }

        #endregion

        #region IProfileMappings
        public void addMapping(ProfileMapping item)
        {
            mappings.Add(item);
        }
        public int getMappingNewID()
        {
            // The result is greater than both the count and every existing ID. IDs 0, 1 and 5 give
            // max(3, 5) + 1 = 6, and an empty list gives 1.
            int id = mappings.Count;
            foreach (ProfileMapping p in mappings)
                id = Math.Max(id, p.ID);
            return id + 1;
        }
        public void deleteMapping(ProfileMapping item)
        {
            foreach (ProfileMapping p in mappings)
            {
                if (p.ID == item.ID)
                {
                    // Only the first match is removed. Returning at once avoids the
                    // InvalidOperationException that modifying the list would cause on the next
                    // foreach step.
                    mappings.Remove(p);
                    return;
                }
            }
        }
        public void updateMapping(ProfileMapping item)
        {
            // Every mapping with a matching ID is updated in place. The ID itself is never
            // changed.
            foreach (ProfileMapping p in mappings)
            {
                if (p.ID == item.ID)
                {
                    p.iSeriesField = item.iSeriesField;
                    p.PCField = item.PCField;
                    p.fldTransformer = item.fldTransformer;
                    p.iSeriesFieldType = item.iSeriesFieldType;
                    p.Type = item.Type;
                }
            }
        }
        #endregion

    }
}

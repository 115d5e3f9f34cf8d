using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.IO;
using System.Text.RegularExpressions;

namespace Solvivia.DirectArchive
{
    /// <summary>
    /// Holds the user, password, batch flag and profile list in static fields. The static
    /// constructor loads them once from HKCU; the save methods write them back and update the
    /// fields.
    /// </summary>
    internal class Config
    {
        // Name of the registry folders for the users and global configuration
        public const string R_DIRECTARCHIVE = @"SOFTWARE\Solvivia\DirectArchivUpload";
        // Name of the registry folders for the users and global configuration
        internal const string R_DIRECTARCHIVE32 = @"SOFTWARE\Wow6432Node\Solvivia\DirectArchivUpload";
        // Name of the profile in a folder of the registry
        private const string R_PROFILE = "Profile";

        // Name of the Values in the configuration path.
        private const string V_USER = "User";
        private const string V_PASSWORD = "Password";
        private const string V_URL = "Url";
        private const string V_NAME = "Name";
        private const string V_BATCH = "Batch";
        private const string V_ARCHIVE = "Archive";
        private const string V_PROFILE_COUNT = "ProfileCount";
        private const string V_ICON_PATH = "IconPath";

        private static bool m_bBatch = false;
        private static string s_User = string.Empty;
        private static string s_Password = string.Empty;
        private static bool s_SavePassword = false;
        // String liste contain the whole configaration for the profiles which may be 
        // used with this apllcation.
        private static List<Profile> s_ProfileListe = new List<Profile>();
        /// <summary>
        /// Encrypt and Decrypt share this provider, Key and IV. Changing any of them makes
        /// previously stored passwords undecryptable.
        /// </summary>
        private static RC2CryptoServiceProvider rc2CSP;
        private static UnicodeEncoding textConverter;
        /// <summary>
        /// 16 bytes gives a 128-bit RC2 key. The 8-byte IV matches RC2's 64-bit block size.
        /// </summary>
        private static byte[] Key;
        private static byte[] IV;

        // Number of known Mappings
        private const string V_PROFILEMAPPING_COUNT = "ProfileMappingCount";

        // String to store mapping data
        private const string R_PROFILEMAPPING = "ProfileMapping";

        //Values in the mapping - keys.
        private const string V_INDEX = "Index";
        private const string V_FIELD = "Field";
        private const string V_FIELDTYPE = "FieldType";
        private const string V_ISERIESFIELDTYPE = "ISeriesFieldType";
        private const string V_DATETRANSFORM = "DateTransform";


        public static List<Profile> ProfileList
        {
            get
            {
                return s_ProfileListe;
            }
            set
            {
                s_ProfileListe = value;
            }
        }

        /// <summary>
        /// Static constructor to get conditional config values from registry.
        /// </summary>
        static Config()
        {
            // These must be set before the password is read further down, because Decrypt uses
            // them.
            rc2CSP = new RC2CryptoServiceProvider();
            textConverter = new UnicodeEncoding();
            Key = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            IV = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

            using (RegistryKey rgk = Registry.CurrentUser.OpenSubKey(R_DIRECTARCHIVE))
            {
                if (rgk != null)
                {
                    // When HKCU has no ProfileCount, this falls back once to the same path under
                    // HKLM.
                    readProfileList(rgk, true);
                    object o = rgk.GetValue(V_USER);
                    if (o != null) s_User = (String)o;

                    o = rgk.GetValue(V_PASSWORD);
                    if (o != null)
                    {
                        // A value that is not valid Base64 throws here. Thrown from a static
                        // constructor, it surfaces as TypeInitializationException on every later
                        // use of Config.
                        byte[] encrypted = Convert.FromBase64String((string)o);
                        s_Password = encrypted != null ? Decrypt(encrypted) : String.Empty;
                    }

                    o = rgk.GetValue(V_BATCH);
                    if (o != null)
                    {
                        // save writes the bool through SetValue, which stores it as the string
                        // "True" or "False". Boolean.Parse accepts exactly those.
                        m_bBatch = Boolean.Parse(o.ToString());
                    }
                }
            }
            // An empty or whitespace-only user falls back to the Windows logon name. This also
            // applies when the registry key does not exist.
            if (s_User.Trim().Length == 0)
                s_User = System.Environment.UserName;
            // A password that was not saved is stored as an encrypted empty string. It decrypts to
            // "", so the flag comes out false.
            s_SavePassword = s_Password.Length > 0;
        }

        /// <summary>
        /// Read a profile list stored in the registry in the path R_DIRECTARCHIVE.
        /// This method is called by the static constructor.
        /// </summary>
        private static void readProfileList(RegistryKey rgkRoot, bool isUser)
        {
            // saveProfileList writes the count as a DWORD, so it unboxes to int. A count stored as
            // a string would throw InvalidCastException.
            Object o = rgkRoot.GetValue(V_PROFILE_COUNT);
            if (o != null)
            {
                for (int i = 0; i < (int)o; i++)
                    readProfile(i, rgkRoot);
            }
            else
                if (isUser)
                {
                    using (RegistryKey rgk = Registry.LocalMachine.OpenSubKey(R_DIRECTARCHIVE))
                    if (rgk != null)
                        readProfileList(rgk, false);
                }


        }

        /// <summary>
        /// Read a profile from the registry at the current registry path by using
        /// the profile index i.
        /// This method is called by the constructor.
        /// </summary>
        /// <param name="i">Current profile index.</param>
        private static void readProfile(int i, RegistryKey rgkParent)
        {
            // A missing ProfileN subkey is skipped, so the list can be shorter than ProfileCount.
            using (RegistryKey rgk1 = rgkParent.OpenSubKey(R_PROFILE + i))
            if (rgk1 != null)
            {
                // Values that are not present keep the Profile defaults of String.Empty.
                Profile p = new Profile();
                Object o = rgk1.GetValue(V_NAME);
                if (o != null)
                    p.Name = (string)o;

                o = rgk1.GetValue(V_URL);
                if (o != null)
                    p.URL = (string)o;

                o = rgk1.GetValue(V_ICON_PATH);
                if (o != null)
                    p.IconPath = (string)o;

                o = rgk1.GetValue(V_ARCHIVE);
                if (o != null)
                    p.Archive = (string)o;

                o = rgk1.GetValue(V_PROFILEMAPPING_COUNT);
                if (o != null)
                {
                    // Parsing the text form accepts both a DWORD, as written by saveProfile, and a
                    // string value.
                    int numberOfMappings = int.Parse(o.ToString());
                    for (int currMapping = 0; currMapping < numberOfMappings; currMapping++)
                    {
                        ProfileMapping pm = ReadProfileMapping(currMapping, rgk1);
                        if (pm != null)
                            p.addMapping(pm);

                    }
                }
                s_ProfileListe.Add(p);
            }
        }

        private static ProfileMapping ReadProfileMapping(int nCurrMapping, RegistryKey rgkParent)
        {
            // Returns null when ProfileMappingN is missing, and readProfile then skips that
            // mapping.
            using (RegistryKey rgkPm = rgkParent.OpenSubKey(R_PROFILEMAPPING + nCurrMapping))
            if (rgkPm != null)
            {
                ProfileMapping p = new ProfileMapping();
                // The ID is the registry position, so after loading the IDs are 0..n-1, with gaps
                // where subkeys were missing.
                p.ID = nCurrMapping;
                object o = rgkPm.GetValue(V_INDEX);
                if (o != null)
                    p.iSeriesField = o.ToString();

                o = rgkPm.GetValue(V_FIELD);
                if (o != null)
                    p.PCField = o.ToString();

                o = rgkPm.GetValue(V_FIELDTYPE);
                // The int-to-enum cast is not range-checked.
                if (o != null)
                    p.Type = (ProfileMapping.MappingType)int.Parse(o.ToString());

                o = rgkPm.GetValue(V_ISERIESFIELDTYPE);
                if (o != null)
                    p.iSeriesFieldType = o.ToString();

                o = rgkPm.GetValue(V_DATETRANSFORM);
                if (o != null)
                    p.fldTransformer = o.ToString();

                return p;

            }
            else return null;
        }

        /// <summary>
        /// Save a profile into the registry for the current user.
        /// This method is called by the method save.
        /// </summary>
        /// <param name="i">Current profile index.</param>
        /// <param name="profile">Current profile, which is to save.</param>
        private static void saveProfile(int i, Profile profile, RegistryKey rgsParent)
        {
            // The old subtree is removed first so that ProfileMappingN keys from an earlier,
            // longer mapping list do not remain. DeleteSubKeyTree throws when the key is absent,
            // which is why the exception is swallowed.
            try
            {
                rgsParent.DeleteSubKeyTree(R_PROFILE + i);
            }
            catch (Exception)
            {
            }

            using (RegistryKey rgk1 = rgsParent.CreateSubKey(R_PROFILE + i))
            {
                // RegistryKey.SetValue throws ArgumentNullException for null, so these four
                // strings must not be null.
                rgk1.SetValue(V_NAME, profile.Name);
                rgk1.SetValue(V_URL, profile.URL);
                rgk1.SetValue(V_ICON_PATH, profile.IconPath);
                rgk1.SetValue(V_ARCHIVE, profile.Archive);

                int mappings = profile.Mappings.Count;
                rgk1.SetValue(V_PROFILEMAPPING_COUNT, mappings);
                for (int nCurrMapping = 0; nCurrMapping < mappings; nCurrMapping++)
                {
                    // The position in the list is written, not the mapping's ID. IDs are therefore
                    // renumbered on the next load.
                    saveProfileMapping(nCurrMapping, profile.Mappings[nCurrMapping], rgk1);
                }
            }
        }


        /// <summary>
        /// Save a profileMapping into the registry for the current user.
        /// </summary>
        /// <param name="i">Current profileMapping index.</param>
        /// <param name="profileMapping">Current profileMapping, which is to save.</param>
        private static void saveProfileMapping(int i, ProfileMapping profileMapping, RegistryKey rgsParent)
        {
            using (RegistryKey rgk = rgsParent.CreateSubKey(R_PROFILEMAPPING + i))
            {
                // These two must be non-null. The two optional values below are skipped when null
                // and read back as null.
                rgk.SetValue(V_INDEX, profileMapping.iSeriesField);
                rgk.SetValue(V_FIELD, profileMapping.PCField);
                rgk.SetValue(V_FIELDTYPE, (int)profileMapping.Type);
                if (profileMapping.iSeriesFieldType != null)
                    rgk.SetValue(V_ISERIESFIELDTYPE, profileMapping.iSeriesFieldType);
                if (profileMapping.fldTransformer != null)
                    rgk.SetValue(V_DATETRANSFORM, profileMapping.fldTransformer);
            }
        }

        /// <summary>
        /// Saves the current profile list for every user in the registry.
        /// </summary>

        public static void saveConfigAll()
        {
            // Only hives currently loaded under HKEY_USERS are visited. Opening another user's
            // hive writable needs sufficient rights.
            string[] users = Registry.Users.GetSubKeyNames();
            foreach (string sSid in users)
            {
                // This excludes the per-user "SID_Classes" hives. Every other subkey, including
                // .DEFAULT, matches.
                if (Regex.IsMatch(sSid, @".*(?<!_Classes)$"))
                    using (RegistryKey rgkUser = Registry.Users.OpenSubKey(sSid, true))
                    {
                        // A copy is passed because saveProfileList clears ProfileList before it
                        // iterates. Passing ProfileList itself would store an empty list.
                        saveProfileList(new List<Profile>(ProfileList), rgkUser);
                        // RunOnce makes that user's next logon start the program once with
                        // /CREATE_SHORTCUT. This step is skipped when the RunOnce key does not
                        // exist.
                        using (RegistryKey rgkUser2 = rgkUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\RunOnce", true))
                        {
                            if(rgkUser2 != null)
                                rgkUser2.SetValue("directArchiveUpload", System.IO.Path.Combine(DirectArcUpload.InstallPath, "directarchivupload.exe") + " /CREATE_SHORTCUT");

                        }
                    }
            }
        }

        /// <summary>
        /// Save the current configuration into the registry for the current user.
        /// The next access to the static properties return the new stored values.
        /// </summary>
        /// <param name="user">User to store.</param>
        /// <param name="password">Password to store.</param>
        /// <param name="svPsswrd">Indicates whether the password have to be save in the regirty, or not.</param>
        public static void save(string user, string password, bool svPsswrd,
                        bool bBatch, IList profileList)
        {
            // Store the profileList into the Registry.
            saveProfileList(profileList, Registry.CurrentUser);

            using (RegistryKey rgk = Registry.CurrentUser.CreateSubKey(R_DIRECTARCHIVE))
            {
                rgk.SetValue(V_USER, user);
                rgk.SetValue(V_BATCH, bBatch);
            }
            
            // The cached fields are updated so the properties return the new values without
            // reading the registry again.
            s_User = user;
            m_bBatch = bBatch;

            // The password goes through savePassword so that IsSavePassword is updated as well.
            savePassword(password, svPsswrd);
        }

        /// <summary>
        /// Store the profileList at the currUsers path.
        /// </summary>
        /// <param name="rgkParent">Parent registry key.</param>
        /// <param name="profileList">List of Profiles to store</param>
        protected static void saveProfileList(System.Collections.IList profileList, RegistryKey rgkParent)
        {
            // ProfileList is rebuilt from the argument, so the argument must not be ProfileList
            // itself. Every item must be a Profile, or the cast throws InvalidCastException.
            Config.ProfileList.Clear();
            using (RegistryKey rgk = rgkParent.CreateSubKey(R_DIRECTARCHIVE))
            {
                // Readers never look past this count. Any ProfileN keys left over from a longer
                // earlier list are therefore ignored.
                rgk.SetValue(V_PROFILE_COUNT, profileList.Count);
                for (int i = 0; i < profileList.Count; i++)
                {
                    Profile profile = (Profile)profileList[i];
                    Config.ProfileList.Add(profile);
                    saveProfile(i, profile, rgk);
                }
            }
        }
        /// <summary>
        /// Gets the User stored from registry.
        /// </summary>
        public static String User
        {
            get
            {
                return s_User;
            }
        }

        /// <summary>
        /// Stored the password into the registry.
        /// </summary>
        /// <param name="password">Password to store.</param>
        /// <param name="svPsswrd">Indicated whether the password must be store or not.</param>
        public static void savePassword(string password, bool svPsswrd)
        {
            // The password stays in memory for the session even when it is not persisted.
            s_SavePassword = svPsswrd;
            s_Password = password;
            using (RegistryKey rgk = Registry.CurrentUser.CreateSubKey(R_DIRECTARCHIVE))
            {
                // When the password is not saved, an encrypted empty string overwrites any earlier
                // stored password.
                savePassword(s_SavePassword ? password : "", rgk);
            }
        }

        /// <summary>
        /// Stored the password into the open Registry.
        /// </summary>
        /// <param name="password">Password to store.</param>
        /// <param name="rgk">Registry key in which the password have to be store.</param>
        private static void savePassword(string password, RegistryKey rgk)
        {
            // The registry value is a string, so the ciphertext is Base64-encoded.
            String encrypted = Convert.ToBase64String(Encrypt(password));
            rgk.SetValue(V_PASSWORD, encrypted);
        }

        /// <summary>
        /// Gets the password stored in the registry.
        /// </summary>
        public static String Password
        {
            get
            {
                return s_Password;
            }
        }

        /// <summary>
        /// Gets a value which indicates whether the password is stored in the registry
        /// or not.
        /// </summary>
        public static bool IsSavePassword
        {
            get
            {
                return s_SavePassword;
            }
        }

        /// <summary>
        /// Indicates whether the application may work silent or not.
        /// </summary>
        public static bool Batch
        {
            get
            {
                return m_bBatch;
            }
            set
            {
                m_bBatch = value;
            }
        }
        /// <summary>
        /// Encrypt a string value.
        /// </summary>
        /// <param name="sValue"></param>
        /// <returns>Returns a byte array, which represents the encrypted string value!</returns>
        internal static byte[] Encrypt(String sValue)
        {
            // UTF-16 uses 2 bytes per character, and RC2 pads to 8-byte blocks with the provider's
            // default PKCS7 padding. For example, "abc" is 6 bytes and becomes 8 bytes of
            // ciphertext, while "abcd" is 8 bytes and becomes 16.
            ICryptoTransform encryptor = rc2CSP.CreateEncryptor(Key, IV);
            MemoryStream msEncrypt = new MemoryStream();
            CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write);
            byte[] bytesIn = textConverter.GetBytes(sValue);

            csEncrypt.Write(bytesIn, 0, bytesIn.Length);
            // Without FlushFinalBlock, the padded last block never reaches the MemoryStream.
            csEncrypt.FlushFinalBlock();

            return msEncrypt.ToArray();
        }
        /// <summary>
        /// Decrypt an encrypted byte array.
        /// </summary>
        /// <param name="encrypted">Byte array which represents a decrypted char array.</param>
        /// <returns>decrypted string.</returns>
        internal static String Decrypt(byte[] encrypted)
        {
            ICryptoTransform decryptor = rc2CSP.CreateDecryptor(Key, IV);
            MemoryStream plain = new MemoryStream(encrypted);
            CryptoStream csOut = new CryptoStream(plain, decryptor, CryptoStreamMode.Read);
            // Ciphertext is never shorter than the plaintext, so the buffer always fits. The
            // unused zero tail becomes "\0" characters, which are stripped below. For example,
            // "abcd" gives 16 cipher bytes and 8 zero bytes, which become 4 "\0" characters.
            byte[] result = new byte[encrypted.Length];
            csOut.Read(result, 0, result.Length);
            return textConverter.GetString(result).Replace("\0", "");
        }
    }
}

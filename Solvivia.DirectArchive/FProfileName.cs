/*
 * Dialog that edits a profile name and, on OK, stays open until the name is valid and not used by
 * another profile in the given list. ProfileName hands the typed text back to the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Collections;

namespace Solvivia.DirectArchive
{
    public partial class FProfileName : Form
    {
        private IList m_ProfileList;
        private Profile m_Profile;
        /// <summary>
        /// Eine neue Instanz von FProfileName initialisieren.
        /// </summary>
        public FProfileName( IList profileList, Profile profile)
        {
            InitializeComponent();
            m_ProfileList = profileList;
            // Kept by reference so the duplicate check can skip the profile being renamed; null
            // means a new profile, so every listed name is checked.
            m_Profile = profile;
            if (m_Profile != null)
                tbxProfileName.Text = m_Profile.Name;


        }

        public String ProfileName
        {
            get
            {
                return tbxProfileName.Text;
            }
        }

        private void FProfileName_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                // The name must be non-empty, must not start with whitespace and may not contain
                // any of \ / : * ? " < > |.
                if (!Regex.IsMatch(tbxProfileName.Text, @"^(?!\s+)[^\\/:*?\""<>|]+$"))
                {
                    e.Cancel = true;
                    MessageBox.Show( Solvivia.DirectArchive.Properties.Resources.expProfileName, "directarchiv Upload",
                                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return;
                }
                foreach (Profile p in m_ProfileList)
                {
                    // Reference comparison, so keeping a profile's unchanged name is not reported
                    // as a duplicate.
                    if (!Object.ReferenceEquals(p, m_Profile))
                    {
                        // Case-insensitive match that ignores whitespace around the existing name;
                        // the typed text is escaped, so typed "sales" collides with an existing "
                        // Sales ".
                        if (Regex.IsMatch(p.Name, @"(?i)^\s*" + Regex.Escape(tbxProfileName.Text) + @"\s*$"))
                        {
                            e.Cancel = true;

                            MessageBox.Show(Solvivia.DirectArchive.Properties.Resources.expProfileNameDuplicate, "directarchiv Upload",
                                              System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            return;
                        }
                    }
                }
            }
        }
    }
}

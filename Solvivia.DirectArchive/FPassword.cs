/*
 * Password prompt that fills its labels with the current user and the first profile's URL and
 * widens itself to fit them. On OK it validates the entry and passes it to Config.savePassword,
 * which keeps it in memory and writes it to the registry encrypted, or writes an empty value when
 * saving is not chosen.
 */
using System;
using System.Windows.Forms;

namespace Solvivia.DirectArchive
{
    public partial class FPassword : Form
    {
        public FPassword()
        {
            InitializeComponent();
            lblPassword.Text = String.Format(lblPassword.Text, Config.User);
            // The form must be at least the label's width plus its left offset on both sides, e.g.
            // Left 12 and Width 300 give 324.
            int iWidth = lblPassword.Left * 2 + lblPassword.Width;
            if (this.Width < iWidth)
                this.Width = iWidth;

            lblSystemConnected.Text = String.Format( Properties.Resources.txtSystemConnected, Config.ProfileList[0].URL);
            lblSystemConnected.Refresh();
            iWidth = lblSystemConnected.Left * 2 + lblSystemConnected.Width;
            if (this.Width < iWidth)
                this.Width = iWidth;
        }

        private void FPassword_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                // A blank or whitespace-only password keeps the dialog open; Cancel skips all
                // checks and saves nothing.
                if (txbPassword.Text.Trim().Length == 0)
                {
                    e.Cancel = true;
                    MessageBox.Show( Properties.Resources.wrnIndicatePassword, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    if (this.chbSavePassword.Checked)
                    {
                        // Exact, untrimmed comparison.
                        e.Cancel = !this.txbConfirmPassword.Text.Equals(this.txbPassword.Text);
                        if (e.Cancel)
                        {
                            MessageBox.Show( Properties.Resources.wrnPasswordNotMatch, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    Config.savePassword(txbPassword.Text, this.chbSavePassword.Checked);
                }
            }
        }

        private void chbSavePassword_CheckedChanged(object sender, EventArgs e)
        {
            // Confirmation matters only when the password is saved.
            txbConfirmPassword.Enabled = chbSavePassword.Checked;
        }

    }
}

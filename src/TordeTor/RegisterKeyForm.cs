using ccKeyGenLogic;
using Microsoft.Win32;
using System;
using System.Windows.Forms;

namespace TordeTor
{
    public partial class RegisterKeyForm : Form
    {
        public RegisterKeyForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the entered key for the current user and closes the dialog. An empty box or a key
        /// that cannot be read keeps the dialog open. Whether the key unlocks SD or HD movies is
        /// judged by the player control when MainForm loads the stored key.
        /// </summary>
        void okButton_Click(object sender, EventArgs e)
        {
            string text = keyTextBox.Text.Trim();

            if (text.Length == 0)
            {
                MessageBox.Show("Please enter a license key.", "Register License Key");
                return;
            }

            try
            {
                // The constructor throws when the text is not a key it can read.
                new ccKey(text);
            }
            catch (Exception)
            {
                MessageBox.Show("The license key could not be read. Please check that it was entered completely.", "Error");
                return;
            }

            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\ColorCode 3-D Player"))
            {
                rk.SetValue("regKey", text);
            }

            DialogResult = DialogResult.OK;
        }
    }
}

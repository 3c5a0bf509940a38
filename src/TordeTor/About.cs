using ccKeyGenLogic;
using Microsoft.Win32;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace TordeTor
{
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();

            // The program's own assembly is asked, so the name and version are the player's
            // whichever program hosts it.
            Assembly assembly = Assembly.GetExecutingAssembly();
            string product = ((AssemblyProductAttribute)assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;

            Text = "About " + product;
            nameLabel.Text = product;
            versionLabel.Text = "Version " + assembly.GetName().Version;
        }

        /// <summary>
        /// Asks the update server named in the stored key whether a newer version is available.
        /// Without a stored key that can be read, the update line stays empty.
        /// </summary>
        void About_Load(object sender, EventArgs e)
        {
            string storedKey;
            ccKey key;

            try
            {
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\ColorCode 3-D Player");
                // If the registry key is absent, rk is null and the call throws, as does the
                // ccKey constructor for a key it cannot read.
                storedKey = (string)rk.GetValue("regKey");
                key = new ccKey(storedKey);
            }
            catch (Exception)
            {
                return;
            }

            if (SoftwareUpdate.NewSoftwareAvailable(key.server, "ccplayer", storedKey))
            {
                updateLabel.Text = "A newer version is available.";
            }
            else
            {
                updateLabel.Text = "No newer version is available.";
            }
        }
    }
}

/*
 * Covers licence handling through MainForm: a key entered in the registration dialog is stored
 * under HKCU and passed to the player control, keys that fail verification or parsing unlock
 * neither SD nor HD, a movie without a key is closed after five minutes of playback, the About box
 * reports updates from the server named in the key, and the purchase item reports when it cannot
 * open the shop.
 */
using Microsoft.Win32;
using NUnit.Framework;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace TordeTor.Tests
{
    [TestFixture]
    public class LicenceTests : PlayerTest
    {
        /// <summary>
        /// Registry path below HKEY_CURRENT_USER where the key is kept in the value regKey.
        /// </summary>
        const string KeyPath = @"SOFTWARE\ColorCode 3-D Player";

        /// <summary>
        /// A key that ccKey reads, for the given software and update server. Its signatures are
        /// not signatures at all, so it unlocks nothing.
        /// </summary>
        static string UnsignedKey(string software, string server)
        {
            // The software attribute is ccplayer-hd or ccplayer-sd in these tests, and server is
            // the address the About test answers update queries on.
            string xml = "<ccKey><key software=\"" + software + "\" vendor=\"tests\" authorized=\"true\" server=\"" + server
                + "\"><licenseTo>tests</licenseTo></key><softwareSignature>AAAA</softwareSignature>"
                + "<vendorSignature>AAAA</vendorSignature></ccKey>";
            // Keys are the Base64 of this UTF-8 XML, so the stored string and the one handed to
            // the control can be compared as plain text.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(xml));
        }

        static void StoreKey(string key)
        {
            Registry.CurrentUser.CreateSubKey(KeyPath).SetValue("regKey", key);
        }

        [Test]
        public void RegisterLicenseKeyStoresTheKeyAndHandsItToTheControl()
        {
            string key = UnsignedKey("ccplayer-hd", "http://127.0.0.1:1/");
            Form dialog = null;
            // The dialog is first accepted with an empty box, which raises the asserted message;
            // after that message is dismissed, filling the box and pressing OK are posted with
            // BeginInvoke so they run on the UI thread once the message box has returned.
            List<string> seen = Ui.Dialogs(() => Ui.Click(Form, "registerLicenseKeyToolStripMenuItem"),
                delegate(Form form)
                {
                    dialog = form;
                    Ui.Press("OK")(form);
                },
                delegate(Form message)
                {
                    Ui.Press("OK")(message);
                    dialog.BeginInvoke(new MethodInvoker(delegate
                    {
                        Ui.Find<TextBox>(dialog, box => box.Name == "keyTextBox").Text = key;
                        Ui.Press("OK")(dialog);
                    }));
                });
            Assert.AreEqual("Register License Key: Please enter a license key.", seen[1]);
            Assert.AreEqual(key, Registry.CurrentUser.OpenSubKey(KeyPath).GetValue("regKey"));
            Assert.AreEqual(key, Player.RegistrationKey);
        }

        [Test]
        public void CancelStoresNoKey()
        {
            Ui.Dialogs(() => Ui.Click(Form, "registerLicenseKeyToolStripMenuItem"), delegate(Form form)
            {
                Ui.Find<TextBox>(form, box => box.Name == "keyTextBox").Text = UnsignedKey("ccplayer-hd", "http://127.0.0.1:1/");
                Ui.Press("Cancel")(form);
            });
            // Cancel leaves even the subkey uncreated, not just the value.
            Assert.IsNull(Registry.CurrentUser.OpenSubKey(KeyPath));
        }

        [Test]
        public void AKeyWhoseSignaturesDoNotVerifyOrThatIsMalformedUnlocksNothing()
        {
            // One well-formed but unsigned key and one string that is not Base64 at all; both are
            // stored and passed on verbatim, yet neither unlocks anything.
            foreach (string key in new string[] { UnsignedKey("ccplayer-hd", "http://127.0.0.1:1/"), "not a key" })
            {
                StoreKey(key);
                Form.LoadRegistrationKey();
                Assert.AreEqual(key, Player.RegistrationKey);
                Assert.IsFalse(Player.SDUnlocked);
                Assert.IsFalse(Player.HDUnlocked);
            }
        }

        /// <summary>
        /// Plays a six-minute movie without a key: it goes on at three minutes, and is closed with
        /// the message once it is past five.
        /// </summary>
        string TrialMessage(string movie)
        {
            OpenMovie(movie);
            TrackBar position = Ui.Field<TrackBar>(Form, "PositionTrackBar");
            // The bar works in thousandths of the movie, so 500 of a 360-second movie is 180
            // seconds, three minutes in.
            position.Value = 500;
            Ui.Pump(1500);
            Assert.IsTrue(Player.HasMovie);
            string message = Ui.Dialogs(delegate
            {
                // 900 is 324 seconds, past the five-minute mark at 300 seconds, so the movie is
                // closed and the message shown within the five-second wait.
                position.Value = 900;
                Ui.WaitFor(() => !Player.HasMovie, 5000);
            }, Ui.Press("OK"))[0];
            Assert.IsFalse(Ui.Field<ToolStrip>(Form, "toolStripControl").Enabled);
            return message;
        }

        [Test]
        public void TheTrialClosesAMovieWithoutItsKeyAfterFiveMinutes()
        {
            // The two movies differ only in frame size, 64x48 against 32x600, and that decides
            // between the SD and HD message; one frame a second keeps six-minute files small.
            string sd = Movies.Make("trial-sd.mkv", "-f lavfi -i testsrc=size=64x48:rate=1 -t 360 -c:v mpeg4");
            StringAssert.StartsWith("Info: You will need an SD License Key", TrialMessage(sd));
            string hd = Movies.Make("trial-hd.mkv", "-f lavfi -i testsrc=size=32x600:rate=1 -t 360 -c:v mpeg4");
            StringAssert.StartsWith("Info: You will need an HD License Key", TrialMessage(hd));
        }

        string AboutUpdateLine()
        {
            string line = null;
            Ui.Dialogs(() => Ui.Click(Form, "aboutToolStripMenuItem"), delegate(Form form)
            {
                line = Ui.Find<Label>(form, label => label.Name == "updateLabel").Text;
                Ui.Press("OK")(form);
            });
            return line;
        }

        [Test]
        public void AboutSaysWhetherTheKeysUpdateServerOffersANewerVersion()
        {
            // Binding port 0 lets the system choose a free port, which is released again so
            // HttpListener can take it.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string server = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            string version = "9.9.9.9";
            string query = null;
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(server);
            listener.Start();
            AsyncCallback answer = null;
            // Each request records its query string, answers with the current version text and
            // waits for the next; once the listener is closed, EndGetContext throws and the
            // handler stops.
            answer = delegate(IAsyncResult result)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.EndGetContext(result);
                }
                catch (Exception)
                {
                    return;
                }
                query = context.Request.Url.Query;
                byte[] body = Encoding.ASCII.GetBytes(version);
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
                listener.BeginGetContext(answer, null);
            };
            listener.BeginGetContext(answer, null);
            try
            {
                // Without a stored key the line is empty and no request reaches the server.
                Assert.AreEqual("", AboutUpdateLine());
                Assert.IsNull(query);

                string key = UnsignedKey("ccplayer-sd", server);
                StoreKey(key);
                Assert.AreEqual("A newer version is available.", AboutUpdateLine());
                Assert.AreEqual("?package=ccplayer&key=" + key, query);
                version = "1.0.0.0";
                Assert.AreEqual("No newer version is available.", AboutUpdateLine());
            }
            finally
            {
                listener.Close();
            }
        }

        [Test]
        public void PurchaseLicenseKeySaysWhenItCannotOpenTheShop()
        {
            List<string> seen = Ui.Dialogs(() => Ui.Click(Form, "purchaseLicenseKeyToolStripMenuItem"), Ui.Press("OK"));
            StringAssert.StartsWith("Error: Unable to open URL.", seen[0]);
        }
    }
}

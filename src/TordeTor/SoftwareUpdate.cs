using System;
using System.IO;
using System.Net;
using System.Reflection;

namespace TordeTor
{
	class SoftwareUpdate
	{
		/// <summary>
		/// Checks if there is a newer Software version on the server.
		/// </summary>
		/// <param name="server">The url to the XML file of the server.</param>
		/// <param name="package">The standard package of the colorCodeKeyGen program. "ccplayer".</param>
		/// <param name="key">The license key. The Program removes all non numeric characters itself.</param>
		/// <returns>Returns true if a new version is available and key is valid.</returns>
		public static bool NewSoftwareAvailable(string server, string package, string key)
		{
			// Values go into the query without URL encoding, so the caller must pass URL-safe
			// text.
			string request = string.Format("{0}?package={1}&key={2}", server, package, key);

			bool retValue = false;

			try
			{
                HttpWebRequest requestPackages = WebRequest.Create(request) as HttpWebRequest;
                using (HttpWebResponse responsePackages = requestPackages.GetResponse() as HttpWebResponse)
                {
                    if (responsePackages.StatusCode == HttpStatusCode.OK)
                    {
                        StreamReader srPackages = new StreamReader(responsePackages.GetResponseStream());
                        Version serverVer = new Version(srPackages.ReadToEnd());

                        Version currentVersion = Assembly.GetExecutingAssembly().GetName().Version;

                        // Only a strictly newer version returns true. Network and parse failures
                        // also return false, so false does not separate "up to date" from
                        // "unreachable".
                        if (serverVer.CompareTo(currentVersion) > 0)
                        {
                            retValue = true;
                        }
                    }
                }
			}
			catch (Exception)
			{
			}

			return retValue;
		}
	}
}

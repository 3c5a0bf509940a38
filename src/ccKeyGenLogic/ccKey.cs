/*
 * Decodes a Base64 license key into UTF-8 XML whose root holds key, softwareSignature and
 * vendorSignature elements. The constructor reads license fields from the key element's children
 * and attributes. It keeps that element's outer XML as the signed data. Two methods check this
 * data against each signature with a supplied RSA public key blob and SHA-1.
 */
using System;
using System.Text;
using System.Xml;
using System.Security.Cryptography;
using System.Collections.Generic;

namespace ccKeyGenLogic
{
	public class ccKey
	{
		/// <summary>
		/// The exact OuterXml of the key element; its UTF-8 bytes are what the signatures are
		/// checked against.
		/// </summary>
		string dataForHash;
		byte[] vendorSignature;
		/// <summary>
		/// Holds the UTF-8 bytes of each signature element's text, passed to VerifyData unchanged.
		/// </summary>
		byte[] softwareSignature;

		public string vendor;
		public string software;
		public string licenseTo;
		public string[] macIds;
		public bool authorized;
		public bool expires;
		public DateTime expireDate;
		public bool authorizedExpires;
		public DateTime authorizedExpireDate;

		public string server;

		public ccKey(string strkey)
		{
			byte[] keybytes = Convert.FromBase64String(strkey);

			string keyXml = Encoding.UTF8.GetString(keybytes);
			XmlDocument doc = new XmlDocument();
			// No resolver, so external entities and DTDs are not fetched while parsing.
			doc.XmlResolver = null;
			doc.InnerXml = keyXml;

			XmlElement keyElem = null;
			XmlElement softwareSignatureElem = null;
			XmlElement vendorSignatureElem = null;

			// Only children of the document's first node are scanned, and names other than the
			// three are ignored. If a name repeats, the last one wins.
			foreach (XmlElement node in doc.FirstChild.ChildNodes)
			{
				switch (node.Name)
				{
					case "key":
						keyElem = node;
						break;
					case "softwareSignature":
						softwareSignatureElem = node;
						break;
					case "vendorSignature":
						vendorSignatureElem = node;
						break;
				}
			}

			// All three elements are required.
			if (keyElem == null || softwareSignatureElem == null || vendorSignatureElem == null)
				throw new Exception("Malformed key");


			// Nodes
			List<string> macIdsList = new List<string>();

			foreach (XmlElement node in keyElem.ChildNodes)
			{
				switch (node.Name)
				{
					case "licenseTo":
						licenseTo = node.InnerText;
						break;
					// Each macId element is appended in document order, so there may be none.
					case "macId":
						macIdsList.Add(node.InnerText);
						break;
				}
			}

			macIds = macIdsList.ToArray();


			// Attributes
			software = keyElem.Attributes["software"].Value;
			vendor = keyElem.Attributes["vendor"].Value;
			// bool.Parse accepts only "true" or "false" in any case and throws otherwise; a
			// missing attribute throws as well.
			authorized = bool.Parse(keyElem.Attributes["authorized"].Value);
			server = keyElem.Attributes["server"].Value;

	
			// A missing or unparseable expire attribute leaves expires false and expireDate at its
			// default.
			try
			{
				expireDate = DateTime.Parse(keyElem.Attributes["expire"].Value);
				expires = true;
			}
			catch
			{
				expires = false;
			}


			dataForHash = keyElem.OuterXml;
			softwareSignature = Encoding.UTF8.GetBytes(softwareSignatureElem.InnerText);
			vendorSignature = Encoding.UTF8.GetBytes(vendorSignatureElem.InnerText);
		}

		/// <summary>
		/// publicKey is a CSP key blob; the result is true only if the software signature matches
		/// the SHA-1 hash of dataForHash.
		/// </summary>
		public bool validSoftwareSignature(byte[] publicKey)
		{
			RSACryptoServiceProvider csp = new RSACryptoServiceProvider();
			csp.ImportCspBlob(publicKey);
			
			return csp.VerifyData(Encoding.UTF8.GetBytes(dataForHash), new SHA1CryptoServiceProvider(), softwareSignature);
		}

		public bool validVendorSignature(byte[] publicKey)
		{
			RSACryptoServiceProvider csp = new RSACryptoServiceProvider();
			csp.ImportCspBlob(publicKey);

			return csp.VerifyData(Encoding.UTF8.GetBytes(dataForHash), new SHA1CryptoServiceProvider(), vendorSignature);
		}

	}
}

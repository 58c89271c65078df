/*
 * Reads and writes per-machine settings as string values under one fixed HKEY_LOCAL_MACHINE key,
 * and works out the service base address the rest of the library connects to. WebServiceAddress is
 * the only property with logic. It takes the stored address, or builds one from the stored URL
 * host, forces https, and then asks the server through ValidateWebServiceAddress whether the
 * agency is now served from another host. A move to an accepted host is written back to the
 * registry, so one read of that property can make network calls and registry writes. A host is
 * accepted only when isKnownDomain matches it against two fixed domain suffixes.
 */
using System;
using System.Web;

using Microsoft.Win32;
using System.Net;

namespace PxeServices
{
	public class ClientSettings
	{
        /// <summary>
        /// Holds the full path with the hive as its first segment, the form that the static
        /// Registry.GetValue and SetValue take, so no RegistryKey has to be opened or disposed.
        /// </summary>
        private const string REG_KEY = "HKEY_LOCAL_MACHINE\\SOFTWARE\\VELTEVIK\\TorveRio\\Install\\";

		public static string AgencyName
		{
			get
			{
				return GetRegistryString( "AgencyName", "" );
			}
			set
			{
				SetRegistryString( "AgencyName", value );
			}
		}

		public static string Lickey
		{
			get
			{
				return GetRegistryString( "LICKEY", "" );
			}
			set
			{
				SetRegistryString( "LICKEY", value );
			}
		}

		public static string StationCode
		{
			get
			{
				return GetRegistryString( "StationCode", "" );
			}
			set
			{
				SetRegistryString( "StationCode", value );
			}
		}

		public static string WebServiceAddress
		{
			get
			{
				string value = GetRegistryString( "WebServiceAddress", "" );
				if ( String.IsNullOrEmpty( value ) )
				{
					string domain = GetRegistryString( "URL", "" );
					if ( !String.IsNullOrEmpty( domain ) )
					{
						value = "https://" + domain + "/pxeservices/";
					}
					else
					{
						// With neither value set, the empty string returns at once, with no
						// network call and no host check.
						return value;
					}
				}
				else if ( value.StartsWith( "http:" ) )
				{
					value = value.Replace( "http:", "https:" );
				}
			    
				// Even an explicitly stored address goes through the server check on every read
				// and may come back as a different host.
				return ValidateWebServiceAddress( value );
			}
            // The setter stores the value as given; the https upgrade and host check happen only
            // on read.
            set { SetRegistryString("WebServiceAddress", value);}
		}

		/// <summary>
		/// Asks the host named in the address which host currently serves AgencyName. An answer
		/// that differs from that host and is accepted replaces both WebServiceAddress and URL in
		/// the registry and is returned. If the call fails in any way, including a malformed
		/// address, the exception is discarded. The original address is then kept if its host was
		/// accepted; otherwise GetDomain is asked instead.
		/// </summary>
		private static string ValidateWebServiceAddress( string webServiceAddress )
		{
			var knownDomain = isKnownDomain( webServiceAddress );
			try
			{
				using ( WebClient client = new WebClient() )
				{
					Uri webServiceAddressUri = new Uri( webServiceAddress );
					string newDomain = client.DownloadString( "https://" + webServiceAddressUri.Host + "/pxesite/api/security/getagencyhost?agency=" + HttpUtility.UrlEncode( AgencyName ) );
					// Every double quote is removed from the response body, so a quoted answer
					// such as "a.b" becomes a.b before it is compared.
					newDomain = newDomain.Replace( "\"", "" );
					if ( !String.IsNullOrEmpty( newDomain ) && !newDomain.Equals( webServiceAddressUri.Host ) && isKnownDomain( newDomain ) )
					{
						string newWebServiceAddress = "https://" + newDomain + "/pxeservices/";
						// Going through the property setter stores the new address; the next line
						// keeps URL in step with it.
						WebServiceAddress = newWebServiceAddress;
						SetRegistryString( "URL", newDomain );
						return newWebServiceAddress;
					}
				}
			}
			catch
			{ }
			if ( knownDomain )
			{
				return webServiceAddress;
			}
			return GetDomain();
		}

		/// <summary>
		/// Fallback for an address on an unaccepted host. It asks a fixed central host for the
		/// agency's host with onlyUpdated=false. It returns an https address built from the answer
		/// only if that host is accepted; otherwise, or if the request fails, it returns a fixed
		/// default address.
		/// </summary>
		private static string GetDomain()
		{
			try
			{
				using ( WebClient client = new WebClient() )
				{
					string domain = client.DownloadString( "https://app.agencyhost.example/pxesite/api/security/getagencyhost?agency=" + HttpUtility.UrlEncode( AgencyName ) + "&onlyUpdated=false" );
					domain = domain.Replace( "\"", "" );
					if ( !String.IsNullOrEmpty( domain ) && isKnownDomain( domain ) )
					{
						return "https://" + domain + "/pxeservices/";
					}
				}
			}
			catch
			{ }
			return @"https://app.agencyhost.example/pxeservices";
		}

		private static bool isKnownDomain( string url )
		{
			if ( String.IsNullOrEmpty( url ) )
			{
				return false;
			}
			string candidate = url.Contains( "://" ) ? url : "https://" + url;
			Uri uri;
			if ( !Uri.TryCreate( candidate, UriKind.Absolute, out uri ) )
			{
				return false;
			}
			// The host is compared in lower case, so case in the stored settings does not matter.
			string host = uri.Host.ToLowerInvariant();
			return isHostInDomain( host, "agencyhost.example" ) || isHostInDomain( host, "agencyportal.example" );
		}

		private static bool isHostInDomain( string host, string domain )
		{
			// A match needs the whole domain or a dot boundary; with domain b.c, both b.c and
			// a.b.c match but ab.c does not.
			return host.Equals( domain ) || host.EndsWith( "." + domain );
		}

        /// <summary>
        /// Registry.GetValue returns sDefault when the value name is missing but null when the key
        /// itself is absent, so callers can get "" or null.
        /// </summary>
        private static string GetRegistryString(string sValueName, string sDefault)
		{
			object oRegValue = Registry.GetValue(REG_KEY, sValueName, sDefault);
			string sRegValue = null;

			if (oRegValue != null)
				sRegValue = oRegValue.ToString();
			else
				sRegValue = null;

			return sRegValue;
		}

        /// <summary>
        /// Returns iDefault when the key is absent; a stored 42, whether DWORD or text, is read
        /// through ToString and parsed to 42.
        /// </summary>
        private static int GetRegistryInteger(string sValueName, int iDefault)
		{
			object oRegValue = Registry.GetValue(REG_KEY, sValueName, iDefault);
			string sRegValue = null;
			int iRegValue = iDefault;

			if (oRegValue != null)
				sRegValue = oRegValue.ToString();

			if (sRegValue != null)
				int.TryParse(sRegValue, out iRegValue);

			return iRegValue;
		}

		/// <summary>
		/// Accepts 1 and 0 as well as the True and False text that bool.TryParse understands;
		/// returns bDefault when the key is absent.
		/// </summary>
		private static bool GetRegistryBoolean(string sValueName, bool bDefault)
		{
			object oRegValue = Registry.GetValue(REG_KEY, sValueName, bDefault);
			string sRegValue = null;
			bool bRegValue = bDefault;

			if (oRegValue != null)
				sRegValue = oRegValue.ToString();

			if (sRegValue != null)
			{
				if (sRegValue == "1")
					bRegValue = true;
				else if (sRegValue == "0")
					bRegValue = false;
				else
					bool.TryParse(sRegValue, out bRegValue);
			}

			return bRegValue;
		}

        /// <summary>
        /// Always writes a REG_SZ value; Registry.SetValue creates the key if it is missing, which
        /// needs write access to that part of HKLM.
        /// </summary>
        private static void SetRegistryString(string sValueName, string sValue)
		{
            Registry.SetValue(REG_KEY, sValueName, sValue, RegistryValueKind.String);
		}
	}
}

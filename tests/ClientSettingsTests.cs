/*
 * Checks that ClientSettings reads and writes its values in one machine-wide registry key, and
 * that the web service address getter normalises what is stored: plain http comes back as https,
 * and a host outside the accepted domains is replaced. Parallel runs are switched off for the
 * whole assembly because these tests write shared registry values.
 */
using Microsoft.Win32;
using PxeServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class ClientSettingsTests
    {
        const string Key = @"HKEY_LOCAL_MACHINE\SOFTWARE\VELTEVIK\TorveRio\Install\";

        /// <summary>
        /// Returns what the getter reports after the setter ran, not the input. The earlier
        /// registry value is put back in finally, even when the setter throws; a null read (key
        /// absent) is written back as an empty string.
        /// </summary>
        static string WithAddress(string address)
        {
            object saved = Registry.GetValue(Key, "WebServiceAddress", "");
            try
            {
                ClientSettings.WebServiceAddress = address;
                return ClientSettings.WebServiceAddress;
            }
            finally
            {
                Registry.SetValue(Key, "WebServiceAddress", saved ?? "");
            }
        }

        [Fact]
        public void AgencySettingsAreStoredUnderTheMachineKey()
        {
            ClientSettings.AgencyName = "demoagency";
            ClientSettings.StationCode = "ST1";
            Assert.Equal("demoagency", Registry.GetValue(Key, "AgencyName", null));
            Assert.Equal("ST1", ClientSettings.StationCode);
        }

        [Fact]
        public void PlainHttpAddressIsMadeSecure()
        {
            Assert.Equal("https://branch.agencyhost.example/pxeservices/",
                         WithAddress("http://branch.agencyhost.example/pxeservices/"));
        }

        [Fact]
        public void AddressOutsideTheAcceptedDomainsIsNeverReturned()
        {
            string address = WithAddress("https://xagencyhost.example/pxeservices/");
            Assert.NotEqual("https://xagencyhost.example/pxeservices/", address);
            Assert.StartsWith("https://app.agencyhost.example/", address);
        }
    }
}

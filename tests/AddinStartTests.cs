/*
 * Checks what the shared fixture's start-up left behind: the add-in reports being logged in with
 * folder monitoring on, all six filing-result categories exist in the MAPI namespace, and the
 * current entity is 1. It then checks that each callback named by the explorer and compose ribbon
 * XML is a public instance method of the ribbon class.
 */
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Tests
{
    /// <summary>
    /// The shared collection gives every test here the same fixture, so all of them use the one
    /// add-in started and logged in by it.
    /// </summary>
    [Collection("Agency")]
    public class AddinStartTests
    {
        readonly AgencyFixture f;
        public AddinStartTests(AgencyFixture f) { this.f = f; }

        [Fact]
        public void StartupLogsInCreatesTheCategoriesAndMonitorsTheFolders()
        {
            var status = f.Session.AddIn.GetStatus();
            Assert.True(status.bLoggedIn);
            Assert.True(status.bFolderMonitoring);
            Outlook.Categories categories = f.Session.Application.GetNamespace("MAPI").Categories;
            foreach (string name in new[] { "Message has been added to TorveRio", "Message has been added as a note to TorveRio",
                "Message could not be added as a note to TorveRio", "Message could not be added to TorveRio: Target not found",
                "Message could not be added to TorveRio: Multiple targets found", "Message could not be added to some recipients" })
                Assert.NotNull(categories[name]);
            Assert.Equal(1, f.Session.AddIn.Entity());
        }

        [Fact]
        public void BothRibbonsBindOnlyCallbacksThatRibbon2Has()
        {
            foreach (string xml in new[] { f.Session.ExplorerXml, f.Session.ComposeXml })
            {
                // Any attribute whose local name starts with on or get counts as a callback, such
                // as onAction or getVisible. A name that GetMethod cannot find comes back null and
                // fails the test.
                var callbacks = XDocument.Parse(xml).Descendants().SelectMany(e => e.Attributes())
                    .Where(a => a.Name.LocalName.StartsWith("on") || a.Name.LocalName.StartsWith("get")).Select(a => a.Value).ToList();
                Assert.NotEmpty(callbacks);
                foreach (string name in callbacks)
                    Assert.NotNull(typeof(XEOutlook2007.Ribbon2).GetMethod(name, BindingFlags.Public | BindingFlags.Instance));
            }
        }
    }
}

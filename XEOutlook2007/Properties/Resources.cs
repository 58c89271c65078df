using System.Drawing;

namespace XEOutlook2007.Properties
{
    /// <summary>The add-in's images; the busy indicator is a blank placeholder.</summary>
    internal static class Resources
    {
        internal static Image ajax_loader
        {
            get { return new Bitmap(32, 32); }
        }
    }
}

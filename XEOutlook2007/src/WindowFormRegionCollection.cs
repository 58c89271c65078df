using System.Collections.Generic;
using Microsoft.Office.Tools.Outlook;

namespace XEOutlook2007
{
    /// <summary>
    /// The form regions of one Outlook window, as Globals.FormRegions[explorer/inspector] returns
    /// them: the host builds it from the window's regions with the (IList&lt;IFormRegion&gt;) constructor.
    /// </summary>
    internal sealed class WindowFormRegionCollection : FormRegionCollectionBase
    {
        public WindowFormRegionCollection(IList<IFormRegion> list)
            : base(list)
        {
        }
    }
}

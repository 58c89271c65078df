/*
 * Mutable status snapshot. Each area pairs a boolean flag with a message string: login, category,
 * folder monitoring, context menu and calendar sync. Login also carries agency and user strings,
 * and calendar sync carries attempt and success timestamps.
 */
using System;

namespace XEOutlook2007
{
    public class XEPluginStatus
    {
        public bool bLoggedIn { get; set; }
        public string sLoginMessage { get; set; }
        public string sLoginAgency { get; set; }
        public string sLoginUser { get; set; }

        public bool bCategory { get; set; }
        public string sCategory { get; set; }

        public bool bFolderMonitoring { get; set; }
        public string sFolderMonitoring { get; set; }

        public bool bContextMenu { get; set; }
        public string sContextMenu { get; set; }

        public bool bCalendarSync { get; set; }
        /// <summary>
        /// Until assigned, each of these two timestamps reads as DateTime.MinValue, the DateTime
        /// default.
        /// </summary>
        public DateTime dtCalendarSyncAttempt { get; set; }
        public DateTime dtCalendarSyncSuccess { get; set; }
        public string sCalendarSync { get; set; }

        public bool bUseRPost { get; set; }
    }
}

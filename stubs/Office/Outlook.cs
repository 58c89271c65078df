// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook), kept in memory: one
// mailbox store with default folders, items that raise ItemAdd when they land in a folder,
// categories, property bags, SaveAs/OpenSharedItem through an own XML item format, Restrict on the
// "[Start] < '…' AND [End] > '…'" filters the add-in writes. Only the members the add-in uses, plus
// what a host needs to play Outlook: helpers marked "host:" (LoadMailbox, Incoming, Deliver,
// ClearSelection/AddToSelection), Outlook's own Send/Display, and setters on sender/received fields.
// Mailbox file: <Mailbox Owner=".." Address=".."> <Category Name=".." Color="olCategoryColorRed"/>
//   <Folder Name="Inbox"> <MailItem><From>a@b</From><Subject>..</Subject>..</MailItem> <Folder Name="Sub">..</Folder> </Folder>
//   <Incoming> items waiting to be delivered into the Inbox </Incoming> </Mailbox>
// Item elements: MailItem, ReportItem (or a MailItem whose MessageClass starts with "REPORT."),
// AppointmentItem, ContactItem; children named after the item's properties, plus
// <Attachment FileName=".." Text="content"/> (or base64 content), <Property Name=".." ValueType="System.String">..</Property>,
// <UserProperty Name=".." Type="olInteger" ValueType="System.Int32">..</UserProperty>, <RecurrencePattern>..</RecurrencePattern>.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType { olMailItem = 0, olAppointmentItem = 1, olContactItem = 2 }
    public enum OlDefaultFolders { olFolderDeletedItems = 3, olFolderSentMail = 5, olFolderInbox = 6, olFolderCalendar = 9, olFolderContacts = 10, olFolderDrafts = 16 }
    public enum OlSaveAsType { olMSG = 3 }
    public enum OlAttachmentType { olByValue = 1, olOLE = 6 }
    public enum OlCategoryColor { olCategoryColorNone = 0, olCategoryColorGreen = 5, olCategoryColorDarkRed = 16, olCategoryColorDarkYellow = 19, olCategoryColorDarkTeal = 21 }
    [Flags] public enum OlDaysOfWeek { olSunday = 1, olMonday = 2, olTuesday = 4, olWednesday = 8, olThursday = 16, olFriday = 32, olSaturday = 64 }
    public enum OlFormatInteger { olFormatIntegerPlain = 1 }
    public enum OlFormRegionMode { olFormRegionRead = 0, olFormRegionCompose = 1, olFormRegionPreview = 2 }
    public enum OlFormRegionSize { olFormRegionTypeSeparate = 0, olFormRegionTypeAdjoining = 1 }
    public enum OlGender { olUnspecified = 0, olFemale = 1, olMale = 2 }
    public enum OlInspectorClose { olSave = 0, olDiscard = 1, olPromptForSave = 2 }
    public enum OlRecurrenceState { olApptNotRecurring = 0, olApptMaster = 1 }
    public enum OlRecurrenceType { olRecursDaily = 0, olRecursWeekly = 1, olRecursMonthly = 2, olRecursMonthNth = 3, olRecursYearly = 5, olRecursYearNth = 6 }
    public enum OlUserPropertyType { olText = 1, olYesNo = 6, olInteger = 20 }
    public enum OlAddressEntryUserType { olExchangeUserAddressEntry = 0, olOutlookContactAddressEntry = 10, olSmtpAddressEntry = 30 }
    public enum OlMailRecipientType { olOriginator = 0, olTo = 1, olCC = 2, olBCC = 3 }

    public delegate void ItemsEvents_ItemAddEventHandler(object Item);

    /// <summary>Marks the stand-in's objects, for which Marshal.(Final)ReleaseComObject returns 0.</summary>
    internal interface IStandIn { }

    internal static class StandIn
    {
        static bool patched;
        internal static readonly DateTime None = new DateTime(4501, 1, 1); // Outlook's "no date"

        /// <summary>Mono's ReleaseComObject/FinalReleaseComObject throw for managed objects: one Harmony prefix returns 0 for ours.</summary>
        internal static void Patch()
        {
            lock (typeof(StandIn)) { if (patched) return; patched = true; }
            try
            {
                var harmony = new HarmonyLib.Harmony("stubs.office.releasecomobject");
                var prefix = new HarmonyLib.HarmonyMethod(typeof(StandIn).GetMethod(nameof(Prefix), BindingFlags.NonPublic | BindingFlags.Static));
                foreach (var name in new[] { "ReleaseComObject", "FinalReleaseComObject" })
                    harmony.Patch(typeof(Marshal).GetMethod(name, new[] { typeof(object) }), prefix: prefix);
            }
            catch (System.Exception e) { Console.Error.WriteLine("Office stand-in: ReleaseComObject patch failed: " + e); }
        }

        static bool Prefix(object __0, ref int __result)
        {
            if (!(__0 is IStandIn)) return true;
            __result = 0;
            return false;
        }

        internal static object Prop(object o, string name) => o?.GetType().GetProperty(name)?.GetValue(o);
    }

    public abstract class _Application : IStandIn
    {
        public Application Application => (Application)this;
    }

    /// <summary>Outlook is single-instance: <c>new Application()</c> joins the mailbox of the last one created.</summary>
    public class Application : _Application
    {
        static Application current;
        internal readonly NameSpace ns;
        static Application() { StandIn.Patch(); }
        public Application() : this(current?.ns ?? new NameSpace("Outlook User", "user@localhost")) { }
        Application(NameSpace ns) { this.ns = ns; current = this; }

        /// <summary>
        /// This always reports one explorer, whether or not a window is open; Outlook counts its
        /// open explorer windows.
        /// </summary>
        public Explorers Explorers => new Explorers { Count = 1 };
        public Inspectors Inspectors => new Inspectors { Count = ns.inspectors.Count };
        /// <summary>
        /// The inspector opened last counts as active, whatever window has focus; Outlook gives the
        /// topmost inspector instead.
        /// </summary>
        public Inspector ActiveInspector() => ns.inspectors.LastOrDefault();
        public Explorer ActiveExplorer() => ns.explorer;
        public NameSpace GetNamespace(string Type) => ns;
        public NameSpace Session => ns;

        public dynamic CreateItem(OlItemType ItemType)
        {
            StandInItem item = ItemType == OlItemType.olAppointmentItem ? new AppointmentItem()
                : ItemType == OlItemType.olContactItem ? (StandInItem)new ContactItem()
                : new MailItem { SenderName = ns.Owner, SenderEmailAddress = ns.Address };
            item.ns = ns;
            return item;
        }

        /// <summary>host: a new Application (and the current one) over the mailbox file at path.</summary>
        public static Application LoadMailbox(string path) => new Application(NameSpace.Load(path));
        /// <summary>host: messages from the mailbox file's &lt;Incoming&gt; element, waiting for Deliver.</summary>
        public IList<object> Incoming => ns.incoming;
        /// <summary>host: an incoming message arrives in the Inbox (raises ItemAdd there).</summary>
        public void Deliver(object item)
        {
            var it = (StandInItem)item;
            ns.incoming.Remove(item);
            it.ns = ns;
            if (it is MessageItem m)
            {
                if (m.ReceivedTime == StandIn.None) m.ReceivedTime = DateTime.Now;
                ns.Received(m);
            }
            it.folder?.Remove(it);
            ns.GetDefaultFolder(OlDefaultFolders.olFolderInbox).Add(it);
        }
    }

    public class Explorers { public int Count { get; internal set; } }
    public class Inspectors { public int Count { get; internal set; } }

    public class NameSpace : IStandIn
    {
        internal readonly string Owner, Address;
        internal readonly Store store;
        internal readonly Explorer explorer = new Explorer();
        internal readonly List<Inspector> inspectors = new List<Inspector>();
        internal readonly List<object> incoming = new List<object>();
        readonly Dictionary<OlDefaultFolders, MAPIFolder> defaults = new Dictionary<OlDefaultFolders, MAPIFolder>();

        internal NameSpace(string owner, string address)
        {
            Owner = owner; Address = address;
            store = new Store(this, address);
            foreach (var d in new[] { (OlDefaultFolders.olFolderInbox, "Inbox"), (OlDefaultFolders.olFolderSentMail, "Sent Items"),
                (OlDefaultFolders.olFolderDrafts, "Drafts"), (OlDefaultFolders.olFolderCalendar, "Calendar"),
                (OlDefaultFolders.olFolderContacts, "Contacts"), (OlDefaultFolders.olFolderDeletedItems, "Deleted Items") })
                defaults[d.Item1] = store.root.Folders.Add(d.Item2);
            explorer.CurrentFolder = defaults[OlDefaultFolders.olFolderInbox];
        }

        public Categories Categories { get; } = new Categories();
        public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType) => defaults.TryGetValue(FolderType, out var f) ? f : null;
        /// <summary>
        /// Outlook shows a folder dialog and gives null only when it is cancelled. This always
        /// gives null.
        /// </summary>
        public MAPIFolder PickFolder() => null; // no user to pick one
        public object OpenSharedItem(string Path)
        {
            var item = ItemFile.FromXml(XElement.Load(Path), this);
            item.file = Path;
            return item;
        }
        /// <summary>
        /// No lookup happens here: the recipient's name and address are both the entry ID itself.
        /// Outlook resolves the ID to a stored address entry.
        /// </summary>
        public Recipient GetRecipientFromID(string EntryID) => string.IsNullOrEmpty(EntryID) ? null : new Recipient(null, EntryID, OlMailRecipientType.olTo);

        internal MAPIFolder DefaultFolderFor(StandInItem item) => GetDefaultFolder(item is AppointmentItem ? OlDefaultFolders.olFolderCalendar
            : item is ContactItem ? OlDefaultFolders.olFolderContacts : item is ReportItem ? OlDefaultFolders.olFolderInbox : OlDefaultFolders.olFolderDrafts);

        internal IEnumerable<StandInItem> AllItems() => All(store.root);
        static IEnumerable<StandInItem> All(MAPIFolder f) => f.Snapshot().Concat(f.sub.SelectMany(All));

        internal static NameSpace Load(string path)
        {
            var x = XElement.Load(path);
            var ns = new NameSpace((string)x.Attribute("Owner") ?? "Outlook User", (string)x.Attribute("Address") ?? "user@localhost");
            foreach (var c in x.Elements("Category"))
                ns.Categories.Add((string)c.Attribute("Name"), (OlCategoryColor)Enum.Parse(typeof(OlCategoryColor), (string)c.Attribute("Color") ?? "olCategoryColorNone"));
            foreach (var f in x.Elements("Folder")) ns.LoadFolder(ns.store.root, f);
            foreach (var i in x.Elements("Incoming").Elements()) ns.incoming.Add(ItemFile.FromXml(i, ns));
            return ns;
        }

        void LoadFolder(MAPIFolder parent, XElement x)
        {
            string name = (string)x.Attribute("Name");
            var folder = parent.sub.Find(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)) ?? parent.Folders.Add(name);
            bool mine = folder == defaults[OlDefaultFolders.olFolderSentMail] || folder == defaults[OlDefaultFolders.olFolderDrafts];
            foreach (var c in x.Elements())
            {
                if (c.Name.LocalName == "Folder") { LoadFolder(folder, c); continue; }
                var item = ItemFile.FromXml(c, this);
                if (item is MessageItem m && mine) { m.SenderEmailAddress = m.SenderEmailAddress ?? Address; m.SenderName = m.SenderName ?? Owner; }
                else if (item is MessageItem r) Received(r);
                folder.Add(item, false);
            }
        }

        /// <summary>Defaults for a message that reached this mailbox.</summary>
        internal void Received(MessageItem m)
        {
            m.ReceivedByName = m.ReceivedByName ?? Owner;
            if (m.recips.Count == 0) m.To = Address;
            m.SenderName = m.SenderName ?? m.SenderEmailAddress;
        }
    }

    public class Store : IStandIn
    {
        internal readonly MAPIFolder root;
        internal Store(NameSpace ns, string name) { root = new Folder(ns, name); DisplayName = name; }
        public string DisplayName { get; }
        public string StoreID { get; } = Guid.NewGuid().ToString("N").ToUpperInvariant();
        public MAPIFolder GetRootFolder() => root;
    }

    public class MAPIFolder : IStandIn
    {
        internal readonly NameSpace ns;
        internal readonly List<StandInItem> items = new List<StandInItem>();
        internal readonly List<MAPIFolder> sub = new List<MAPIFolder>();
        internal ItemsEvents_ItemAddEventHandler itemAdd;
        internal MAPIFolder(NameSpace ns, string name) { this.ns = ns; Name = name; }

        public string Name { get; set; }
        public string EntryID { get; } = Guid.NewGuid().ToString("N").ToUpperInvariant();
        public string StoreID => Store.StoreID;
        public Store Store => ns.store;
        public Items Items => new Items(this, null);
        public Folders Folders => new Folders(this);

        internal List<StandInItem> Snapshot() { lock (items) return items.ToList(); }
        internal void Remove(StandInItem item) { lock (items) items.Remove(item); item.folder = null; }
        internal void Add(StandInItem item, bool raise = true)
        {
            lock (items) items.Add(item);
            item.folder = this;
            item.ns = ns;
            if (!raise || itemAdd == null) return;
            foreach (ItemsEvents_ItemAddEventHandler h in itemAdd.GetInvocationList())
                try { h(item); } // Outlook swallows exceptions thrown by event sinks
                catch (System.Exception e) { Console.Error.WriteLine("ItemAdd handler failed: " + e); }
        }
    }

    public class Folder : MAPIFolder { internal Folder(NameSpace ns, string name) : base(ns, name) { } }

    public class Folders : IEnumerable
    {
        readonly MAPIFolder parent;
        internal Folders(MAPIFolder parent) { this.parent = parent; }
        public int Count => parent.sub.Count;
        public MAPIFolder this[int Index] => parent.sub[Index - 1];
        /// <summary>
        /// Type is ignored, and a name already used under the same parent just gives a second
        /// folder. Outlook raises an error for such a duplicate.
        /// </summary>
        public MAPIFolder Add(string Name, object Type = null)
        {
            var f = new Folder(parent.ns, Name);
            parent.sub.Add(f);
            return f;
        }
        public IEnumerator GetEnumerator() => parent.sub.ToList().GetEnumerator();
    }

    /// <summary>A view of a folder's items (Sort and Restrict make new views); ItemAdd fires for any item added to the folder.</summary>
    public class Items : IEnumerable, IStandIn
    {
        readonly MAPIFolder folder;
        readonly Func<object, bool> filter;
        string sortBy;
        bool descending;
        internal Items(MAPIFolder folder, Func<object, bool> filter) { this.folder = folder; this.filter = filter; }

        List<object> View
        {
            get
            {
                IEnumerable<object> q = folder.Snapshot().Where(i => filter == null || filter(i));
                if (sortBy != null)
                    q = descending ? q.OrderByDescending(i => StandIn.Prop(i, sortBy)) : q.OrderBy(i => StandIn.Prop(i, sortBy));
                return q.ToList();
            }
        }
        public int Count => View.Count;
        public object this[int Index] => View[Index - 1];
        public IEnumerator GetEnumerator() => View.GetEnumerator();
        public void Sort(string Property, object Descending = null) { sortBy = Property.Trim('[', ']', ' '); descending = Descending is bool b && b; }
        public Items Restrict(string Filter)
        {
            var test = Compile(Filter);
            return new Items(folder, i => (filter == null || filter(i)) && test(i)) { sortBy = sortBy, descending = descending };
        }
        public event ItemsEvents_ItemAddEventHandler ItemAdd { add { folder.itemAdd += value; } remove { folder.itemAdd -= value; } }

        // Filter: "[Prop] op 'value'" clauses joined by AND / OR (AND binds tighter); op is = <> < > <= >=.
        static Func<object, bool> Compile(string filter)
        {
            var any = Regex.Split(filter.Trim(), @"\s+OR\s+", RegexOptions.IgnoreCase)
                .Select(o => Regex.Split(o, @"\s+AND\s+", RegexOptions.IgnoreCase).Select(Clause).ToList()).ToList();
            return item => any.Any(all => all.All(c => c(item)));
        }

        static Func<object, bool> Clause(string text)
        {
            var m = Regex.Match(text.Trim(), @"^\[([^\]]+)\]\s*(<=|>=|<>|=|<|>)\s*(?:'([^']*)'|""([^""]*)""|(\S+))$");
            if (!m.Success) throw new ArgumentException("Cannot parse the filter condition: " + text);
            string prop = m.Groups[1].Value, op = m.Groups[2].Value;
            string value = m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Success ? m.Groups[4].Value : m.Groups[5].Value;
            return item =>
            {
                object v = StandIn.Prop(item, prop);
                if (v == null) return false;
                int c = Compare(v, value);
                return op == "=" ? c == 0 : op == "<>" ? c != 0 : op == "<" ? c < 0 : op == ">" ? c > 0 : op == "<=" ? c <= 0 : c >= 0;
            };
        }

        static int Compare(object v, string text)
        {
            if (v is DateTime d) return d.CompareTo(ParseDate(text));
            if (v is string s) return string.Compare(s, text, StringComparison.OrdinalIgnoreCase);
            if (v is bool b) return b.CompareTo(text.Equals("true", StringComparison.OrdinalIgnoreCase) || text == "1" || text == "-1");
            return Convert.ToDouble(v, CultureInfo.InvariantCulture).CompareTo(double.Parse(text, CultureInfo.InvariantCulture));
        }

        // The add-in writes dates with ToString("MM/dd/yyyy hh:mm tt") in the current culture.
        static DateTime ParseDate(string text)
        {
            foreach (var culture in new[] { CultureInfo.CurrentCulture, CultureInfo.InvariantCulture })
                if (DateTime.TryParseExact(text.Trim(), "MM/dd/yyyy hh:mm tt", culture, DateTimeStyles.AllowWhiteSpaces, out var d)) return d;
            return DateTime.Parse(text, CultureInfo.CurrentCulture);
        }
    }

    public class Explorer : IStandIn
    {
        readonly List<object> selection = new List<object>();
        MAPIFolder current;
        public MAPIFolder CurrentFolder { get => current; set { current = value; selection.Clear(); } }
        public Selection Selection => new Selection(selection.ToList());
        /// <summary>host (and Outlook 2010+): change what is selected.</summary>
        public void ClearSelection() => selection.Clear();
        public void AddToSelection(object Item) => selection.Add(Item);
    }

    public class Selection : IEnumerable, IStandIn
    {
        readonly List<object> list;
        internal Selection(List<object> list) { this.list = list; }
        public int Count => list.Count;
        public object this[int Index] => list[Index - 1];
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }

    public class Inspector : IStandIn
    {
        readonly NameSpace ns;
        internal Inspector(NameSpace ns, object item) { this.ns = ns; CurrentItem = item; }
        public object CurrentItem { get; }
        public void Close(OlInspectorClose SaveMode)
        {
            if (SaveMode == OlInspectorClose.olSave) (CurrentItem as StandInItem)?.Save();
            ns.inspectors.Remove(this);
        }
    }

    public class Categories : IEnumerable
    {
        readonly List<Category> list = new List<Category>();
        public int Count => list.Count;
        public Category this[object Index] => Index is int i ? list[i - 1] : list.Find(c => string.Equals(c.Name, Index as string, StringComparison.OrdinalIgnoreCase));
        /// <summary>
        /// ShortcutKey is ignored.
        /// </summary>
        public Category Add(string Name, OlCategoryColor Color = OlCategoryColor.olCategoryColorNone, object ShortcutKey = null)
        {
            var c = this[Name];
            if (c == null) list.Add(c = new Category { Name = Name, Color = Color });
            return c;
        }
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }

    public class Category
    {
        public string Name { get; set; }
        public OlCategoryColor Color { get; set; }
    }

    /// <summary>What all stand-in items share (Outlook's items have these members each).</summary>
    public abstract class StandInItem : IStandIn
    {
        internal NameSpace ns;
        internal MAPIFolder folder;
        string categories;
        static StandInItem() { StandIn.Patch(); }

        public string MessageClass { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        /// <summary>Kept as Outlook keeps it: names separated by ", ", no empty names; null when none.</summary>
        public string Categories
        {
            get => categories;
            set
            {
                var s = string.Join(", ", (value ?? "").Split(',', ';').Select(c => c.Trim()).Where(c => c != "").Distinct());
                categories = s == "" ? null : s;
            }
        }
        public string EntryID { get; } = Guid.NewGuid().ToString("N").ToUpperInvariant();
        public object Parent => folder;
        public PropertyAccessor PropertyAccessor { get; } = new PropertyAccessor();
        public UserProperties UserProperties { get; } = new UserProperties();
        public Attachments Attachments { get; } = new Attachments();

        internal string file; // set for an item opened with OpenSharedItem
        /// <summary>An item opened from a file is saved back to it; one in no folder yet goes to its default folder (raising ItemAdd there).</summary>
        public void Save()
        {
            if (folder != null) return;
            if (file != null) SaveAs(file);
            else ns?.DefaultFolderFor(this)?.Add(this);
        }
        public void Delete()
        {
            CloseInspectors();
            var deleted = ns?.GetDefaultFolder(OlDefaultFolders.olFolderDeletedItems);
            if (folder == null || folder == deleted) folder?.Remove(this);
            else Move(deleted);
        }
        public object Move(MAPIFolder DestFldr) { folder?.Remove(this); DestFldr.Add(this); return this; }
        public void SaveAs(string Path, OlSaveAsType Type = OlSaveAsType.olMSG) => ItemFile.ToXml(this).Save(Path);
        public void Close(OlInspectorClose SaveMode)
        {
            if (SaveMode == OlInspectorClose.olSave) Save();
            CloseInspectors();
        }
        /// <summary>Opens an inspector on the item; it becomes Application.ActiveInspector().</summary>
        public void Display(object Modal = null) => ns.inspectors.Add(new Inspector(ns, this));
        void CloseInspectors() => ns?.inspectors.RemoveAll(i => i.CurrentItem == this);
    }

    public interface _MailItem
    {
        Recipients Recipients { get; }
        void Delete();
    }

    /// <summary>Fields shared by mail and report messages (a read receipt saved as IPM.Note opens as a MailItem).</summary>
    public abstract class MessageItem : StandInItem
    {
        internal readonly List<Recipient> recips = new List<Recipient>();
        public string SenderName { get; set; }
        public string SenderEmailAddress { get; set; }
        public string SenderEmailType { get; set; } = "SMTP";
        public string ReceivedByName { get; set; }
        public DateTime SentOn { get; set; } = StandIn.None;
        public DateTime ReceivedTime { get; set; } = StandIn.None;
        /// <summary>"Name &lt;address&gt;; address; …"; setting one replaces the recipients of that kind.</summary>
        public string To { get => Get(OlMailRecipientType.olTo); set => Set(OlMailRecipientType.olTo, value); }
        public string CC { get => Get(OlMailRecipientType.olCC); set => Set(OlMailRecipientType.olCC, value); }
        public string BCC { get => Get(OlMailRecipientType.olBCC); set => Set(OlMailRecipientType.olBCC, value); }
        public Recipients Recipients => new Recipients(recips);

        string Get(OlMailRecipientType type)
        {
            var s = string.Join("; ", recips.Where(r => r.Type == (int)type).Select(r => r.Name == r.Address ? r.Address : $"{r.Name} <{r.Address}>"));
            return s == "" ? null : s;
        }

        void Set(OlMailRecipientType type, string value)
        {
            recips.RemoveAll(r => r.Type == (int)type);
            foreach (var part in (value ?? "").Split(';').Select(p => p.Trim()).Where(p => p != ""))
            {
                var m = Regex.Match(part, @"^(.*)<([^>]+)>$");
                recips.Add(m.Success ? new Recipient(m.Groups[1].Value.Trim().Trim('"', '\''), m.Groups[2].Value.Trim(), type) : new Recipient(part, part, type));
            }
        }
    }

    public class MailItem : MessageItem, _MailItem
    {
        public MailItem() { MessageClass = "IPM.Note"; }
        internal DateTime When => ReceivedTime != StandIn.None ? ReceivedTime : SentOn;

        public Conversation GetConversation() => new Conversation(this);
        /// <summary>
        /// Outlook's reply also quotes the original message in its body; this one leaves Body
        /// empty.
        /// </summary>
        public MailItem Reply()
        {
            var r = new MailItem { ns = ns, Subject = "RE: " + Subject, SenderName = ns?.Owner, SenderEmailAddress = ns?.Address };
            r.recips.Add(new Recipient(SenderName ?? SenderEmailAddress, SenderEmailAddress, OlMailRecipientType.olTo));
            return r;
        }
        /// <summary>Sends the message: it is stamped and moves into Sent Items (raising ItemAdd there).</summary>
        public void Send()
        {
            // No mail leaves the mailbox. The item goes straight to Sent Items with SentOn and
            // ReceivedTime set to now, without passing through an Outbox as in Outlook.
            SentOn = ReceivedTime = DateTime.Now;
            SenderEmailAddress = SenderEmailAddress ?? ns.Address;
            SenderName = SenderName ?? ns.Owner;
            ReceivedByName = null;
            Close(OlInspectorClose.olDiscard);
            folder?.Remove(this);
            ns.GetDefaultFolder(OlDefaultFolders.olFolderSentMail).Add(this);
        }
    }

    public class ReportItem : MessageItem
    {
        public ReportItem() { MessageClass = "REPORT.IPM.Note.IPNRN"; }
    }

    public class AppointmentItem : StandInItem
    {
        internal RecurrencePattern pattern;
        DateTime start = DateTime.Today.AddHours(9);
        public AppointmentItem() { MessageClass = "IPM.Appointment"; End = start.AddMinutes(30); }

        public string Location { get; set; }
        /// <summary>Moving the start keeps the duration, as in Outlook.</summary>
        public DateTime Start { get => start; set { End += value - start; start = value; } }
        public DateTime End { get; set; }
        public bool AllDayEvent { get; set; }
        public bool ReminderSet { get; set; }
        public int ReminderMinutesBeforeStart { get; set; } = 15;
        public bool IsRecurring => pattern != null;
        public OlRecurrenceState RecurrenceState => pattern == null ? OlRecurrenceState.olApptNotRecurring : OlRecurrenceState.olApptMaster;
        /// <summary>Makes the appointment recurring; returns the same pattern each time.</summary>
        public RecurrencePattern GetRecurrencePattern() => pattern ?? (pattern = new RecurrencePattern());
        public void ClearRecurrencePattern() => pattern = null;
    }

    public class RecurrencePattern : IStandIn
    {
        public OlRecurrenceType RecurrenceType { get; set; } = OlRecurrenceType.olRecursWeekly;
        public DateTime PatternStartDate { get; set; }
        public DateTime PatternEndDate { get; set; } = StandIn.None;
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public bool NoEndDate { get; set; } = true;
        public OlDaysOfWeek DayOfWeekMask { get; set; }
        public int Interval { get; set; } = 1;
        public int DayOfMonth { get; set; }
        public int Instance { get; set; }
        public int MonthOfYear { get; set; }
    }

    public class ContactItem : StandInItem
    {
        public ContactItem() { MessageClass = "IPM.Contact"; }
        /// <summary>Setting it splits the name into First/Middle/LastName; reading it joins them.</summary>
        public string FullName
        {
            get { var s = string.Join(" ", new[] { FirstName, MiddleName, LastName }.Where(p => !string.IsNullOrEmpty(p))); return s == "" ? null : s; }
            set
            {
                // The name is split on spaces only, so "Smith, John" gives FirstName "Smith," and
                // LastName "John". Outlook's name parser recognizes that "Last, First" form.
                var p = (value ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                FirstName = p.Length > 0 ? p[0] : null;
                MiddleName = p.Length > 2 ? string.Join(" ", p, 1, p.Length - 2) : null;
                LastName = p.Length > 1 ? p[p.Length - 1] : null;
            }
        }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string Suffix { get; set; }
        public string NickName { get; set; }
        public string JobTitle { get; set; }
        public string CompanyName { get; set; }
        public OlGender Gender { get; set; }
        public DateTime Birthday { get; set; } = StandIn.None;
        string type1;
        public string Email1AddressType { get => type1 ?? (string.IsNullOrEmpty(Email1Address) ? null : "SMTP"); set => type1 = value; }
        public string Email1Address { get; set; }
        public string Email2Address { get; set; }
        public string Email3Address { get; set; }
        public string BusinessTelephoneNumber { get; set; }
        public string PrimaryTelephoneNumber { get; set; }
        public string HomeTelephoneNumber { get; set; }
        public string BusinessFaxNumber { get; set; }
        public string MobileTelephoneNumber { get; set; }
        public string HomeAddressStreet { get; set; }
        public string HomeAddressCity { get; set; }
        public string HomeAddressPostalCode { get; set; }
        public string HomeAddressState { get; set; }
        public string OtherAddressStreet { get; set; }
        public string OtherAddressCity { get; set; }
        public string OtherAddressPostalCode { get; set; }
        public string OtherAddressState { get; set; }
        public string BusinessAddressStreet { get; set; }
        public string BusinessAddressCity { get; set; }
        public string BusinessAddressPostalCode { get; set; }
        public string BusinessAddressState { get; set; }
    }

    public class Recipients : IEnumerable, IStandIn
    {
        readonly List<Recipient> list;
        internal Recipients(List<Recipient> list) { this.list = list; }
        public int Count => list.Count;
        public Recipient this[int Index] => list[Index - 1];
        public IEnumerator GetEnumerator() => list.ToList().GetEnumerator();
    }

    public class Recipient : IStandIn
    {
        internal Recipient(string name, string address, OlMailRecipientType type) { Name = name ?? address; Address = address; Type = (int)type; }
        public string Name { get; }
        public string Address { get; }
        public int Type { get; }
        public AddressEntry AddressEntry => new AddressEntry(Name, Address);
        /// <summary>
        /// This succeeds for any non-empty address without checking an address book, unlike
        /// Outlook's resolution.
        /// </summary>
        public bool Resolve() => !string.IsNullOrEmpty(Address);
    }

    /// <summary>Addresses are plain SMTP entries: no Outlook-contact or Exchange entries.</summary>
    public class AddressEntry : IStandIn
    {
        internal AddressEntry(string name, string address) { Name = name; Address = address; }
        public string Name { get; }
        public string Address { get; }
        public OlAddressEntryUserType AddressEntryUserType => OlAddressEntryUserType.olSmtpAddressEntry;
        public ContactItem GetContact() => null;
        public ExchangeUser GetExchangeUser() => null;
    }

    public class ExchangeUser { public string PrimarySmtpAddress { get; internal set; } }

    /// <summary>MAPI properties by schema name; an unset property reads as null.</summary>
    public class PropertyAccessor : IStandIn
    {
        internal readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Outlook raises an error for a property that was never set, so code that relies on that
        /// error sees null here instead.
        /// </summary>
        public object GetProperty(string SchemaName) => values.TryGetValue(SchemaName, out var v) ? v : null;
        public void SetProperty(string SchemaName, object Value) => values[SchemaName] = Value;
        public string BinaryToString(object Value) => Value is byte[] b ? BitConverter.ToString(b).Replace("-", "") : Value as string;
    }

    public class UserProperties : IEnumerable, IStandIn
    {
        internal readonly List<UserProperty> list = new List<UserProperty>();
        public int Count => list.Count;
        public UserProperty this[object Index] => Index is int i ? list[i - 1] : Find(Index as string);
        /// <summary>
        /// Custom is ignored and only the item's user properties are searched. Outlook, with Custom
        /// false, also finds built-in properties.
        /// </summary>
        public UserProperty Find(string Name, bool Custom = true) => list.Find(p => string.Equals(p.Name, Name, StringComparison.OrdinalIgnoreCase));
        /// <summary>
        /// AddToFolderFields and DisplayFormat are ignored.
        /// </summary>
        public UserProperty Add(string Name, OlUserPropertyType Type, bool AddToFolderFields = true, object DisplayFormat = null)
        {
            var p = Find(Name);
            if (p == null) list.Add(p = new UserProperty(Name, Type));
            return p;
        }
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }

    public class UserProperty : IStandIn
    {
        object value;
        internal UserProperty(string name, OlUserPropertyType type)
        {
            Name = name; Type = type;
            value = type == OlUserPropertyType.olInteger ? 0 : type == OlUserPropertyType.olYesNo ? (object)false : "";
        }
        public string Name { get; }
        public OlUserPropertyType Type { get; }
        public object Value
        {
            get => value;
            set => this.value = value == null ? null : Type == OlUserPropertyType.olInteger ? Convert.ToInt32(value)
                : Type == OlUserPropertyType.olYesNo ? (object)Convert.ToBoolean(value) : value;
        }
    }

    public class Attachments : IEnumerable, IStandIn
    {
        internal readonly List<Attachment> list = new List<Attachment>();
        public int Count => list.Count;
        public Attachment this[int Index] => list[Index - 1];
        /// <summary>Reads the file's bytes now (olByValue); Position only places it in the body in Outlook.</summary>
        public Attachment Add(string Source, OlAttachmentType Type = OlAttachmentType.olByValue, int Position = 0, string DisplayName = null)
        {
            var name = System.IO.Path.GetFileName(Source);
            var a = new Attachment { FileName = name, DisplayName = DisplayName ?? name, Type = Type, data = File.ReadAllBytes(Source) };
            list.Add(a);
            return a;
        }
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }

    public class Attachment : IStandIn
    {
        internal byte[] data;
        public string FileName { get; internal set; }
        public string DisplayName { get; set; }
        public OlAttachmentType Type { get; internal set; }
        public PropertyAccessor PropertyAccessor { get; } = new PropertyAccessor();
        public void SaveAsFile(string Path) => File.WriteAllBytes(Path, data);
    }

    /// <summary>The mail items of all folders with the same subject (less RE:/FW: prefixes), oldest first, as one chain.</summary>
    public class Conversation : IStandIn
    {
        readonly List<MailItem> chain;
        internal Conversation(MailItem mail)
        {
            var topic = Topic(mail.Subject);
            chain = (mail.ns?.AllItems().OfType<MailItem>() ?? Enumerable.Empty<MailItem>()).Concat(new[] { mail }).Distinct()
                .Where(m => Topic(m.Subject) == topic).OrderBy(m => m.When).ToList();
        }
        static string Topic(string s) => Regex.Replace(s ?? "", @"^\s*((re|fw|fwd|sv|vs|aw|wg)\s*:\s*)*", "", RegexOptions.IgnoreCase).Trim().ToLowerInvariant();
        /// <summary>
        /// The returned Table has no members, where Outlook's gives a row for each item of the
        /// conversation.
        /// </summary>
        public Table GetTable() => new Table();
        public SimpleItems GetRootItems() => new SimpleItems(chain.Take(1));
        /// <summary>
        /// Each message has at most one child, the next one in the date-ordered chain. Outlook's
        /// conversation tree can branch into several replies.
        /// </summary>
        public SimpleItems GetChildren(object Item)
        {
            int i = chain.IndexOf(Item as MailItem);
            return new SimpleItems(i < 0 ? Enumerable.Empty<MailItem>() : chain.Skip(i + 1).Take(1));
        }
    }

    public class Table { }

    public class SimpleItems : IEnumerable
    {
        readonly List<object> list;
        internal SimpleItems(IEnumerable<object> items) { list = items.ToList(); }
        public int Count => list.Count;
        public object this[int Index] => list[Index - 1];
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }

    /// <summary>The Outlook side of a form region; the host makes one for the item it shows.</summary>
    public class FormRegion
    {
        public FormRegion(object item) { Item = item; }
        public object Item { get; }
    }

    public class Accounts { }

    /// <summary>The own item file format used by SaveAs, OpenSharedItem and mailbox files.</summary>
    internal static class ItemFile
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        static IEnumerable<PropertyInfo> Simple(Type t) => t.GetProperties().Where(p => p.GetSetMethod() != null && p.GetIndexParameters().Length == 0
            && (p.PropertyType.IsPrimitive || p.PropertyType.IsEnum || p.PropertyType == typeof(string) || p.PropertyType == typeof(DateTime)));
        static string Text(object v) => v is DateTime d ? d.ToString("o", Inv) : v is byte[] b ? Convert.ToBase64String(b) : Convert.ToString(v, Inv);
        static object Parse(string s, Type t) => t == typeof(string) ? s : t.IsEnum ? Enum.Parse(t, s) : t == typeof(byte[]) ? Convert.FromBase64String(s)
            : t == typeof(DateTime) ? DateTime.Parse(s, Inv, DateTimeStyles.RoundtripKind) : Convert.ChangeType(s, t, Inv);
        static XElement Value(XElement e, object v) { if (v != null) e.Add(new XAttribute("ValueType", v.GetType().FullName), Text(v)); return e; }
        static object Value(XElement e) => (string)e.Attribute("ValueType") is string t ? Parse(e.Value, Type.GetType(t, true)) : e.Value;

        static void WriteProps(object o, XElement e)
        {
            foreach (var p in Simple(o.GetType()))
                if (p.GetValue(o) is object v) e.Add(new XElement(p.Name, Text(v)));
        }

        static void ReadProp(object o, XElement c, string name)
        {
            var p = Simple(o.GetType()).FirstOrDefault(x => x.Name == name) ?? throw new FormatException("Unknown item field: " + name);
            p.SetValue(o, Parse(c.Value, p.PropertyType));
        }

        internal static XElement ToXml(StandInItem item)
        {
            var e = new XElement(item.GetType().Name);
            WriteProps(item, e);
            if (item is AppointmentItem a && a.pattern != null) { var p = new XElement("RecurrencePattern"); WriteProps(a.pattern, p); e.Add(p); }
            foreach (var kv in item.PropertyAccessor.values) e.Add(Value(new XElement("Property", new XAttribute("Name", kv.Key)), kv.Value));
            foreach (var u in item.UserProperties.list) e.Add(Value(new XElement("UserProperty", new XAttribute("Name", u.Name), new XAttribute("Type", u.Type)), u.Value));
            foreach (var at in item.Attachments.list)
                e.Add(new XElement("Attachment", new XAttribute("FileName", at.FileName), new XAttribute("DisplayName", at.DisplayName),
                    new XAttribute("Type", at.Type), Convert.ToBase64String(at.data)));
            return e;
        }

        internal static StandInItem FromXml(XElement e, NameSpace ns)
        {
            var mc = (string)e.Element("MessageClass") ?? "";
            var kind = e.Name.LocalName;
            StandInItem item = kind == "AppointmentItem" ? new AppointmentItem() : kind == "ContactItem" ? new ContactItem()
                : kind != "MailItem" && kind != "ReportItem" ? throw new FormatException("Unknown item kind: " + kind)
                : mc.StartsWith("REPORT.", StringComparison.OrdinalIgnoreCase) || (kind == "ReportItem" && mc == "") ? new ReportItem() : (StandInItem)new MailItem();
            item.ns = ns;
            // Start and FullName first: setting them moves End / resets the name parts.
            foreach (var c in e.Elements().OrderBy(c => c.Name.LocalName == "Start" || c.Name.LocalName == "FullName" ? 0 : 1))
            {
                var n = c.Name.LocalName;
                if (n == "Property") item.PropertyAccessor.values[(string)c.Attribute("Name")] = Value(c);
                else if (n == "UserProperty")
                    item.UserProperties.Add((string)c.Attribute("Name"), (OlUserPropertyType)Enum.Parse(typeof(OlUserPropertyType), (string)c.Attribute("Type") ?? "olText")).Value = Value(c);
                else if (n == "Attachment")
                {
                    var name = (string)c.Attribute("FileName");
                    item.Attachments.list.Add(new Attachment
                    {
                        FileName = name, DisplayName = (string)c.Attribute("DisplayName") ?? name,
                        Type = (OlAttachmentType)Enum.Parse(typeof(OlAttachmentType), (string)c.Attribute("Type") ?? "olByValue"),
                        data = (string)c.Attribute("Text") is string text ? Encoding.UTF8.GetBytes(text) : Convert.FromBase64String(c.Value)
                    });
                }
                else if (n == "RecurrencePattern" && item is AppointmentItem a)
                    foreach (var pc in c.Elements()) ReadProp(a.GetRecurrencePattern(), pc, pc.Name.LocalName);
                else ReadProp(item, c, n == "From" ? "SenderEmailAddress" : n);
            }
            return item;
        }
    }
}

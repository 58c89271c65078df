// Stand-in for Outlook's windows: the explorer (folder tree, item list, reading pane with the add-in's
// form region, the add-in's ribbon tab and context menus), the read inspector a double-click opens, and
// the mail compose inspector.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OutlookHost
{
    static class Ui
    {
        /// <summary>Adds c docked to parent; controls added later dock inside those added earlier.</summary>
        public static T Add<T>(Control parent, T c, DockStyle dock) where T : Control { c.Dock = dock; parent.Controls.Add(c); c.BringToFront(); return c; }
        public static object Prop(object o, string name) => o?.GetType().GetProperty(name)?.GetValue(o);
        public static string Text(object v) => v is DateTime d ? (d.Year > 4000 ? "" : d.ToString("yyyy-MM-dd HH:mm")) : v as string ?? "";

        /// <summary>The ribbon buttons of place as buttons in bar (after keep fixed controls); rebuilt only when they changed.</summary>
        public static void Buttons(FlowLayoutPanel bar, int keep, AddinSession s, string place, object ctx, Action<string> act)
        {
            var list = s.Evaluate(place, ctx).Where(c => c.Visible).ToList();
            string sig = string.Join("|", list.Select(c => c.Id + c.Text + c.Enabled));
            if ((string)bar.Tag == sig) return;
            bar.Tag = sig;
            while (bar.Controls.Count > keep) bar.Controls[keep].Dispose();
            string group = null;
            foreach (var c in list)
            {
                // Outlook draws each group as a box on the ribbon tab. Here a group is only a
                // label before its buttons, and a group name that comes back after another group
                // starts a second label.
                if (c.Group != group) bar.Controls.Add(new Label { Text = (group = c.Group) + ":", AutoSize = true, Margin = new Padding(12, 9, 0, 0) });
                var id = c.Id;
                var b = new Button { Text = c.Text, AutoSize = true, Enabled = c.Enabled, Name = id };
                b.Click += (o, e) => act(id);
                bar.Controls.Add(b);
            }
        }
    }

    public sealed class MainForm : Form
    {
        readonly AddinSession s;
        readonly Outlook.Application app;
        readonly FlowLayoutPanel bar = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
        readonly Button deliver = new Button { AutoSize = true };
        readonly TreeView tree = new TreeView { HideSelection = false };
        readonly ListView list = new ListView { View = View.Details, FullRowSelect = true, MultiSelect = true, HideSelection = false };
        readonly ReadingPane reading;
        readonly List<Outlook.Items> watched = new List<Outlook.Items>(); // ItemAdd needs its Items kept alive
        bool pending;

        public MainForm(AddinSession session)
        {
            s = session; app = s.Application;
            reading = new ReadingPane(s, Outlook.OlFormRegionMode.olFormRegionPreview);
            Text = "Outlook (stand-in) - " + app.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox).Store.DisplayName;
            Size = new Size(1300, 740);
            var compose = new Button { Text = "New message", AutoSize = true };
            compose.Click += (o, e) => new ComposeForm(s, RefreshList).Show(this);
            // Outlook receives mail from its server. Here the first waiting item of the mailbox
            // file's Incoming list lands in the Inbox only when this button is clicked.
            deliver.Click += (o, e) => { if (app.Incoming.Count > 0) app.Deliver(app.Incoming[0]); RefreshList(); };
            bar.Controls.Add(compose); bar.Controls.Add(deliver);
            bar.Controls.Add(new Label { Text = "| TorveRio", AutoSize = true, Margin = new Padding(12, 9, 0, 0), Font = new Font(Font, FontStyle.Bold) });

            var split = new SplitContainer();
            var right = new SplitContainer();
            Ui.Add(this, bar, DockStyle.Top);
            Ui.Add(this, split, DockStyle.Fill);
            Ui.Add(split.Panel1, tree, DockStyle.Fill);
            Ui.Add(split.Panel2, right, DockStyle.Fill);
            Ui.Add(right.Panel1, list, DockStyle.Fill);
            Ui.Add(right.Panel2, reading, DockStyle.Fill);
            foreach (var (h, w) in new[] { ("From / Name", 110), ("To / E-mail", 110), ("Subject", 160), ("Date", 105), ("Categories", 220) }) list.Columns.Add(h, w);

            AddFolder(tree.Nodes, app.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox).Store.GetRootFolder());
            tree.Nodes[0].Expand();
            tree.AfterSelect += (o, e) => { s.Select((Outlook.MAPIFolder)e.Node.Tag, new object[0]); RefreshList(); };
            list.SelectedIndexChanged += (o, e) => { if (!pending) { pending = true; BeginInvoke((Action)SelectionChanged); } };
            // Only a mail opens a window here. Outlook also opens contacts and appointments on a
            // double-click, but this list ignores those.
            list.DoubleClick += (o, e) => { if (list.FocusedItem?.Tag is Outlook.MailItem m) ReadingPane.Open(s, m, this); };
            list.MouseDown += (o, e) =>
            {
                var hit = list.GetItemAt(e.X, e.Y);
                if (e.Button == MouseButtons.Right && hit != null && !hit.Selected) { list.SelectedItems.Clear(); hit.Selected = true; }
            };

            list.ContextMenuStrip = NewMenu((m, e) =>
            {
                var sel = SyncSelection();
                if (sel.Count == 0) { e.Cancel = true; return; }
                string place = sel.Count > 1 ? "ContextMenuMultipleItems" : sel[0] is Outlook.ContactItem ? "ContextMenuContactItem" : "ContextMenuMailItem";
                Fill(m, place, app.ActiveExplorer().Selection);
            });
            tree.ContextMenuStrip = NewMenu((m, e) =>
            {
                var node = tree.GetNodeAt(tree.PointToClient(Cursor.Position));
                if (node == null) { e.Cancel = true; return; }
                Fill(m, "ContextMenuFolder", node.Tag);
            });
            s.Invalidated += (o, e) => Post(RefreshRibbon);
            Load += (o, e) =>
            {
                split.SplitterDistance = 180; right.SplitterDistance = 500;
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Inbox");
                RefreshRibbon();
            };
        }

        void AddFolder(TreeNodeCollection nodes, Outlook.MAPIFolder f)
        {
            var node = nodes.Add(f.Name);
            node.Tag = f;
            var items = f.Items;
            items.ItemAdd += i => Post(() => { if (app.ActiveExplorer().CurrentFolder == f) RefreshList(); });
            watched.Add(items);
            foreach (Outlook.MAPIFolder sub in f.Folders) AddFolder(node.Nodes, sub);
        }

        void Post(Action a) { try { if (IsHandleCreated && !IsDisposed) BeginInvoke(a); } catch (InvalidOperationException) { } }

        ContextMenuStrip NewMenu(Action<ContextMenuStrip, CancelEventArgs> opening)
        {
            var m = new ContextMenuStrip();
            m.Opening += (o, e) => { e.Cancel = false; opening(m, e); };
            return m;
        }

        /// <summary>The context menu's entries as Outlook shows them: the add-in's visible buttons, evaluated now.</summary>
        void Fill(ContextMenuStrip m, string place, object ctx)
        {
            m.Items.Clear();
            foreach (var c in s.Evaluate(place, ctx).Where(c => c.Visible))
            {
                var id = c.Id;
                m.Items.Add(new ToolStripMenuItem(c.Text, null, (o, e) => Act(id, ctx)) { Enabled = c.Enabled, Name = id });
            }
            if (m.Items.Count == 0) m.Items.Add(new ToolStripMenuItem("(no add-in entries)") { Enabled = false });
        }

        void Act(string id, object ctx = null) { s.Click(id, ctx); RefreshList(); }

        void RefreshRibbon() => Ui.Buttons(bar, 3, s, AddinSession.Explorer, null, id => Act(id));

        List<object> SyncSelection()
        {
            var sel = list.SelectedItems.Cast<ListViewItem>().Select(i => i.Tag).ToList();
            s.Select(app.ActiveExplorer().CurrentFolder, sel);
            return sel;
        }

        void RefreshList()
        {
            var keep = new HashSet<object>(list.SelectedItems.Cast<ListViewItem>().Select(i => i.Tag));
            pending = true; // SelectionChanged runs once, below
            list.BeginUpdate();
            list.Items.Clear();
            foreach (object i in app.ActiveExplorer().CurrentFolder.Items)
            {
                var cols = i is Outlook.ContactItem ? new[] { "FullName", "Email1Address", "CompanyName", "", "Categories" }
                    : i is Outlook.AppointmentItem ? new[] { "Location", "", "Subject", "Start", "Categories" } : new[] { "SenderName", "To", "Subject", "ReceivedTime", "Categories" };
                var row = new ListViewItem(cols.Select(p => Ui.Text(Ui.Prop(i, p))).ToArray()) { Tag = i };
                list.Items.Add(row).Selected = keep.Contains(i);
            }
            list.EndUpdate();
            deliver.Text = $"Deliver incoming ({app.Incoming.Count})";
            deliver.Enabled = app.Incoming.Count > 0;
            SelectionChanged();
        }

        /// <summary>The explorer's selection follows the list; the reading pane shows one selected item and its form region.</summary>
        void SelectionChanged()
        {
            pending = false;
            var sel = SyncSelection();
            reading.ShowItem(sel.Count == 1 ? sel[0] : null);
        }
    }

    /// <summary>An item's text and, for a mail, the add-in's form region asked in the pane's mode: Preview in the explorer's reading pane, Read in a read inspector.</summary>
    sealed class ReadingPane : Panel
    {
        readonly AddinSession s;
        readonly Outlook.OlFormRegionMode mode;
        readonly TextBox text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, BackColor = SystemColors.Window };
        Control region;

        public ReadingPane(AddinSession session, Outlook.OlFormRegionMode mode) { s = session; this.mode = mode; Ui.Add(this, text, DockStyle.Fill); }

        /// <summary>A mail opened in its own window, as Outlook's read inspector: the item's Inspector while it is open.</summary>
        public static void Open(AddinSession s, Outlook.MailItem mail, Form owner)
        {
            mail.Display();
            var inspector = s.Application.ActiveInspector();
            var window = new Form { Text = mail.Subject + " - Message", Size = new Size(720, 560) };
            var pane = Ui.Add(window, new ReadingPane(s, Outlook.OlFormRegionMode.olFormRegionRead), DockStyle.Fill);
            window.Load += (o, e) => pane.ShowItem(mail);
            window.FormClosed += (o, e) => { pane.ShowItem(null); inspector.Close(Outlook.OlInspectorClose.olDiscard); };
            window.Show(owner);
        }

        public void ShowItem(object item)
        {
            if (region != null) { (region as Microsoft.Office.Tools.Outlook.FormRegionBase)?.CloseRegion(); region.Dispose(); region = null; }
            // Outlook's reading pane renders the message. This one prints each non-empty string or
            // date property as "Name: value", then one line per attachment file name, then a blank
            // line and the plain Body.
            text.Text = item == null ? "" : string.Join(Environment.NewLine, item.GetType().GetProperties()
                .Where(p => p.Name != "Body" && (p.PropertyType == typeof(string) || p.PropertyType == typeof(DateTime)))
                .Select(p => (p.Name, v: Ui.Text(p.GetValue(item)))).Where(p => p.v != "").Select(p => $"{p.Name}: {p.v}")
                .Concat(((Ui.Prop(item, "Attachments") as System.Collections.IEnumerable)?.Cast<object>() ?? new object[0]).Select(a => "Attachment: " + Ui.Prop(a, "FileName")))
                .Concat(new[] { "", Ui.Text(Ui.Prop(item, "Body")) }));
            if (!(item is Outlook.MailItem)) return;
            try { region = s.ShowFormRegion(item, mode); }
            catch (Exception ex) { Console.Error.WriteLine("form region failed: " + ex); }
            if (region == null) return;
            region.Height = Math.Max(region.Height, 240);
            Ui.Add(this, region, DockStyle.Bottom);
            text.BringToFront();
        }
    }

    /// <summary>A mail compose window; in the stand-in it is the item's Inspector (Application.ActiveInspector()).</summary>
    sealed class ComposeForm : Form
    {
        readonly AddinSession s;
        readonly Outlook.MailItem mail;
        readonly Outlook.Inspector inspector;
        readonly TextBox to, cc, bcc, subject, body = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical };
        readonly ListBox attachments = new ListBox { Height = 70 };
        readonly FlowLayoutPanel bar = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
        bool sent;

        public ComposeForm(AddinSession session, Action onSent)
        {
            s = session;
            mail = (Outlook.MailItem)s.Application.CreateItem(Outlook.OlItemType.olMailItem);
            mail.Display();
            inspector = s.Application.ActiveInspector();
            Text = "Untitled - Message";
            Size = new Size(720, 560);
            var send = new Button { Text = "Send", AutoSize = true };
            send.Click += (o, e) => { Push(); sent = true; mail.Send(); onSent(); Close(); };
            bar.Controls.Add(send);
            bar.Controls.Add(new Label { Text = "| TorveRio", AutoSize = true, Margin = new Padding(12, 9, 0, 0), Font = new Font(Font, FontStyle.Bold) });
            Ui.Add(this, bar, DockStyle.Top);
            to = Row("To"); cc = Row("Cc"); bcc = Row("Bcc"); subject = Row("Subject");
            Ui.Add(this, attachments, DockStyle.Bottom);
            Ui.Add(this, new Label { Text = "Attachments:", Height = 18 }, DockStyle.Bottom);
            Ui.Add(this, body, DockStyle.Fill);
            Load += (o, e) => Ui.Buttons(bar, 2, s, AddinSession.Compose, inspector, Act);
            // Closing an unsent message discards it without asking, where Outlook asks whether to
            // save the draft.
            FormClosed += (o, e) => { if (!sent) inspector.Close(Outlook.OlInspectorClose.olDiscard); };
        }

        TextBox Row(string label)
        {
            var row = Ui.Add(this, new Panel { Height = 26 }, DockStyle.Top);
            Ui.Add(row, new Label { Text = label, Width = 70, TextAlign = ContentAlignment.MiddleLeft }, DockStyle.Left);
            return Ui.Add(row, new TextBox(), DockStyle.Fill);
        }

        /// <summary>A compose ribbon button: the form's fields go into the item, the add-in acts on the Inspector, the item's fields come back.</summary>
        void Act(string id)
        {
            Push();
            s.Click(id, inspector);
            to.Text = mail.To; cc.Text = mail.CC; bcc.Text = mail.BCC; subject.Text = mail.Subject; body.Text = mail.Body;
            attachments.Items.Clear();
            foreach (Outlook.Attachment a in mail.Attachments) attachments.Items.Add(a.DisplayName);
            Ui.Buttons(bar, 2, s, AddinSession.Compose, inspector, Act);
        }

        void Push() { mail.To = to.Text; mail.CC = cc.Text; mail.BCC = bcc.Text; mail.Subject = subject.Text; mail.Body = body.Text; }
    }
}

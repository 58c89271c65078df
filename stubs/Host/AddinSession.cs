// Stand-in for Outlook's part in loading an add-in: starts the add-in over a mailbox file, reads its
// ribbon XML, evaluates the ribbon callbacks by name as Office does and shows its form region.
// Used by the host window and by the tests. One session per process (the add-in's Globals can be set once).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Outlook;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OutlookHost
{
    /// <summary>One control of the add-in's customUI XML, with the results of its last evaluation.</summary>
    public sealed class RibbonControl
    {
        public string Ribbon, Menu, Tab, Group, Kind, Id, Label, GetVisible, GetEnabled, GetLabel, OnAction;
        public RibbonControl Parent;
        public bool Visible, Enabled;
        public string Text;
        public override string ToString() => $"{Id} '{Text}' visible={Visible} enabled={Enabled}";
    }

    public sealed class AddinSession
    {
        public const string Explorer = "Microsoft.Outlook.Explorer", Compose = "Microsoft.Outlook.Mail.Compose";
        static readonly XNamespace CustomUI = "http://schemas.microsoft.com/office/2009/07/customui";

        public Outlook.Application Application { get; private set; }
        public XEOutlook2007.ThisAddIn AddIn { get; private set; }
        public IRibbonExtensibility Ribbon { get; private set; }
        public string ExplorerXml { get; private set; }
        public string ComposeXml { get; private set; }
        /// <summary>Every control of both ribbons, in document order.</summary>
        public List<RibbonControl> Controls { get; } = new List<RibbonControl>();
        /// <summary>Raised (on whatever thread called it) when the add-in calls IRibbonUI.Invalidate.</summary>
        public event EventHandler Invalidated;

        sealed class Ui : IRibbonUI { internal AddinSession s; public void Invalidate() => s.Invalidated?.Invoke(s, EventArgs.Empty); }
        sealed class Ctl : IRibbonControl { public string Id { get; set; } public object Context { get; set; } public string Tag { get; set; } }

        /// <summary>Loads the mailbox, constructs and starts the add-in, reads both ribbons and calls their onLoad.</summary>
        public static AddinSession Start(string mailboxPath)
        {
            var s = new AddinSession { Application = Outlook.Application.LoadMailbox(mailboxPath) };
            s.AddIn = new XEOutlook2007.ThisAddIn(new Factory(s.Application), null);
            OutlookAddInBase.Run(s.AddIn);
            s.Ribbon = s.AddIn.RequestRibbon();
            s.ExplorerXml = s.Load(Explorer);
            s.ComposeXml = s.Load(Compose);
            return s;
        }

        string Load(string ribbonId)
        {
            string xml = Ribbon?.GetCustomUI(ribbonId);
            if (string.IsNullOrEmpty(xml)) return xml;
            var root = XDocument.Parse(xml).Root;
            var map = new Dictionary<XElement, RibbonControl>();
            foreach (var e in root.Descendants())
            {
                string id = (string)e.Attribute("id") ?? (string)e.Attribute("idMso");
                if (id == null || e.Name.Namespace != CustomUI) continue;
                var parent = e.Ancestors().FirstOrDefault(map.ContainsKey);
                var c = new RibbonControl
                {
                    Ribbon = ribbonId, Kind = e.Name.LocalName, Id = id, Label = (string)e.Attribute("label"),
                    Menu = (string)e.AncestorsAndSelf(CustomUI + "contextMenu").FirstOrDefault()?.Attribute("idMso"),
                    Tab = Name(e.AncestorsAndSelf(CustomUI + "tab").FirstOrDefault()), Group = Name(e.AncestorsAndSelf(CustomUI + "group").FirstOrDefault()),
                    GetVisible = (string)e.Attribute("getVisible"), GetEnabled = (string)e.Attribute("getEnabled"),
                    GetLabel = (string)e.Attribute("getLabel"), OnAction = (string)e.Attribute("onAction"), Parent = parent == null ? null : map[parent]
                };
                map[e] = c;
                Controls.Add(c);
            }
            if ((string)root.Attribute("onLoad") is string onLoad) Call(onLoad, new Ui { s = this });
            return xml;
        }

        static string Name(XElement e) => e == null ? null : (string)e.Attribute("label") ?? (string)e.Attribute("id") ?? (string)e.Attribute("idMso");

        object Call(string method, object arg)
        {
            var m = Ribbon.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance) ?? throw new MissingMethodException(Ribbon.GetType().Name, method);
            return m.Invoke(Ribbon, new[] { arg });
        }

        /// <summary>What Outlook passes as IRibbonControl.Context for a ribbon or context menu.</summary>
        public object DefaultContext(string place) =>
            place == Explorer ? Application.ActiveExplorer() : place == Compose ? (object)Application.ActiveInspector()
            : place == "ContextMenuFolder" ? Application.ActiveExplorer().CurrentFolder : Application.ActiveExplorer().Selection;

        /// <summary>
        /// Evaluates the callbacks of a ribbon (place = RibbonID; its tabs only) or a context menu (place = idMso), in document
        /// order (getVisible, getEnabled, getLabel per control), and returns its buttons. A throwing callback hides the control.
        /// </summary>
        public List<RibbonControl> Evaluate(string place, object context = null)
        {
            context = context ?? DefaultContext(place);
            var list = Controls.Where(c => c.Menu == place || (c.Ribbon == place && c.Menu == null)).ToList();
            foreach (var c in list)
            {
                var ctl = new Ctl { Id = c.Id, Context = context };
                try
                {
                    c.Visible = c.GetVisible == null || (bool)Call(c.GetVisible, ctl);
                    c.Enabled = c.GetEnabled == null || (bool)Call(c.GetEnabled, ctl);
                    c.Text = c.GetLabel == null ? c.Label ?? c.Id : (string)Call(c.GetLabel, ctl);
                }
                catch (Exception ex)
                {
                    c.Visible = false;
                    Console.Error.WriteLine($"ribbon callback for {c.Id} failed: {ex.GetBaseException()}");
                }
                c.Visible &= c.Parent == null || c.Parent.Visible;
            }
            return list.Where(c => c.Kind == "button").ToList();
        }

        /// <summary>Calls the control's onAction by name, as Outlook does on a click; false (and logged) when it threw.</summary>
        public bool Click(string controlId, object context = null)
        {
            var c = Controls.First(x => x.Id == controlId && x.OnAction != null);
            try { Call(c.OnAction, new Ctl { Id = c.Id, Context = context ?? DefaultContext(c.Menu ?? c.Ribbon) }); return true; }
            catch (Exception ex) { Console.Error.WriteLine($"onAction {c.OnAction} failed: {ex.GetBaseException()}"); return false; }
        }

        /// <summary>Outlook's explorer selection: the current folder and the selected items in it.</summary>
        public void Select(Outlook.MAPIFolder folder, IEnumerable<object> items)
        {
            var ex = Application.ActiveExplorer();
            if (ex.CurrentFolder != folder) ex.CurrentFolder = folder;
            ex.ClearSelection();
            foreach (var i in items) ex.AddToSelection(i);
        }

        /// <summary>
        /// Shows the add-in's client form region (adjoining) for item, or returns null when its factory declines. Mode is
        /// olFormRegionPreview for the reading pane, olFormRegionRead for a message opened in its own window.
        /// </summary>
        public FormRegionBase ShowFormRegion(object item, Outlook.OlFormRegionMode mode)
        {
            var type = AddIn.GetType().Assembly.GetType("XEOutlook2007.ClientFormRegion+ClientFormRegionFactory", true);
            var factory = (IFormRegionFactory)Activator.CreateInstance(type);
            if (!factory.IsDisplayedForItem(item, mode, Outlook.OlFormRegionSize.olFormRegionTypeAdjoining)) return null;
            var region = (FormRegionBase)factory.CreateFormRegion(new Outlook.FormRegion(item));
            region.ShowRegion(item);
            return region;
        }

        /// <summary>Outlook closing: the add-in's Shutdown.</summary>
        public void Shutdown() => AddIn.Stop();
    }
}

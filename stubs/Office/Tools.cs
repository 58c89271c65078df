// Stand-in for the VSTO runtime an Outlook add-in is built on (Microsoft.Office.Tools,
// .Tools.Outlook, .Tools.Ribbon, Microsoft.VisualStudio.Tools.Applications.Runtime). Outlook's part
// is played by a host program: it makes `new Factory(application)`, constructs the add-in with it,
// runs OutlookAddInBase.Run(addin), asks addin.RequestRibbon() for the ribbon, and at exit calls
// addin.Stop(). Form regions: the host makes the factory, calls IsDisplayedForItem, CreateFormRegion
// (with `new FormRegion(item)`), then region.ShowRegion() and later region.CloseRegion().
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Core;
using OL = Microsoft.Office.Interop.Outlook;

namespace Microsoft.Office.Tools
{
    /// <summary>
    /// This stub holds no task panes and has only these empty members, unlike the VSTO collection,
    /// which adds, lists and removes the custom task panes of an add-in.
    /// </summary>
    public class CustomTaskPaneCollection : IDisposable
    {
        public void BeginInit() { }
        public void EndInit() { }
        public void Dispose() { }
    }

    /// <summary>Cached data of a document host; an Outlook add-in has none (DataHost is null).</summary>
    public interface ICachedDataHost
    {
        bool IsCacheInitialized { get; }
        void FillCachedData(object hostItem);
        void StartCaching(object hostItem, string memberName);
        void StopCaching(object hostItem, string memberName);
        bool IsCached(object hostItem, string memberName);
        bool NeedsFill(object hostItem, string memberName);
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonFactory { internal RibbonFactory() { } }

    public abstract class RibbonCollectionBase
    {
        readonly RibbonFactory factory;
        protected RibbonCollectionBase(RibbonFactory factory) { this.factory = factory; }
        /// <summary>
        /// The context argument is ignored and each call builds a new collection around the shared
        /// factory, whereas VSTO returns the ribbons that belong to the given Outlook window.
        /// </summary>
        protected T GetRibbonContextCollection<T>(object context) where T : RibbonCollectionBase =>
            (T)Activator.CreateInstance(typeof(T), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { factory }, null);
    }
}

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
        public StartupObjectAttribute(int index) { Index = index; }
        public int Index { get; }
    }
}

namespace Microsoft.Office.Tools.Outlook
{
    /// <summary>Made by the host with the Outlook application the add-in is loaded into.</summary>
    public class Factory
    {
        internal readonly OL.Application application;
        public Factory(OL.Application application) { this.application = application; }
        public FormRegionManifest CreateFormRegionManifest() => new FormRegionManifest();
        public FormRegionInitializingEventArgs CreateFormRegionInitializingEventArgs(object outlookItem, OL.OlFormRegionMode formRegionMode,
            OL.OlFormRegionSize formRegionSize, bool cancel) => new FormRegionInitializingEventArgs(outlookItem, formRegionMode, formRegionSize, cancel);
        public CustomTaskPaneCollection CreateCustomTaskPaneCollection(IServiceProvider serviceProvider, object hostItemProvider, string primaryCookie,
            string identifier, object containerComponent) => new CustomTaskPaneCollection();
        public Ribbon.RibbonFactory GetRibbonFactory() => new Ribbon.RibbonFactory();
    }

    public abstract class OutlookAddInBase
    {
        readonly Factory factory;
        readonly IServiceProvider serviceProvider;

        protected OutlookAddInBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            this.factory = factory;
            this.serviceProvider = serviceProvider;
        }

        public event EventHandler Startup;
        public event EventHandler Shutdown;

        protected virtual void Initialize() { }
        protected virtual void InitializeDataBindings() { }
        protected virtual void FinishInitialization() { }
        protected virtual void OnStartup() => Startup?.Invoke(this, EventArgs.Empty);
        protected virtual void OnShutdown() => Shutdown?.Invoke(this, EventArgs.Empty);
        protected virtual IRibbonExtensibility CreateRibbonExtensibilityObject() => null;
        protected T GetHostItem<T>(Type type, string primaryCookie) => (T)(serviceProvider?.GetService(type) ?? factory.application);
        protected void BeginInit() { }
        protected void EndInit() { }
        protected ICachedDataHost DataHost => null;

        public IList<IFormRegion> GetFormRegions() => FormRegionBase.open.Cast<IFormRegion>().ToList();
        /// <summary>
        /// The explorer and inspector arguments are ignored in this stub, so every shown region of
        /// any window is returned, unlike VSTO, which returns only the form regions of the given
        /// window.
        /// </summary>
        public IList<IFormRegion> GetFormRegions(OL.Explorer explorer, Type formRegionType) => Regions(formRegionType);
        public IList<IFormRegion> GetFormRegions(OL.Inspector inspector, Type formRegionType) => Regions(formRegionType);
        /// <summary>All shown regions, in a new collection of the given type (made with its (IList&lt;IFormRegion&gt;) constructor).</summary>
        static IList<IFormRegion> Regions(Type type) => (IList<IFormRegion>)Activator.CreateInstance(type,
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { FormRegionBase.open.Cast<IFormRegion>().ToList() }, null);

        /// <summary>host: Outlook's start-up of a constructed add-in (Initialize, InitializeDataBindings, FinishInitialization → Startup).</summary>
        public static void Run(OutlookAddInBase addin)
        {
            addin.Initialize();
            addin.InitializeDataBindings();
            addin.FinishInitialization();
        }
        /// <summary>host: Outlook's shut-down of the add-in (OnShutdown → Shutdown).</summary>
        public void Stop() => OnShutdown();
        /// <summary>host: the ribbon object Office asks the add-in for.</summary>
        public IRibbonExtensibility RequestRibbon() => CreateRibbonExtensibilityObject();
    }

    public interface IFormRegion { }

    public delegate void FormRegionInitializingEventHandler(object sender, FormRegionInitializingEventArgs e);

    public interface IFormRegionFactory
    {
        IFormRegion CreateFormRegion(OL.FormRegion formRegion);
        byte[] GetFormRegionStorage(object outlookItem, OL.OlFormRegionMode formRegionMode, OL.OlFormRegionSize formRegionSize);
        bool IsDisplayedForItem(object outlookItem, OL.OlFormRegionMode formRegionMode, OL.OlFormRegionSize formRegionSize);
        FormRegionKindConstants Kind { get; }
        FormRegionManifest Manifest { get; }
        event FormRegionInitializingEventHandler FormRegionInitializing;
    }

    public class FormRegionBase : System.Windows.Forms.UserControl, IFormRegion
    {
        internal static readonly List<FormRegionBase> open = new List<FormRegionBase>();
        readonly OL.FormRegion formRegion;
        object item;

        protected FormRegionBase() { }
        protected FormRegionBase(Factory factory, OL.FormRegion formRegion) { this.formRegion = formRegion; }

        public object OutlookItem => item ?? formRegion?.Item;
        public IFormRegionFactory Factory { get; set; }
        public event EventHandler FormRegionShowing;
        public event EventHandler FormRegionClosed;

        /// <summary>host: the region is about to be shown for item (default: the FormRegion's item).</summary>
        public void ShowRegion(object item = null)
        {
            if (item != null) this.item = item;
            lock (open) open.Add(this);
            FormRegionShowing?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>host: the region's window closed.</summary>
        public void CloseRegion()
        {
            lock (open) open.Remove(this);
            FormRegionClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class FormRegionCollectionBase : System.Collections.ObjectModel.ReadOnlyCollection<IFormRegion>
    {
        public FormRegionCollectionBase(IList<IFormRegion> list) : base(list) { }
    }

    public class FormRegionManifest
    {
        public string FormRegionName { get; set; }
        public FormRegionType FormRegionType { get; set; }
        public bool ShowInspectorCompose { get; set; } = true;
    }

    public class FormRegionInitializingEventArgs : CancelEventArgs
    {
        internal FormRegionInitializingEventArgs(object outlookItem, OL.OlFormRegionMode mode, OL.OlFormRegionSize size, bool cancel) : base(cancel)
        {
            OutlookItem = outlookItem; FormRegionMode = mode; FormRegionSize = size;
        }
        public object OutlookItem { get; }
        public OL.OlFormRegionMode FormRegionMode { get; }
        public OL.OlFormRegionSize FormRegionSize { get; }
    }

    public enum FormRegionKindConstants { Ofs = 0, WindowsForms = 1 }
    public enum FormRegionType { Adjoining = 0, Separate = 1 }

    public static class FormRegionMessageClasses
    {
        public const string Note = "IPM.Note";
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class FormRegionMessageClassAttribute : Attribute
    {
        public FormRegionMessageClassAttribute(string messageClass) { MessageClass = messageClass; }
        public string MessageClass { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class FormRegionNameAttribute : Attribute
    {
        public FormRegionNameAttribute(string name) { Name = name; }
        public string Name { get; }
    }
}

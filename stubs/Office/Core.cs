// Stand-in for Office's ribbon interfaces (Microsoft.Office.Core, office.dll). The host plays
// Office: it asks the add-in's IRibbonExtensibility for ribbon XML and calls the named callbacks
// with its own IRibbonControl (Context = Selection, Folder or Inspector) and IRibbonUI objects.
namespace Microsoft.Office.Core
{
    public interface IRibbonExtensibility
    {
        string GetCustomUI(string RibbonID);
    }

    public interface IRibbonControl
    {
        string Id { get; }
        object Context { get; }
        string Tag { get; }
    }

    public interface IRibbonUI
    {
        void Invalidate();
    }
}

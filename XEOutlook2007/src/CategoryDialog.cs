using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PXEPluginClient;
using PxeServices.Documents;

namespace XEOutlook2007
{
    public partial class CategoryDialog : Form
    {
        private PXEPluginAPI PluginAPI = null;

        /// <summary>The chosen document category; null after Cancel or when none is chosen.</summary>
        public int? TFCategoryID = null;

        public CategoryDialog(PXEPluginAPI connection)
        {
            PluginAPI = connection;
            InitializeComponent();
        }

        private void CategoryDialog_Load(object sender, EventArgs e)
        {
            FillCategories(cbCategory, PluginAPI);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            TFCategoryID = SelectedCategory(cbCategory);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            TFCategoryID = null;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Fills a category combo from GetCategories(). Each entry shows its path ("Parent \ Child"),
        /// children follow their parent, and "Emails" under the root (ParentID 0) is preselected,
        /// the category the automatic filing uses (ThisAddIn.GetTFCategoryID("Emails", 0)).
        /// </summary>
        internal static void FillCategories(ComboBox combo, PXEPluginAPI api)
        {
            combo.Items.Clear();
            IList<DocCategory> categories = null;
            try
            {
                categories = api.GetCategories();
            }
            catch (Exception ex)
            {
                ThisAddIn.HandleError("The document categories could not be loaded.", ex.ToString(), false);
            }
            if (categories == null)
                return;

            HashSet<int> ids = new HashSet<int>();
            foreach (DocCategory c in categories)
                ids.Add(c.TFCategoryID);

            HashSet<int> added = new HashSet<int>();
            // Roots are the categories whose parent is not in the list (normally ParentID 0).
            foreach (DocCategory c in categories)
                if (!ids.Contains(c.ParentID) || c.ParentID == c.TFCategoryID)
                    AddCategory(combo, categories, c, "", added);
        }

        private static void AddCategory(ComboBox combo, IList<DocCategory> categories, DocCategory category, string prefix, HashSet<int> added)
        {
            if (!added.Add(category.TFCategoryID))
                return;
            string path = prefix + category.Category;
            int index = combo.Items.Add(new DialogItem(category.TFCategoryID, path, category.Category));
            if (category.ParentID == 0 && category.Category == "Emails")
                combo.SelectedIndex = index;
            foreach (DocCategory child in categories)
                if (child.ParentID == category.TFCategoryID && child.TFCategoryID != category.TFCategoryID)
                    AddCategory(combo, categories, child, path + " \\ ", added);
        }

        internal static int? SelectedCategory(ComboBox combo)
        {
            DialogItem item = combo.SelectedItem as DialogItem;
            return item == null ? (int?)null : item.ID;
        }
    }

    /// <summary>A list entry for the dialogs' combos and lists: an id, the text shown and a value.</summary>
    internal sealed class DialogItem
    {
        public readonly int ID;
        public readonly string Text;
        public readonly string Value;

        public DialogItem(int id, string text, string value)
        {
            ID = id;
            Text = text;
            Value = value;
        }

        public override string ToString()
        {
            return Text;
        }
    }
}

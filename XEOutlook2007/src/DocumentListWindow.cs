/*
 * A Windows Forms dialog that searches clients, contacts, individuals or policies, lists the
 * documents of the chosen result, and downloads the selected documents into the temp directory for
 * the caller to attach. Typing restarts a timer whose tick calls DoSearch, which picks a search by
 * the combo index and fills gridResults. Entering a result row calls PopulateDocGrid to fill
 * gridDocs, and Insert or a double-click downloads the selected documents in chunks. The column
 * order built by InitializeGrid must match the order each search and PopulateDocGrid add cell
 * values, because hidden columns are read back by name. After the dialog closes, callers read the
 * parallel Filename and FullPath lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using PXEPluginClient;
using XEClasses;
using PxeServices.Insurance;
using PxeServices.Crm;
using PxeServices.Documents;


namespace XEOutlook2007
{
    public class DocumentListWindow : Form
    {
        /// <summary>
        /// Bytes requested per GetDocumentContents call. If each call returns a full chunk, a
        /// 600,000-byte file takes three calls: 262,144 + 262,144 + 75,712.
        /// </summary>
        const int CHUNK_SIZE = 262144;

        /// <summary>
        /// Connection passed to the constructor and used for every search, document list and
        /// download.
        /// </summary>
        private PXEPluginAPI PluginAPI = null;
        /// <summary>
        /// Bare attachment names, index-aligned with FullPath. Both lists are rebuilt on each
        /// attach and set to null on cancel.
        /// </summary>
        public List<string> Filename;
        /// <summary>
        /// Full temp-directory paths of the downloaded files, one per entry in Filename.
        /// </summary>
        public List<string> FullPath;
        /// <summary>
        /// Each search overwrites this from ThisAddIn.GetAddin().Entity() before calling the
        /// service, so the constructor value lasts only until the first search.
        /// </summary>
        int Entity = 0;
        /// <summary>
        /// DoSearch resets this to null at the start of every search.
        /// </summary>
        public MessageTarget theTarget;

        /// <summary>
        /// Set by DoSearch from the add-in's current entity.
        /// </summary>
        int theEntityId;

        private System.ComponentModel.IContainer components = null;
        private TextBox textSearch;
        private DataGridView gridResults;
        private System.Windows.Forms.Timer timerSearch;
        private DataGridView gridDocs;
        private Button btnCancel;
        private Button buttonAttach;
        private Label lblDownload;
        private ProgressBar progDownload;
        private PictureBox picWorking;
        private Label label1;
        private Button btnGo;
        private ComboBox cbSearchType;

        /// <summary>
        /// InitializeComponent must run first because it creates the controls and wires their
        /// events. Setting SelectedIndex to 0 raises SelectedIndexChanged, which already builds the
        /// grid. InitializeGrid clears columns first, so the second call does not double them. A
        /// non-empty initial search runs at once instead of waiting for the timer.
        /// </summary>
        public DocumentListWindow(PXEPluginClient.PXEPluginAPI connection, string initialSearch, int entityID)
        {
            PluginAPI = connection;
            Entity = entityID;
            InitializeComponent();
            cbSearchType.SelectedIndex = 0;
            InitializeGrid();
            if (!(string.IsNullOrEmpty(initialSearch)) && initialSearch.Length > 0)
            {
                textSearch.Text = initialSearch;
                textSearch.SelectAll();
                DoSearch();
            }
        }

        /// <summary>
        /// Drops all columns and rows of both grids, then builds the layout for the current search
        /// type. Any index other than 1 to 3 gets the client layout.
        /// </summary>
        private void InitializeGrid()
        {
            ThisAddIn.TraceWrite();
            gridResults.Columns.Clear();
            gridResults.Rows.Clear();
            gridDocs.Columns.Clear();
            gridDocs.Rows.Clear();
            switch (cbSearchType.SelectedIndex)
            {
                case 0: InitializeClientGrid(); break;
                case 1: InitializeContactGrid(); break;
                case 2: InitializeIndividualGrid(); break;
                case 3: InitializePolicyGrid(); break;
                default: InitializeClientGrid(); break;
            }
        }

        /// <summary>
        /// Column order matches the value array in DoClientSearch. The hidden ProfileID is read by
        /// gridResults_RowEnter. The document columns are the same in all four layouts and match
        /// PopulateDocGrid.
        /// </summary>
        private void InitializeClientGrid()
        {
            gridResults.Columns.Add("SortName", "Sort Name");
            gridResults.Columns.Add("ClientName", "Name");
            gridResults.Columns.Add("ClientID", "Client ID");
            gridResults.Columns.Add("ClientAddress", "Address");
            gridResults.Columns.Add("ClientCity", "City");
            gridResults.Columns.Add("ClientState", "State");
            gridResults.Columns.Add("ClientZip", "Zip Code");
            gridResults.Columns.Add("ClientType", "Type");
            gridResults.Columns.Add("Status", "Status");
            gridResults.Columns.Add("ProfileID", "ID");
            gridResults.Columns["ProfileID"].Visible = false;

            gridDocs.Columns.Add("FileName", "File Name");
            gridDocs.Columns.Add("Description", "Description");
            gridDocs.Columns.Add("DocType", "Type");
            gridDocs.Columns.Add("LastUpdated", "Last Updated");
            gridDocs.Columns.Add("UpdatedBy", "Updated By");
            gridDocs.Columns.Add("TFDocumentID", "ID");
            gridDocs.Columns.Add("isCert", "isCert");
            gridDocs.Columns["TFDocumentID"].Visible = false;
            gridDocs.Columns["isCert"].Visible = false;

        }

        /// <summary>
        /// Contact layout; ContactID comes after Zip to match the array in DoContactSearch.
        /// </summary>
        private void InitializeContactGrid()
        {
            gridResults.Columns.Add("SortName", "Sort Name");
            gridResults.Columns.Add("ContactName", "Name");
            gridResults.Columns.Add("ContactAddress", "Address");
            gridResults.Columns.Add("ContactCity", "City");
            gridResults.Columns.Add("ContactState", "State");
            gridResults.Columns.Add("ContactZip", "Zip Code");
            gridResults.Columns.Add("ContactID", "Contact ID");
            gridResults.Columns.Add("ContactType", "Type");
            gridResults.Columns.Add("ProfileID", "ID");
            gridResults.Columns["ProfileID"].Visible = false;

            gridDocs.Columns.Add("FileName", "File Name");
            gridDocs.Columns.Add("Description", "Description");
            gridDocs.Columns.Add("DocType", "Type");
            gridDocs.Columns.Add("LastUpdated", "Last Updated");
            gridDocs.Columns.Add("UpdatedBy", "Updated By");
            gridDocs.Columns.Add("TFDocumentID", "ID");
            gridDocs.Columns.Add("isCert", "isCert");
            gridDocs.Columns["TFDocumentID"].Visible = false;
            gridDocs.Columns["isCert"].Visible = false;

        }

        /// <summary>
        /// Individual layout, matching DoIndividualSearch, with IndividualCode before the hidden
        /// ProfileID.
        /// </summary>
        public void InitializeIndividualGrid()
        {
            gridResults.Columns.Add("SortName", "Sort Name");
            gridResults.Columns.Add("IndividualName", "Name");
            gridResults.Columns.Add("IndividualAddress", "Address");
            gridResults.Columns.Add("IndividualCity", "City");
            gridResults.Columns.Add("IndividualState", "State");
            gridResults.Columns.Add("IndividualZip", "Zip Code");
            gridResults.Columns.Add("IndividualCode", "Individual ID");
            gridResults.Columns.Add("ProfileID", "ID");
            gridResults.Columns["ProfileID"].Visible = false;

            gridDocs.Columns.Add("FileName", "File Name");
            gridDocs.Columns.Add("Description", "Description");
            gridDocs.Columns.Add("DocType", "Type");
            gridDocs.Columns.Add("LastUpdated", "Last Updated");
            gridDocs.Columns.Add("UpdatedBy", "Updated By");
            gridDocs.Columns.Add("TFDocumentID", "ID");
            gridDocs.Columns.Add("isCert", "isCert");
            gridDocs.Columns["TFDocumentID"].Visible = false;
            gridDocs.Columns["isCert"].Visible = false;
        }

        /// <summary>
        /// Policy layout has no SortName. PolicyID and ProfileID are both hidden, and
        /// gridResults_RowEnter reads both of them in policy mode.
        /// </summary>
        private void InitializePolicyGrid()
        {
            ThisAddIn.TraceWrite();

            gridResults.Columns.Add("ClientName", "Client Name");
            gridResults.Columns.Add("PolicyNumber", "Policy Number");
            gridResults.Columns.Add("LOB", "LOB");
            gridResults.Columns.Add("EffectiveDate", "Effective Date");
            gridResults.Columns.Add("ExpirationDate", "Expiration Date");
            gridResults.Columns.Add("Status", "Status");
            gridResults.Columns.Add("PolicyID", "ID");
            gridResults.Columns.Add("ProfileID", "ProfileID");
            gridResults.Columns["ProfileID"].Visible = false;
            gridResults.Columns["PolicyID"].Visible = false;

            gridDocs.Columns.Add("FileName", "File Name");
            gridDocs.Columns.Add("Description", "Description");
            gridDocs.Columns.Add("DocType", "Type");
            gridDocs.Columns.Add("LastUpdated", "Last Updated");
            gridDocs.Columns.Add("UpdatedBy", "Updated By");
            gridDocs.Columns.Add("TFDocumentID", "ID");
            gridDocs.Columns.Add("isCert", "isCert");
            gridDocs.Columns["TFDocumentID"].Visible = false;
            gridDocs.Columns["isCert"].Visible = false;
        }

        /// <summary>
        /// Stop then Start restarts the 500 ms countdown on every keystroke, so typing "Smith"
        /// quickly gives one search after the pause, not five.
        /// </summary>
        private void textSearch_TextChanged(object sender, EventArgs e)
        {
            timerSearch.Stop();
            timerSearch.Enabled = true;
            timerSearch.Start();
         }

        /// <summary>
        /// Stops the timer so it does not fire again, empties both grids, then runs the search
        /// chosen by the combo index.
        /// </summary>
        private void DoSearch()
        {
            ThisAddIn.TraceWrite();
            timerSearch.Stop();
            theTarget = null;
            gridResults.Rows.Clear();
            gridDocs.Rows.Clear();
            ThisAddIn.GetEntity();
            theEntityId = ThisAddIn.GetAddin().Entity();
            switch (cbSearchType.SelectedIndex)
            {
                case 0: DoClientSearch(); break;
                case 1: DoContactSearch(); break;
                case 2: DoIndividualSearch(); break;
                case 3: DoPolicySearch(); break;
                default: DoClientSearch(); break;
            }
        }

        /// <summary>
        /// The wait cursor lasts for the using block. The spinner is shown and DoEvents lets it
        /// paint before the blocking service call. The timer is disabled so no tick starts another
        /// search meanwhile.
        /// </summary>
        private void DoClientSearch()
        {
            using (new CursorKeeper(Cursors.WaitCursor))
            {
                ClientSearchResultList2 clients = null;
                timerSearch.Stop();
                timerSearch.Enabled = false;
                picWorking.Visible = true;
                Application.DoEvents();
                ThisAddIn.GetEntity();
                Entity = ThisAddIn.GetAddin().Entity();

                // Synchronous call on the UI thread; the form does not respond until it returns.
                clients = PluginAPI.SimpleSearchExtClient(Entity, textSearch.Text);

                gridResults.Rows.Clear();
                foreach (ClientSearchResult2 cl in clients)
                {
                    // Value order must match the columns from InitializeClientGrid.
                    gridResults.Rows.Add(new object[] {cl.SortName, 
                    cl.ClientName, cl.ClientId, cl.Address, cl.City, cl.State, cl.ZipCode, cl.ClientType, cl.Status, cl.ProfileId});
                }

                picWorking.Visible = false;
            }
        }

        /// <summary>
        /// Same flow as DoClientSearch, for contacts.
        /// </summary>
        private void DoContactSearch()
        {
            using (new CursorKeeper(Cursors.WaitCursor))
            {
                ContactSearchResultList2 contacts = null;
                timerSearch.Stop();
                timerSearch.Enabled = false;
                picWorking.Visible = true;
                Application.DoEvents();
                ThisAddIn.GetEntity();
                Entity = ThisAddIn.GetAddin().Entity();

                contacts = PluginAPI.SimpleSearchExtContact(Entity, textSearch.Text);

                gridResults.Rows.Clear();
                foreach (ContactSearchResult2 cl in contacts)
                {
                    gridResults.Rows.Add(new object[] {cl.SortName, cl.ContactName, cl.Address, 
                    cl.City, cl.State, cl.ZipCode, cl.ContactId, cl.ContactType, cl.ProfileId});
                }

                picWorking.Visible = false;
            }
        }

        /// <summary>
        /// Same flow as DoClientSearch, for individuals.
        /// </summary>
        private void DoIndividualSearch()
        {
            using (new CursorKeeper(Cursors.WaitCursor))
            {
                IndividualSearchResultList2 individuals = null;
                timerSearch.Stop();
                timerSearch.Enabled = false;
                picWorking.Visible = true;
                Application.DoEvents();
                ThisAddIn.GetEntity();
                Entity = ThisAddIn.GetAddin().Entity();

                individuals = PluginAPI.SimpleSearchExtIndividual(Entity, textSearch.Text);

                gridResults.Rows.Clear();
                foreach (IndividualSearchResult2 cl in individuals)
                {
                    gridResults.Rows.Add(new object[] {cl.SortName, cl.IndividualName, cl.Address,
                    cl.City, cl.State, cl.ZipCode, cl.IndividualCode, cl.ProfileId});
                }

                picWorking.Visible = false;
            }
        }

        /// <summary>
        /// Unlike the other searches, this one does not touch the spinner or the timer. It appends
        /// rows to the grid that DoSearch has already cleared.
        /// </summary>
        private void DoPolicySearch()
        {
            using (new CursorKeeper(Cursors.WaitCursor))
            {
                ThisAddIn.TraceWrite();
                ThisAddIn.GetEntity();
                Entity = ThisAddIn.GetAddin().Entity();
                PolicySearchResultList policies = null;
                policies = PluginAPI.SimpleSearchPolicy(Entity, textSearch.Text);
                // Grouping on PolicyID keeps one row per policy. For example, three results with
                // PolicyID 42 become one row built from the first of them.
                policies.GroupBy(P => P.PolicyID).Select(P => P.First()).ToList().ForEach(Pol =>
                 {   gridResults.Rows.Add(new object[] {
                        Pol.ClientName, 
                        Pol.PolicyNo, 
                        Pol.LOBCd, 
                        Pol.EffDt, 
                        Pol.ExpDt,  
                        Pol.PolicyStatus, 
                        Pol.PolicyID, 
                        Pol.ClientProfileID});
                   }
                    );
                Application.DoEvents();
            }
        }

        /// <summary>
        /// An empty search box skips the search, so clearing the text does not query the service.
        /// </summary>
        private void timerSearch_Tick(object sender, EventArgs e)
        {
            if (textSearch.TextLength > 0)
                DoSearch();
        }

        private void gridDocs_RowEnter(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Loads all documents for the profile over a fixed date range and shows them in the order
        /// the service returns them. Non-policy searches add every document. Policy searches add a
        /// plain document only if its RefID equals PolicyID. A certificate is added only if
        /// PolicyID is a whole element of its semicolon-separated DocLink: "12;42;7" matches 42,
        /// but "142" does not.
        /// </summary>
        private void PopulateDocGrid(int ProfileID, int PolicyID)
        {
            PxeServices.Documents.DocumentInfoList docList = PluginAPI.GetDocumentList(ThisAddIn.GetAddin().Entity(),
                ProfileID, "O", "1/1/1970", "1/1/2030", true, 1);
            var docs = docList.ToList<PxeServices.Documents.DocumentInfo>();
            var outDocs = docs.OrderBy<DocumentInfo, DateTime>(x => x.LastUpdateDt);

            gridDocs.Rows.Clear();
            foreach (PxeServices.Documents.DocumentInfo doc in docs)
            {
                // The cleaned name is used only for the extension test; the grid shows the raw
                // doc.Filename.
                string fileName = ThisAddIn.MakeValidFileName(doc.Filename);

                // The test ignores case, so both "a.fdt" and "a.FDT" are left out of the list.
                if (Path.GetExtension(fileName).ToUpper().Equals(".FDT"))
                {
                    continue;
                }

                // Search indices below ClientSearchDialog.SEARCH_POLICY take the unfiltered
                // branch, and PolicyID is ignored there.
                if (cbSearchType.SelectedIndex < ClientSearchDialog.SEARCH_POLICY)
                {
                    gridDocs.Rows.Add(new object[] {doc.Filename, doc.Description, doc.DocType, 
                    doc.LastUpdateDt, doc.LastUpdateEmployeeName, doc.TFDocumentID, doc.IsCertificate});
                }
                else
                {
                    if (!doc.IsCertificate)
                    {
                        if (doc.RefID == PolicyID)
                        {
                            // The isCert cell is set to a constant here because this branch has
                            // already checked doc.IsCertificate.
                            gridDocs.Rows.Add(new object[] {doc.Filename, doc.Description, doc.DocType, 
                            doc.LastUpdateDt, doc.LastUpdateEmployeeName, doc.TFDocumentID, false});
                        }
                    }
                    else
                    {
                        string[] keys = doc.DocLink.Split(';');
                        if (keys.Contains(PolicyID.ToString()))
                        {
                            gridDocs.Rows.Add(new object[] {doc.Filename, doc.Description, doc.DocType, 
                            doc.LastUpdateDt, doc.LastUpdateEmployeeName, doc.TFDocumentID, true});
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rows with a null ProfileID are skipped. The (int) casts unbox, so the cells must hold
        /// boxed ints. PolicyID is -1 for non-policy searches, and PopulateDocGrid does not use it
        /// then.
        /// </summary>
        private void gridResults_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (gridResults.Rows[e.RowIndex].Cells["ProfileID"].Value != null)
            {
                int ProfileID;
                int PolicyID;
                if (cbSearchType.SelectedIndex < ClientSearchDialog.SEARCH_POLICY)
                {
                    PolicyID = -1;
                }
                else
                {
                    PolicyID = (int)gridResults.Rows[e.RowIndex].Cells["PolicyID"].Value;
                }
                ProfileID = (int)gridResults.Rows[e.RowIndex].Cells["ProfileID"].Value;

                PopulateDocGrid(ProfileID, PolicyID);
            }
        }

        /// <summary>
        /// Downloads each selected document row into the temp directory and records its names in
        /// Filename and FullPath. The first success sets DialogResult to OK, and the form closes
        /// after every row has been tried.
        /// </summary>
        private void buttonAttach_Click(object sender, EventArgs e)
        {
            // A double-click on a document's text raises both grid double-click events; the second
            // finds the dialog already answered.
            if (DialogResult != DialogResult.None) return;

            // Nothing to attach: the dialog stays open and the lists are left unchanged.
            if (gridResults.RowCount == 0 || gridDocs.RowCount == 0)
                return;

            if (gridDocs.CurrentRow == null) return;

            lblDownload.Visible = true;
            progDownload.Visible = true;
            // Fresh lists on each attach, so names from an earlier attempt are not kept.
            Filename = new List<string>();
            FullPath = new List<string>();

            foreach (DataGridViewRow theRow in gridDocs.SelectedRows)
            {
                // GetFileName strips any directory part, so the file lands directly in the temp
                // directory.
                string TheFile = Path.GetFileName(ThisAddIn.MakeValidFileName(theRow.Cells["FileName"].Value.ToString()));

                // Unboxing cast; PopulateDocGrid always stores a bool in this cell.
                bool isCert = (bool)theRow.Cells["isCert"].Value;

                int TheId = (int)theRow.Cells["TFDocumentID"].Value;
                int entityId = ThisAddIn.GetAddin().Entity();

                // The target path comes from the add-in's temp directory and the cleaned name.
                string localFile = Path.Combine(ThisAddIn.GetEnvTempDir(), TheFile);
                string localExt = Path.GetExtension(localFile);

                // Certificates are saved as PDF by swapping the last three characters, for example
                // "Cert.abc" becomes "Cert.pdf".
                if (isCert)
                {
                    TheFile = TheFile.Substring(0, TheFile.Length - 3) + "pdf";
                    localFile = localFile.Substring(0, localFile.Length - 3) + "pdf";
                }

                // localExt still holds the extension from before the certificate rename. A name
                // like "Form.xepdf" loses five characters and becomes "Form.pdf".
                if (localExt.ToLower().Contains("xepdf"))
                {
                    TheFile = TheFile.Substring(0, TheFile.Length - 5) + "pdf";
                    localFile = localFile.Substring(0, localFile.Length - 5) + "pdf";
                }

                // The extension is taken again after the renames, so numbered names keep ".pdf".
                localExt = Path.GetExtension(localFile);

                // File already exists so rename file
                FileStream sw = null;
                try
                {
                    int i = 1;
                    string name = Path.GetFileNameWithoutExtension(localFile);
                    string attachmentName = TheFile;

                    // An existing temp file is never overwritten. If "Quote.pdf" exists the name
                    // becomes "Quote (1).pdf", then "Quote (2).pdf", and so on. 'attachmentName' tracks
                    // the same bare name that is shown on the attachment.
                    while (File.Exists(localFile))
                    {
                        localFile = Path.Combine(ThisAddIn.GetEnvTempDir(), name + " (" + i + ")" + localExt);
                        attachmentName = name + " (" + i + ")" + localExt;
                        i++;
                    }

                    DocumentChunk chunk;
                    int chunkIdx = 0;
                    int TotalRead = 0;
                    // The loop above leaves a path that does not exist yet, so FileMode.Create
                    // makes a new file here.
                    sw = new FileStream(localFile, FileMode.Create);
                    // The first request passes false and an empty fetch ID for chunk 0. Its reply
                    // supplies TotalLength and the FileFetchID that each later request passes back
                    // with true.
                    chunk = PluginAPI.GetDocumentContents(entityId, TheId, false, 0, false, "", chunkIdx, CHUNK_SIZE, isCert);

                    sw.Write(chunk.Contents, 0, chunk.Contents.Length);
                    TotalRead += chunk.Contents.Length;

                    // The progress bar's range comes from the server's TotalLength, cast to int.
                    progDownload.Maximum = (int)chunk.TotalLength;
                    progDownload.Value = TotalRead;
                    Application.DoEvents();

                    // Continues until the byte count reaches TotalLength. For 600,000 bytes with
                    // full chunks the totals run 262,144, then 524,288, then 600,000, and the loop
                    // ends.
                    while (TotalRead < chunk.TotalLength)
                    {
                        chunkIdx++;
                        chunk = PluginAPI.GetDocumentContents(entityId, TheId, true, 0, false, chunk.FileFetchID, chunkIdx, CHUNK_SIZE, isCert);
                        sw.Write(chunk.Contents, 0, chunk.Contents.Length);
                        TotalRead += chunk.Contents.Length;
                        progDownload.Value = TotalRead;
                        Application.DoEvents();
                    }

                    // The stream is closed before the names are recorded, so each path in FullPath
                    // refers to a finished file.
                    sw.Close();
                    Filename.Add(attachmentName);
                    FullPath.Add(localFile);
                    // Set after the first document that succeeds. This also makes the guard at the
                    // top turn away a second double-click event.
                    DialogResult = DialogResult.OK;

                }
                catch (Exception err)
                {
                    // A failed document is reported, its file closed, and the loop moves on to the
                    // next selected row.
                    if (sw != null) sw.Close();
                    // Shows the error through the add-in's handler; nothing is added to the lists
                    // for this document.
                    ThisAddIn.HandleError("An error occured. The document could not be attached.", err.Message, true);
                }

            }
            // Closes whether or not any download succeeded. Callers tell the cases apart by
            // DialogResult and the list contents.
            Close();
        }

        /// <summary>
        /// Null lists tell the caller that nothing was chosen.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Filename = null;
            FullPath = null;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// A new search type discards the current results and columns. No search runs until the
        /// user types or presses Go.
        /// </summary>
        private void cbSearchType_SelectedIndexChanged(object sender, EventArgs e)
        {
            InitializeGrid();
        }

        /// <summary>
        /// Both double-click handlers route to the attach logic, which guards against running
        /// twice.
        /// </summary>
        private void gridDocs_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            buttonAttach_Click(sender, e);
        }

        private void gridDocs_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            buttonAttach_Click(sender, e);
        }

        /// <summary>
        /// Searches at once with no empty-text check, unlike the timer tick.
        /// </summary>
        private void btnGo_Click(object sender, EventArgs e)
        {
            DoSearch();
        }

        /// <summary>
        /// The components container owns timerSearch, so disposing it also disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and wires the controls. The timer interval is 500 ms. AcceptButton makes Enter
        /// act as Insert, and CancelButton makes Escape act as Cancel. gridResults allows one
        /// selected row, while gridDocs keeps the default multi-select, so several documents can be
        /// attached at once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle resultsAlternatingStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle docsAlternatingStyle = new DataGridViewCellStyle();
            this.textSearch = new TextBox();
            this.gridResults = new DataGridView();
            this.timerSearch = new System.Windows.Forms.Timer(this.components);
            this.gridDocs = new DataGridView();
            this.btnCancel = new Button();
            this.buttonAttach = new Button();
            this.lblDownload = new Label();
            this.progDownload = new ProgressBar();
            this.picWorking = new PictureBox();
            this.label1 = new Label();
            this.btnGo = new Button();
            this.cbSearchType = new ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDocs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWorking)).BeginInit();
            this.SuspendLayout();
            // 
            // textSearch
            // 
            this.textSearch.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textSearch.Location = new System.Drawing.Point(95, 26);
            this.textSearch.Name = "textSearch";
            this.textSearch.Size = new System.Drawing.Size(298, 20);
            this.textSearch.TabIndex = 2;
            this.textSearch.TextChanged += new EventHandler(this.textSearch_TextChanged);
            // 
            // gridResults
            // 
            this.gridResults.AllowUserToAddRows = false;
            this.gridResults.AllowUserToDeleteRows = false;
            resultsAlternatingStyle.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.gridResults.AlternatingRowsDefaultCellStyle = resultsAlternatingStyle;
            this.gridResults.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.gridResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.gridResults.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridResults.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.gridResults.Location = new System.Drawing.Point(12, 52);
            this.gridResults.MultiSelect = false;
            this.gridResults.Name = "gridResults";
            this.gridResults.ReadOnly = true;
            this.gridResults.RowHeadersVisible = false;
            this.gridResults.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridResults.ShowEditingIcon = false;
            this.gridResults.Size = new System.Drawing.Size(417, 150);
            this.gridResults.TabIndex = 3;
            this.gridResults.RowEnter += new DataGridViewCellEventHandler(this.gridResults_RowEnter);
            // 
            // timerSearch
            // 
            this.timerSearch.Interval = 500;
            this.timerSearch.Tick += new EventHandler(this.timerSearch_Tick);
            // 
            // gridDocs
            // 
            this.gridDocs.AllowUserToAddRows = false;
            this.gridDocs.AllowUserToDeleteRows = false;
            docsAlternatingStyle.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.gridDocs.AlternatingRowsDefaultCellStyle = docsAlternatingStyle;
            this.gridDocs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridDocs.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.gridDocs.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridDocs.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.gridDocs.Location = new System.Drawing.Point(12, 208);
            this.gridDocs.Name = "gridDocs";
            this.gridDocs.ReadOnly = true;
            this.gridDocs.RowHeadersVisible = false;
            this.gridDocs.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridDocs.ShowEditingIcon = false;
            this.gridDocs.Size = new System.Drawing.Size(419, 149);
            this.gridDocs.TabIndex = 4;
            this.gridDocs.RowEnter += new DataGridViewCellEventHandler(this.gridDocs_RowEnter);
            this.gridDocs.CellContentDoubleClick += new DataGridViewCellEventHandler(this.gridDocs_CellContentDoubleClick);
            this.gridDocs.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.gridDocs_CellMouseDoubleClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(356, 363);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // buttonAttach
            // 
            this.buttonAttach.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonAttach.Location = new System.Drawing.Point(275, 363);
            this.buttonAttach.Name = "buttonAttach";
            this.buttonAttach.Size = new System.Drawing.Size(75, 23);
            this.buttonAttach.TabIndex = 6;
            this.buttonAttach.Text = "Insert";
            this.buttonAttach.UseVisualStyleBackColor = true;
            this.buttonAttach.Click += new EventHandler(this.buttonAttach_Click);
            // 
            // lblDownload
            // 
            this.lblDownload.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblDownload.AutoSize = true;
            this.lblDownload.Location = new System.Drawing.Point(12, 368);
            this.lblDownload.Name = "lblDownload";
            this.lblDownload.Size = new System.Drawing.Size(91, 13);
            this.lblDownload.TabIndex = 7;
            this.lblDownload.Text = "Downloading File:";
            this.lblDownload.Visible = false;
            // 
            // progDownload
            // 
            this.progDownload.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.progDownload.Location = new System.Drawing.Point(108, 363);
            this.progDownload.Name = "progDownload";
            this.progDownload.Size = new System.Drawing.Size(161, 23);
            this.progDownload.TabIndex = 8;
            this.progDownload.Visible = false;
            // 
            // picWorking
            // 
            this.picWorking.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.picWorking.Image = XEOutlook2007.Properties.Resources.ajax_loader;
            this.picWorking.Location = new System.Drawing.Point(377, 9);
            this.picWorking.Name = "picWorking";
            this.picWorking.Size = new System.Drawing.Size(16, 16);
            this.picWorking.SizeMode = PictureBoxSizeMode.AutoSize;
            this.picWorking.TabIndex = 9;
            this.picWorking.TabStop = false;
            this.picWorking.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Search:";
            // 
            // btnGo
            // 
            this.btnGo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnGo.Location = new System.Drawing.Point(399, 26);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(30, 23);
            this.btnGo.TabIndex = 14;
            this.btnGo.Text = "Go";
            this.btnGo.UseVisualStyleBackColor = true;
            this.btnGo.Click += new EventHandler(this.btnGo_Click);
            // 
            // cbSearchType
            // 
            this.cbSearchType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSearchType.FormattingEnabled = true;
            this.cbSearchType.Items.AddRange(new object[] {
            "Clients",
            "Contacts",
            "Individuals",
            "Policy"});
            this.cbSearchType.Location = new System.Drawing.Point(12, 25);
            this.cbSearchType.Name = "cbSearchType";
            this.cbSearchType.Size = new System.Drawing.Size(77, 21);
            this.cbSearchType.TabIndex = 19;
            this.cbSearchType.SelectedIndexChanged += new EventHandler(this.cbSearchType_SelectedIndexChanged);
            // 
            // DocumentListWindow
            // 
            this.AcceptButton = this.buttonAttach;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(439, 399);
            this.ControlBox = false;
            this.Controls.Add(this.cbSearchType);
            this.Controls.Add(this.btnGo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.picWorking);
            this.Controls.Add(this.progDownload);
            this.Controls.Add(this.lblDownload);
            this.Controls.Add(this.buttonAttach);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.gridDocs);
            this.Controls.Add(this.textSearch);
            this.Controls.Add(this.gridResults);
            this.Name = "DocumentListWindow";
            this.Text = "Insert File";
            ((System.ComponentModel.ISupportInitialize)(this.gridResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDocs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWorking)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}

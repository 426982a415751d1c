/*
 * Builds and maintains the main window's file tree and option controls for a contact-cleaning
 * tool. FillTree runs on a background worker through OnFillTreeWork. It either walks the source
 * folder through AddFolderNodes or lists the files picked in openFileDialog. Every node is created
 * on the UI thread by passing AddNode to folderTree.Invoke, which hands the new node back through the
 * shared lastNode field, and FinishTreeLoad then sorts, expands and selects the tree on the UI
 * thread. The stopScan flag, set from the stop button, is polled by the folder walk and cleared
 * again by FinishTreeLoad.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using Aspose.Email;
using Aspose.Email.Mime;
using Thought.vCards;

namespace MBOXConverterWizard
{
    public partial class MainWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns the text before the last dot, or the input unchanged when it has no dot; e.g.
        /// "a.b.vcf" gives "a.b". A null argument throws NullReferenceException at LastIndexOf.
        /// </summary>
        string TrimLastSegment(string text)
        {
            string temp;
            int i = text.LastIndexOf(".");
            if (i != -1)
                temp = text.Substring(0, i);
            else
                temp = text;
            return temp;
        }

        /// <summary>
        /// Closing is refused while worker is non-null: the worker is suspended while the warning
        /// shows and resumed afterwards, and e.Cancel keeps the window open. Because the outer
        /// catch swallows every exception, a failure before e.Cancel is set lets the close go
        /// ahead.
        /// </summary>
        private void MainWindowClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (worker != null)
                {
                    if (worker != null)
                        worker.Suspend();
                    MessageBox.Show("Please stop the running process before closing.", messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    if (worker != null)
                        worker.Resume();
                    e.Cancel = true;
                    return;
                }

                DialogResult dialogResult = MessageBox.Show("Do you want to exit?", messageCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    try
                    {
                        // Removes the temp tree recursively; any failure, such as a locked file,
                        // is ignored so that exit still happens.
                        Directory.Delete(tempDirectory, true);
                    }
                    catch
                    {
                    }
                    // Kill ends the process at once, so nothing after this point in the normal
                    // shutdown runs.
                    Process.GetCurrentProcess().Kill();
                }
                else
                {
                    e.Cancel = true;
                }
            }
            catch
            {
            }
        }

        private void OnFormLoad(object sender, System.EventArgs e)
        {
        }

        private void OnTreeSelectionChanged(object sender, System.EventArgs e)
        {
        }

        private void OnTreeNodeClick(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Runs Helper.exe, resolved against the current working directory, with processArguments
        /// and blocks the UI thread until it exits. It then reloads through ResetInterface and
        /// InitializeDefaults, and does nothing when the file is absent.
        /// </summary>
        private void LaunchHelperAndRefresh(object sender, System.EventArgs e)
        {
            if (File.Exists("Helper.exe"))
            {
                Process helperProcess = Process.Start("Helper.exe", processArguments);
                helperProcess.WaitForExit();
                ResetInterface();
                InitializeDefaults();
            }
        }

        private void OpenHelpLink(object sender, System.EventArgs e)
        {
            // Opens the help page through the shell's default handler for web addresses.
            Process.Start(new ProcessStartInfo("https://help.example/"));
        }

        /// <summary>
        /// Creates a node whose key and text are both strSource, with iImage as the normal image
        /// index and yImage as the selected one, and stores it in lastNode so callers that came
        /// through Invoke can pick it up. When the tree is empty, the node always becomes the root
        /// and treeNodes is ignored, which is why the first call may pass null; later calls need a
        /// non-null parent. This must run on the UI thread.
        /// </summary>
        public void AddNode(TreeNode treeNodes, string strSource, int iImage, int yImage)
        {
            scanStatusLabel.Text = strSource + "  file.... Please wait";

            if (folderTree.Nodes.Count == 0)
            {
                lastNode = folderTree.Nodes.Add(strSource, strSource, iImage, yImage);
                folderTree.SelectedNode = folderTree.Nodes[0];
                folderTree.Focus();
            } 
            else
            {
                lastNode =
                    treeNodes.Nodes.Add(strSource, strSource, iImage, yImage);
            }
            // Every insertion re-expands the whole tree, so each added node costs more as the tree
            // grows.
            folderTree.ExpandAll();
        }

        /// <summary>
        /// Adds a node for each .vcf file directly inside strPath. For each subfolder whose whole
        /// subtree holds at least one .vcf file, it adds a folder node and recurses into it;
        /// folders with none anywhere below, or with a folder below that can't be read, are left
        /// out. An I/O error, such as an access-denied folder, is caught at the level where it
        /// happens, so only that level's walk ends and the parent continues.
        /// </summary>
        private void AddFolderNodes(string strPath, TreeNode myTreeNode)
        {
            // Do a recursive loop

            try
            {
                string strFile = "";

                String[] dirs = Directory.GetFiles(strPath, "*", System.IO.SearchOption.TopDirectoryOnly);

                int i = 0;
                while (i < dirs.Length)
                {
                    // Checked once per file and only in this loop; the subfolder loop below does
                    // not test it.
                    if (stopScan)
                       break; 

                    strFile = dirs[i];
                    // Case-insensitive extension match. The label is the text after the last
                    // directory separator, or empty if the path has none.
                    if (strFile.ToLower().EndsWith(".vcf"))
                    {
                        string strsubString = "";
                        int ixLen = strFile.LastIndexOf(Path.DirectorySeparatorChar);
                        if (ixLen != -1)
                        {
                            strsubString = strFile.Substring(ixLen + 1);
                        }

                        Add delAdd = new Add(AddNode);   // Create delegate instance
                        // Invoke runs AddNode synchronously on the UI thread, so lastNode already
                        // holds the new node when it returns; 19 and 20 are passed as the normal
                        // and selected image indexes.
                        folderTree.Invoke(delAdd, new Object[] { myTreeNode, strsubString, 19, 20 });
                    }
                    i++;
                }
                strFile = "";
                string strOrgFileName = "";
                dirs = Directory.GetDirectories(strPath, "*", System.IO.SearchOption.TopDirectoryOnly);

                i = 0;
                while (i < dirs.Length)
                {
                    string[] strfilenames;
                    strFile = dirs[i];

                    strOrgFileName = "";
                    int iq = strFile.LastIndexOf(Path.DirectorySeparatorChar);
                    if (iq != -1)
                    {
                        strOrgFileName = strFile.Substring(iq + 1);
                    }

                    // The whole subtree is listed just to decide whether the folder is shown, and
                    // the search stops at the first .vcf found.
                    try
                    {
                        strfilenames = Directory.GetFiles(strFile, "*", System.IO.SearchOption.AllDirectories);
                    }
                    catch
                    {
                        // A folder that can't be read somewhere below is left out; the walk goes on
                        // with its siblings.
                        strfilenames = new string[0];
                    }
                    if (strfilenames.Length > 0)
                    {
                        bool bIfExists = false;
                        int i1 = 0;
                        while (i1 < strfilenames.Length)
                        {
                            string strfile = strfilenames[i1];

                            if (strfile.ToLower().EndsWith(".vcf"))
                            {
                                bIfExists = true;
                                break;
                            }
                            i1++;
                        }

                        if (bIfExists)
                        {
                            TreeNode folderNode;
                            Add delAdd = new Add(AddNode);

                            // Folder nodes use image index 6 for both states, and the node created
                            // here becomes the parent for the recursive call.
                            folderTree.Invoke(delAdd, new Object[] { myTreeNode, strOrgFileName, 6, 6 });
                            folderNode = lastNode;
                            
                            AddFolderNodes(strFile, folderNode);
                        }
                    }
                    i++;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Splits a '/'-separated path and makes sure there is a chain of nodes under myTreeNode,
        /// one per segment, reusing any existing child whose key equals the segment. E.g. "a/b.ics"
        /// adds or finds "a" under myTreeNode, then calls itself with "b.ics" under that node.
        /// Errors are swallowed.
        /// </summary>
        private void BuildPathNodes(string strPath, TreeNode myTreeNode)
        {
            try
            {
                // Do a recursive loop
                string strRootFile = string.Empty;
                bool bIsRoot = true;

                while (bIsRoot)
                {
                    int iix = strPath.IndexOf('/', 0);
                    if (iix != -1)
                    {
                        bIsRoot = true;
                        strRootFile = strPath.Substring(0, iix);
                    }
                    else
                    {
                        bIsRoot = false;
                        strRootFile = strPath;
                    }


                    // The image index comes from the first extension text found anywhere in the
                    // lowered, trimmed segment and defaults to 6; e.g. "list.csv" gets 3 and
                    // "x.ics" gets 4.
                    var FileType = 6;

                    if (strRootFile.ToLower().Trim().Contains(".aba") ||
                           strRootFile.ToLower().Trim().Contains(".ldif") || strRootFile.ToLower().Trim().Contains(".csv"))
                        FileType = 3;
                    else if (strRootFile.ToLower().Trim().Contains(".calendar"))
                        FileType = 18;
                    else if (strRootFile.ToLower().Trim().Contains(".cal"))
                        FileType = 2;
                    else if (strRootFile.ToLower().Trim().Contains(".ics"))
                        FileType = 4;
                    else if (strRootFile.ToLower().Trim().Contains(".dwg"))
                        FileType = 5;
                    else if (strRootFile.ToLower().Trim().Contains(".pdf"))
                        FileType = 8;
                    else if (strRootFile.ToLower().Trim().Contains(".htm"))
                        FileType = 17;
                    else if (strRootFile.ToLower().Trim().Contains(".jpg"))
                        FileType = 13;
                  
                    TreeNode subNode = null;
                    // The key given to AddNode is the segment text, so a segment that repeats under
                    // the same parent shares one node.
                    if (myTreeNode.Nodes.ContainsKey(strRootFile) == false)
                    {
                        Add delAdd = new Add(AddNode);   // Create delegate instance
                        folderTree.Invoke(delAdd, new Object[] { myTreeNode, strRootFile, FileType, FileType });
                        subNode = lastNode;
                    }
                    else
                        subNode = myTreeNode.Nodes[strRootFile];

                    if (bIsRoot == true)
                    {
                        // Drops the segment and its slash. A trailing slash leaves an empty
                        // remainder, which ends the loop instead of recursing.
                        strPath = strPath.Remove(0, iix + 1);
                        if (strPath.Length > 0)
                        {
                            BuildPathNodes(strPath, subNode);
                            return;
                        }
                        else
                            bIsRoot = false;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary> 
        /// FillTree function invokes the TreeNode controls of form
        /// </summary>
        public void FillTree()
        {
            // Recreates an empty ExportedEmails folder under tempDirectory on every fill, deleting
            // earlier contents. The path is joined by plain concatenation, so tempDirectory must
            // end with a separator, and failures here are ignored.
            string strcompleteFilePath = tempDirectory;
            strcompleteFilePath += "ExportedEmails\\";
            TreeNode rootNode;
            try
            {
                if (Directory.Exists(strcompleteFilePath) == false)
                {
                     Directory.CreateDirectory(strcompleteFilePath);
                }
                else
                {
                    Directory.Delete(strcompleteFilePath, true);
                    Directory.CreateDirectory(strcompleteFilePath);
                }
            }
            catch { }

            try
            {

                // When sourceIsFiles is false (folder mode), the root is strSourceDirectory and
                // the walk reads sourcePathBox.Text. When it is true, the files picked in
                // openFileDialog are listed flat under a root named after the first file's folder.
                if (sourceIsFiles == false)
                {
                    //First we create the root node!
                    Add delAdd=new Add(AddNode);
                    // Passing null as the parent relies on the tree being empty, so that AddNode
                    // makes this node the root.
                    folderTree.Invoke(delAdd, new Object[] { null, strSourceDirectory, 0, 0 });
                    rootNode = lastNode;
                    AddFolderNodes(sourcePathBox.Text, rootNode);

                    FinishTreeLoad();
                }
                else
                {
                    string path = "";

                    //To Select Files
                    String[] strFilenames = openFileDialog.FileNames;
                    int TotalFiles = strFilenames.Length;

                    if (strFilenames.Length > 0)
                    {
                        string strRootDir = "";
                        // The root label is everything before the first file's last separator;
                        // e.g. C:\in\a.vcf gives C:\in.
                        int iy = strFilenames[0].LastIndexOf(Path.DirectorySeparatorChar);
                        if (iy != -1)
                        {
                            strRootDir = strFilenames[0].Substring(0, iy + 1);
                            strSourceDirectory = strFilenames[0].Substring(0, iy);
                            Add delAdd = new Add(AddNode);
                            folderTree.Invoke(delAdd, new Object[] { null, strSourceDirectory, 0, 0 });
                            rootNode = lastNode;

                            for (int i = 0; i < TotalFiles; i++)
                            {
                                path = strFilenames[i];
                                string strnodeFileName = "";
                                int j = path.LastIndexOf(Path.DirectorySeparatorChar);
                                if (j != -1)
                                {
                                    strnodeFileName = path.Substring(j + 1);
                                }
                                // A name longer than five characters that ends in ".Root" has
                                // every occurrence of ".Root" removed; e.g. "book.Root" becomes
                                // "book".
                                if (strnodeFileName.Length > 5)
                                {
                                    string suffix = strnodeFileName.Substring(strnodeFileName.Length - 5, 5);
                                    if (suffix == ".Root")
                                        strnodeFileName = strnodeFileName.Replace(".Root", "");
                                }
                                Add delAdd1 = new Add(AddNode);   // Create delegate instance
                                folderTree.Invoke(delAdd1, new Object[] { rootNode, strnodeFileName, 19, 20 });

                            }
                        }

                        // The first chosen file becomes selectedFilePath, but FinishTreeLoad then
                        // replaces it with the root node's path whenever the tree has nodes.
                        openFileDialog.FileName = strFilenames[0];
                        selectedFilePath = openFileDialog.FileName;
                        FinishTreeLoad();
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Must act on the UI thread, so when it is called from the worker it re-enters itself
        /// through this.Invoke. It hides the stop button and scan group, clears stopScan,
        /// sorts the tree and selects the root; on an empty tree it falls back to
        /// strSourceDirectory.
        /// </summary>
        private void FinishTreeLoad()
        {
            try
            {
                if (folderTree.InvokeRequired == false)
                {
                    stopScanButton.Visible = false;
                    stopScan = false;
                    scanGroup.Visible = false;

                    // Without a custom sorter, Sort orders nodes by text at every level.
                    folderTree.Sort();
                    if (folderTree.Nodes.Count > 0)
                    {
                        selectedFilePath = folderTree.Nodes[0].FullPath;
                        folderTree.ExpandAll();
                        folderTree.SelectedNode = folderTree.Nodes[0];
                        folderTree.Focus();
                    }
                    else
                    {
                        selectedFilePath = strSourceDirectory;
                        folderTree.ExpandAll();
                        folderTree.Focus();
                    }
                }
                else
                {
                    RefreshDelegate refreshDelegate = new RefreshDelegate(FinishTreeLoad);
                    // Invoke blocks the worker thread until the UI-thread call has finished.
                    this.Invoke(refreshDelegate);
                }
            }
            catch
            {
            }
        }

        #region "TopMost MsgBox"
        /// <summary>
        /// Shows a message box owned by a temporary 1x1 form that is made topmost, so the box is
        /// raised above other windows. The form is disposed once the box closes.
        /// </summary>
        public static class TopMostMessageBox
        {
            public static DialogResult Show(string message)
            {
                return Show(message, string.Empty, MessageBoxButtons.OK);
            }

            public static DialogResult Show(string message, string title)
            {
                return Show(message, title, MessageBoxButtons.OK);
            }

            public static DialogResult Show(string message, string title, MessageBoxButtons buttons)
            {
                var topmostForm = new Form();

                topmostForm.Size = new Size(1, 1);
                topmostForm.StartPosition = FormStartPosition.Manual;
                Rectangle scrRect = SystemInformation.VirtualScreen;
                topmostForm.Location = new Point(scrRect.Bottom + 10, scrRect.Right + 10);
                topmostForm.Show();
                topmostForm.Focus();
                topmostForm.BringToFront();
                topmostForm.TopMost = true;

                var result = MessageBox.Show(topmostForm, message, title, buttons);

                topmostForm.Dispose();

                return result;
            }
        }
        #endregion

        #region "Browse Folder"
        /// <summary>
        /// DoWork handler: FillTree runs on the background thread and reaches the controls only
        /// through Invoke. Any exception is dropped, so the worker always completes normally.
        /// </summary>
        private void OnFillTreeWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                FillTree();
            }
            catch { }
        }

        /// <summary>
        /// Clears ListSelectedPath. On any result other than Cancel, it switches to file mode by setting
        /// sourceIsFiles and shows the first file's folder in sourcePathBox; this method does not
        /// start the fill itself.
        /// </summary>
        private void OnBrowseClick(object sender, System.EventArgs e)
        {
            try
            {
                ListSelectedPath.Clear();
                
                DialogResult result = openFileDialog.ShowDialog();
                if (result != DialogResult.Cancel)
                {
                    sourceIsFiles = true;

                    //First get the path
                    String[] strFilenames = openFileDialog.FileNames;
                    int TotalFiles = strFilenames.Length;
                    //To get folder from file
                    if (TotalFiles > 0)
                    {
                        int iy = strFilenames[0].LastIndexOf(Path.DirectorySeparatorChar);
                        if (iy != -1)
                        {
                            string stemp = strFilenames[0].Substring(0, iy);
                            sourcePathBox.Text = stemp;
                        }
                    }
                }


            }
            catch
            {
                // An exception during browsing hides the options group.
                scanGroup.Visible = false;
            }
        }
        #endregion

        #region "Stop Conversion"
        /// <summary>
        /// Yes sets stopScan, so AddFolderNodes stops adding files at its next check. No clears
        /// the flag, which also undoes an earlier Yes that the walk had not yet seen.
        /// </summary>
        private void OnStopScanClick(object sender, System.EventArgs e)
        {
            string message = "Do you want to stop export process?";

            DialogResult dialogResult1 = MessageBox.Show(message, messageCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (dialogResult1 == DialogResult.Yes)
                stopScan = true;
            else
                stopScan = false;
        }
        #endregion

        private void OnFormatChanged(object sender, System.EventArgs e)
        {
            // Mirrors the combo's SelectedIndex, which is -1 when nothing is selected.
            selectedFormatIndex = saveAsComboBox.SelectedIndex;
            runMode = selectedFormatIndex > 0 ? 11 : 0;
        }

        private void OnFormatPreview(object sender, System.EventArgs e)
        {
        }

        private void OnStatusRefresh(object sender, System.EventArgs e)
        {
        }

        private void OnOptionsLoad(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Keeps matchFieldsBox and matchWholeContactBox opposite each other. Checking the fields box
        /// unchecks the whole-contact box and ticks the four fields; that raises
        /// OnMatchWholeContactChanged, which sets the fields box to the true it already holds, so the
        /// pair settles after one round. Unchecking the fields box checks the whole-contact box,
        /// whose handler then clears all four fields.
        /// </summary>
        private void OnMatchFieldsChanged(object sender, System.EventArgs e)
        {
            if(matchFieldsBox.Checked == true)
            {
                matchWholeContactBox.Checked = false;

                firstNameBox.Checked = true;
                lastNameBox.Checked = true;
                mobileBox.Checked = true;
                emailBox.Checked = true;
            }
            else
            {
                matchWholeContactBox.Checked = true;
            }
        }

        /// <summary>
        /// Mirror of the fields handler: checking clears the fields box and all four fields, while
        /// unchecking re-checks the fields box, whose handler then ticks all four.
        /// </summary>
        private void OnMatchWholeContactChanged(object sender, System.EventArgs e)
        {
            if (matchWholeContactBox.Checked == true)
            {
                matchFieldsBox.Checked = false;

                firstNameBox.Checked = false;
                lastNameBox.Checked = false;
                mobileBox.Checked = false;
                emailBox.Checked = false;
            }
            else
            {
                matchFieldsBox.Checked = true;
            }
        }

        /// <summary>
        /// Adds the rootNode field to the tree, then expands the first node and its first child. It
        /// throws ArgumentOutOfRangeException if that first node has no children.
        /// </summary>
        private void AddRootNode()
        {
            folderTree.Nodes.Add(rootNode);
            folderTree.Nodes[0].Expand();
            folderTree.Nodes[0].Nodes[0].Expand();
        }

        /// <summary>
        /// Signature matching AddNode, used to move node creation onto the UI thread through Invoke.
        /// </summary>
        public delegate void Add(TreeNode treeNodes, string strSource, int iImage, int yImage);
        public delegate void FillTreeHandler();
        private delegate void ActionHandler();
        private delegate void ProgressDelegate(int value);
        private delegate void RefreshDelegate();
        private delegate void ScreenHandler(int iScreenNo);
        private delegate void StatusDelegate(int value);
        private delegate void ReloadHandler();
    }
}

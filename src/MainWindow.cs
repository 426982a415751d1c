/*
 * Drives a step-by-step wizard form that turns selected source files into converted output. The
 * Next handler checks each step before moving on: step 3 needs a source path and starts a folder
 * scan, step 4 maps checked tree nodes to existing files, and later steps start or cancel the
 * conversion. Conversion runs on exportWorker or on a separate worker thread. The Back handler is
 * blocked while that thread exists. The currentStep, sourceFiles and worker fields link the
 * handlers. Loading the form prepares a timestamped temp folder and random identifiers.
 */
#region Import

using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;

#endregion

namespace MBOXConverterWizard
{
    public partial class MainWindow : Form
    {
        #region Methods

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Checks run against the step being entered (currentStep + 1). Steps 5 and above
            // return early, so the step counter never moves past 4.
            if (currentStep + 1 == 3 && this.sourcePathBox.Text.Length == 0)
            {
                this.wizardTabs.SelectedTab.Text = "Add Source File";
                MessageBox.Show("Please Select at least one source File to proceed", messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else if (currentStep + 1 == 4)
            {
                // The list holds the full path of every checked node, parents and children alike,
                // so several entries can lead to the same file.
                List<string> checkedPaths = TraverseNodes(folderTree.Nodes);
                if (checkedPaths.Count == 0)
                {
                    MessageBox.Show("Please Select at least one directory.", messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    // The list is rebuilt each time step 4 is entered, so going back and changing
                    // checks leaves no stale files.
                    sourceFiles.Clear();
                    strSourceDirectory = sourcePathBox.Text;
                    ListSelectedPath = checkedPaths;

                    for (int j = 0; j < ListSelectedPath.Count; j++)
                    {
                        string curr_dir = ListSelectedPath[j];
                        bool isFile = true;
                        bool fileFound = false;

                        // Walks up the path one separator at a time until an existing file is
                        // found. For example, a\box.mbox\Inbox\Sub becomes a\box.mbox\Inbox and
                        // then a\box.mbox, which is the file that gets kept. If the path runs out
                        // of separators first, nothing is added.
                        while (isFile)
                        {
                            if (System.IO.File.Exists(curr_dir))
                            {
                                fileFound = true;
                                break;
                            }

                            int index = curr_dir.LastIndexOf(Path.DirectorySeparatorChar);
                            if (index == -1)
                            {
                                isFile = false;
                                break;
                            }

                            curr_dir = curr_dir.Substring(0, index);
                        }

                        if (fileFound)
                        {
                            bool alreadyListed = false;

                            // A linear scan for duplicates, so a file reached from many checked
                            // folders is listed only once.
                            for (int i = 0; i < sourceFiles.Count; i++)
                            {
                                if (curr_dir == sourceFiles[i])
                                {
                                    alreadyListed = true;
                                    break;
                                }
                            }

                            if (!alreadyListed)
                                sourceFiles.Add(curr_dir);
                        }
                    }
                }
            }
            else if (currentStep + 1 >= 5)
            {
                try
                {
                    // A Close caption means a conversion is already running, so this branch asks
                    // to cancel it rather than start another.
                    if (startButton.Text == "Close")
                    {
                        // The thread is paused while the dialog is open and resumed afterwards.
                        // The answer is written to cancelRequested either way, so choosing No
                        // clears an earlier request.
                        if (worker != null)
                            worker.Suspend();

                        DialogResult answer = MessageBox.Show("Cancel Conversion?", messageCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (answer == DialogResult.Yes)
                            cancelRequested = true;
                        else
                            cancelRequested = false;

                        if (worker != null)
                            worker.Resume();
                    }
                    else
                    {
                        runSourceDirectory = strSourceDirectory;
                        // Each source file counts as one progress unit.
                        progressBar.Maximum = sourceFiles.Count;
                        if (sourceFiles.Count == 0)
                        {
                            MessageBox.Show("At least one source folder is need to start conversion.", messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        try
                        {
                            string filePath = applicationFolder + ConstLog_Vcard.LogFileName;
                            if (File.Exists(filePath))
                            {
                                // Two blank lines separate this run's header from the entries of
                                // an earlier run in the same log file.
                                this.WriteLog("");
                                this.WriteLog("");
                            }
                            DateTime cdt = DateTime.Now;
                            String fcdt = cdt.ToString("dd-MMM-yyyy HH.mm");
                            String content = ConstLog_Vcard.ReportStarted + fcdt;
                            this.WriteLog(".............................................................................");
                            this.WriteLog(content);
                            this.WriteLog(".............................................................................");
                        }
                        catch { }

                        cancelRequested = false;
                        // Mode 11 needs no destination folder. A timestamp is shown in the output
                        // box and the export runs on the BackgroundWorker.
                        if (runMode == 11)
                        {
                            DateTime dt = DateTime.Now;
                            String fdt = dt.ToString("dd-MMM-yyyy HH.mm");
                            outputPathBox.Text = fdt;
                            startButton.Text = "Close";
                            outputPathBox.Enabled = false;
                            browseButton.Enabled = false;
                            exportWorker.RunWorkerAsync();
                        }
                        else
                        {
                            if (outputPathBox.Text.Trim() != string.Empty)
                            {
                                // A thread starts only when the save option is SaveInSingleVCard.
                                // Mode 14 skips creating the destination directory.
                                if (saveOption == ConstLog_Vcard.SaveInSingleVCard)
                                {
                                    if (!(Directory.Exists(outputPathBox.Text)) && runMode != 14)
                                        Directory.CreateDirectory(outputPathBox.Text);

                                    worker = new Thread(new ThreadStart(RunDuplicateRemoval));
                                    if (worker != null)
                                    {
                                        // The Close caption and the disabled inputs mark the run
                                        // as active. The branch above checks this caption on the
                                        // next click.
                                        startButton.Text = "Close";
                                        outputPathBox.Enabled = false;
                                        browseButton.Enabled = false;
                                        singleVCardBox.Enabled = false;
                                    }
                                    worker.Start();
                                }
                            }
                            else
                            {
                                MessageBox.Show("Please Select the destination Directory", messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());

                }
                // Starting or cancelling keeps the wizard on the same step.
                return;
            }

            currentStep = currentStep + 1;
            updateState(currentStep);
            if (currentStep == 3)
            {
                // Entering step 3 resets the stop flag and empties both trees before the
                // background scan fills them again.
                stopScan = false;
                if (rootNode != null)
                    rootNode.Nodes.Clear();
                if (folderTree != null)
                    folderTree.Nodes.Clear();

                stopScanButton.Visible = true;
                scanGroup.Visible = true;
                scanWorker.RunWorkerAsync();
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            // Once worker has been assigned, going back is refused, even if the thread has
            // finished. The thread is paused only while the warning is shown.
            if (worker != null)
            {
                if (worker.IsAlive)
                    worker.Suspend();
                MessageBox.Show("Conversion is in progress. Please wait until it is finished.", messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (worker.IsAlive)
                    worker.Resume();
            }
            else
            {
                // With no thread ever started, the user confirms and the wizard moves back exactly
                // one step.
                DialogResult answer = MessageBox.Show("Cancel Conversion?", messageCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (answer == DialogResult.Yes)
                {
                    currentStep = currentStep - 1;
                    updateState(currentStep);
                }
            }
        }

        private void loadLogoLabel_Click(object sender, EventArgs e)
        {
            // Opens the home-page URL constant through the shell's default handler.
            Process.Start(new ProcessStartInfo(ConstLog_Vcard.AsposeHomeURL));
        }

        private void AddDirectoryTree()
        {

            // Image indexes 0 and 2 choose the icons for the machine root and the source folder.
            rootNode = new TreeNode(Environment.MachineName, 0, 0);
            TreeNode SubDir = new TreeNode(sourcePathBox.Text, 2, 2)
            {
                Tag = sourcePathBox.Text
            };
            SubDir.Text = sourcePathBox.Text;
            // The placeholder child gives the source node an expand marker before its real
            // subfolders are added.
            SubDir.Nodes.Add(ConstLog_Vcard.PlaceholderNode);
            rootNode.Nodes.Add(SubDir);
            // Invoke runs AddRootNode on the thread that owns the form, which is where tree
            // controls must be changed.
            this.Invoke(new MethodInvoker(AddRootNode));

        }

        /// <summary>
        /// Depth-first and pre-order: a checked node is listed before the checked nodes beneath it.
        /// A null collection gives an empty list.
        /// </summary>
        List<string> TraverseNodes(TreeNodeCollection nodes)
        {
            List<string> filesDir = new List<string>();
            if (nodes != null)
            {
                foreach (TreeNode node in nodes)
                {
                    if (node.Checked)
                    {
                        filesDir.Add(node.FullPath);
                    }
                    filesDir.AddRange(TraverseNodes(node.Nodes));
                }
            }
            return filesDir;
        }

        protected override void Dispose(bool disposing)
        {
            // Follows the standard Form disposal pattern. Designer components are released only on
            // an explicit dispose, not from the finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void MainWindowLoad(object sender, EventArgs e)
        {
            sessionTempPath = System.IO.Path.GetTempPath();
            try
            {
                DateTime dt = DateTime.Now;
                String fdt = dt.ToString("dd-MMM-yyyy HH.mm");
                // The timestamp uses dots instead of a colon so it can be part of a folder name.
                sessionTempPath = sessionTempPath + "\\" + ConstLog_Vcard.ConverterFolderName + fdt;
                try
                {
                    if (!System.IO.Directory.Exists(sessionTempPath))
                    {
                        System.IO.Directory.CreateDirectory(sessionTempPath);
                    }
                    else
                    {
                        // An existing folder of the same name is deleted with all its contents and
                        // created again, so each session starts empty. Errors here are swallowed.
                        System.IO.Directory.Delete(sessionTempPath, true);
                        System.IO.Directory.CreateDirectory(sessionTempPath);
                    }
                }
                catch
                { }
                // From here sessionTempPath points to a name inside the session folder, and that
                // path is not created at this point.
                sessionTempPath = sessionTempPath + "\\" + ConstLog_Vcard.ConverterFolderName + ".olk14";
            }
            catch
            { }

            ApplyLicense();
            InitializeDefaults();
            // These are the first five characters of a GUID string, so they are hex digits.
            // randomId adds three such characters after "ID", giving something like ID3f9.
            randomName = Guid.NewGuid().ToString().Substring(0, 5);
            randomId = "ID" + Guid.NewGuid().ToString().Substring(0, 3);
        }

        #endregion Methods
    }
}

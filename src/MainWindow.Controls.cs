/*
 * Handles the main window's interaction for the duplicate-contact remover: choosing source and
 * output folders, keeping tree-view check boxes in step, applying the Aspose.Email license, and
 * reporting progress and status. Callers report progress through UpdateProgress and UpdateStatus
 * with a single integer. Negative codes pick error texts, 0 and 1 pick completion and destination
 * texts, and other values drive the progress bar and counts. Both methods move onto the UI thread
 * through Invoke when called from another thread. InitializeDefaults sets the starting output
 * path, ChooseOutputFolder replaces it, and ResetInterface restores the controls and counters.
 */
namespace MBOXConverterWizard
{
    using Aspose.Email;
    using FolderSelect;
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Resources;
    using System.Windows.Forms;
    using Thought.vCards;
    using System.Text;

    public partial class MainWindow : Form
    {
        private void HandleLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void HandleHelpLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void HandleSupportLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        /// <summary>
        /// The folder list is cleared before the dialog opens, so it stays empty even when the
        /// dialog is cancelled. On confirmation the chosen path goes both to the text box and to
        /// strSourceDirectory, and sourceIsFiles is reset to false. An exception from the dialog
        /// hides the options group instead of reaching the caller.
        /// </summary>
        private void BrowseSourceClick(object sender, EventArgs e)
        {
            try
            {
                this.ListSelectedPath.Clear();
                FolderSelectDialog fd = new FolderSelectDialog();
                if (fd.ShowDialog())
                {
                    this.sourcePathBox.Text = fd.FileName;
                    sourceIsFiles = false;
                    strSourceDirectory = fd.FileName;
                }
            }
            catch
            {
                this.scanGroup.Visible = false;
            }
        }

        private void HandleSettingsChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The node is expanded first so its children are visible. Its check state is copied only
        /// when it has children. Only direct children are set here; deeper levels change only if
        /// setting Checked on a child raises this handler again for that child.
        /// </summary>
        private void HandleNodeCheckChanged(object sender, TreeViewEventArgs e)
        {
            e.Node.ExpandAll();
            if (e.Node.Nodes.Count != 0)
            {
                if (e.Node.Checked)
                {
                    this.CheckChildNodes(e.Node);
                }
                else
                {
                    this.PropagateCheckState(e.Node);
                }
            }
        }

        /// <summary>
        /// Copies the parent's Checked value onto each direct child; grandchildren are not visited
        /// by this loop.
        /// </summary>
        private void CheckChildNodes(TreeNode treeNode)
        {
            foreach (TreeNode node in treeNode.Nodes)
            {
                node.Checked = treeNode.Checked;
            }
        }

        /// <summary>
        /// Runs the same copy as CheckChildNodes. Because it is reached only when the parent was
        /// unchecked, every direct child ends up unchecked.
        /// </summary>
        private void PropagateCheckState(TreeNode treeNode)
        {
            foreach (TreeNode node in treeNode.Nodes)
            {
                node.Checked = treeNode.Checked;
            }
        }

        private void HandleSourceChanged(object sender, EventArgs e)
        {
        }

        private void HandleTargetChanged(object sender, EventArgs e)
        {
        }

        private void HandleFormatChanged(object sender, EventArgs e)
        {
        }

        private void HandleAboutClick(object sender, EventArgs e)
        {
        }

        private void HandleHelpClick(object sender, EventArgs e)
        {
        }

        private void HandleCancelClick(object sender, EventArgs e)
        {
        }

        private void PaintHeaderPanel(object sender, PaintEventArgs e)
        {
        }

        private void HandleProgressTick(object sender, EventArgs e)
        {
        }

        private void HandleStatusTimer(object sender, EventArgs e)
        {
        }

        private void PaintProgressBar(object sender, PaintEventArgs e)
        {
        }

        private void HandleResizeForm(object sender, EventArgs e)
        {
        }

        private void PaintFooterPanel(object sender, PaintEventArgs e)
        {
        }

        private void PaintSourcePanel(object sender, PaintEventArgs e)
        {
        }

        private void PaintOutputPanel(object sender, PaintEventArgs e)
        {
        }

        private void HandleLoadCompleted(object sender, EventArgs e)
        {
        }

        private void PaintStatusLabel(object sender, PaintEventArgs e)
        {
        }

        private void HandleFormClosingConfirm(object sender, CancelEventArgs e)
        {
        }

        private void HandleMinimize(object sender, EventArgs e)
        {
        }

        private void HandleMaximize(object sender, EventArgs e)
        {
        }

        private void HandleRestore(object sender, EventArgs e)
        {
        }

        private void HandleFormActivated(object sender, EventArgs e)
        {
        }

        private void HandleFormDeactivated(object sender, EventArgs e)
        {
        }

        private void PaintOptionsGroup(object sender, PaintEventArgs e)
        {
        }

        private void HandleOptionsEnter(object sender, EventArgs e)
        {
        }

        private void HandleOptionsLeave(object sender, EventArgs e)
        {
        }

        private void HandleValidatedInput(object sender, EventArgs e)
        {
        }

        private void HandleControlResized(object sender, EventArgs e)
        {
        }

        private void HandleControlVisibility(object sender, EventArgs e)
        {
        }

        private void HandleControlEnabling(object sender, EventArgs e)
        {
        }

        private void HandleLabelTextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Process.Start with a ProcessStartInfo for a web address opens it through the shell, so
        /// the default browser handles it.
        /// </summary>
        private void OpenWebsiteLink(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("http://www.almenia.com/mbox-converter.html"));
        }

        private void OpenSupportLink(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("http://www.aspose.com/categories/.net-components/aspose.email-for-.net/default.aspx"));
        }

        private void OpenDonateLink(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("http://www.aspose.com/file-tools/register.aspx"));
        }

        private void HandleOutputDoubleClick(object sender, EventArgs e)
        {
        }

        private void HandlePathKeyUp(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The selected index is stored as-is; index 0 is also the value InitializeDefaults sets.
        /// </summary>
        private void HandleSourceIndexChanged(object sender, EventArgs e)
        {
            this.FilenameFormat = this.sourceComboBox.SelectedIndex;
        }

        /// <summary>
        /// Shows the bar and the label, moves the bar for positive values, then writes a status
        /// line. The codes map as follows: -1 means nothing was found, 0 means done, 1 shows
        /// messagePrefix and a backslash, -2 leaves the text unchanged, and any other value shows
        /// the prefix, a backslash, the number and "saved.".
        /// </summary>
        private void UpdateProgress(int value)
        {
            // Off the UI thread, the method re-runs itself on the UI thread through Invoke with
            // the value boxed in an argument array. Exceptions from that call are swallowed.
            if (this.mainPanel.InvokeRequired)
            {
                object[] args = new object[] { value };
                try
                {
                    this.Invoke(new ProgressDelegate(this.UpdateProgress), args);
                }
                catch
                {
                }
            }
            else
            {
                try
                {


                    this.progressBar.Visible = true;
                    this.statusLabel.Visible = true;
                    // Zero and negative codes leave the bar where it is. A positive value outside
                    // the bar's Minimum to Maximum range makes the setter throw, and that
                    // exception is caught silently.
                    if (value > 0)
                    {
                        this.progressBar.Value = value;
                    }

                }
                catch
                {
                }

            }
            // The status text is chosen from the same integer that moved the bar, so a value such
            // as 1 both moves the bar and selects a message.
            try
            {
                if (this.statusLabel.InvokeRequired)
                {
                    object[] objArray = new object[] { value };
                    this.Invoke(new ProgressDelegate(this.UpdateProgress), objArray);
                }
                else if (value == -1)
                {
                    this.statusLabel.Visible = true;
                    this.statusLabel.Text = "No messages found";
                }
                else if (value == 0)
                {
                    this.statusLabel.Visible = true;
                    this.statusLabel.Text = "Conversion completed.";
                }
                else if (value == 1)
                {
                    this.statusLabel.Visible = true;
                    this.statusLabel.Text = this.messagePrefix + "\\" + "\n";
                }
                else if (value != -2)
                {
                    this.statusLabel.Visible = true;
                    // For example, with messagePrefix "Inbox" and value 7, the label reads
                    // "Inbox\7 saved." and the bar stands at 7.
                    this.statusLabel.Text = this.messagePrefix + "\\" + value + " saved.\n";
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Uses its own code set for the contact run. -1 and -2 show their messages and hide the
        /// bar. -3 reports a read error and leaves the bar as it was. Any other value shows the bar
        /// and, when positive, moves it to that value. The second block then chooses the text: 0
        /// means completed, 1 shows the destination, and values above 1 show a duplicate count.
        /// </summary>
        void UpdateStatus(int value)
        {
            // The first block only handles visibility and the bar position; messages for 0 and
            // above are set in the second block.
            if (this.mainPanel.InvokeRequired)
            {
                object[] args = new object[] { value };
                try
                {
                    this.Invoke(new StatusDelegate(this.UpdateStatus), args);
                }
                catch
                {
                }
            }
            else
            {
                try
                {


                    if (value == -1)
                    {
                        this.statusLabel.Visible = true;
                        this.statusLabel.Text = "No contacts found";

                        this.progressBar.Visible = false;
                    }
                    
                    else if (value == -2)
                    {
                        this.statusLabel.Visible = true;
                        this.statusLabel.Text = "No folders was selected!";

                        this.progressBar.Visible = false;
                    }
                    else if (value == -3)
                    {
                        this.statusLabel.Visible = true;
                        this.statusLabel.Text = "Error reading the contacts!";
                    }
                    else
                    {
                        this.progressBar.Visible = true;
                        this.statusLabel.Visible = true;
                        // A value of 0 shows the bar without moving it, so the bar keeps its last
                        // position when completion is reported.
                        if (value > 0)
                        {
                            this.progressBar.Value = value;
                        }
                    }
                }
                catch
                {
                }

            }
            // The texts for -1 to -3 repeat the ones above, so they are set again whichever thread
            // path was taken.
            try
            {
                if (this.statusLabel.InvokeRequired)
                {
                    object[] objArray = new object[] { value };
                    this.Invoke(new StatusDelegate(this.UpdateStatus), objArray);
                }
                else
                {
                    if (value == -1)
                    {
                        this.statusLabel.Visible = true;
                        this.statusLabel.Text = "No contacts found";

                        this.progressBar.Visible = false;
                    }
                   
                    else if (value == -2)
                    {
                        this.statusLabel.Visible = true;
                        this.statusLabel.Text = "No folders was selected!";

                        this.progressBar.Visible = false;
                    }
                    else if (value == -3)
                    {
                        this.statusLabel.Visible = true;
                        this.statusLabel.Text = "Error reading the contacts!";
                    }
                    else if (value == 0)
                    {
                        this.statusLabel.Visible = true;
                        this.statusLabel.Text = "Conversion completed.";
                    }
                    else if (value == 1)
                    {
                        this.statusLabel.Visible = true;
                        // lastOutputName holds only the "Duplicate_removed_" prefix set by
                        // InitializeDefaults or ChooseOutputFolder, so the label shows that prefix
                        // rather than the full timestamped folder in outputPathBox.
                        this.statusLabel.Text = "Your destination path is:\n" + lastOutputName;
                    }
                    else if (value > 1)
                    {
                        this.statusLabel.Visible = true;
                        // For example, value 5 sets the bar to 5 and the label to "Duplicate 5
                        // succesfully removed!".
                        this.statusLabel.Text = "Duplicate " + value + " succesfully removed!";
                    }
                }

            }
            catch
            {
            }

        }

        /// <summary>
        /// Base64 text is decoded to bytes, turned into a UTF-8 string and back into bytes, then
        /// passed to Aspose.Email's License through a memory stream. Any failure, including text
        /// that is not valid Base64, is swallowed, and the license is then left unapplied.
        /// </summary>
        private void ApplyLicense()
        {
            try
            {
                string base64EncodedLicenseString = "YOUR_BASE64_ENCODED_ASPOSE_LICENSE";
                byte[] bytes = Convert.FromBase64String(base64EncodedLicenseString);
                string licenseDecoded = Encoding.UTF8.GetString(bytes);
                byte[] licenseBytes = Encoding.UTF8.GetBytes(licenseDecoded);
                MemoryStream stream = new MemoryStream(licenseBytes);

                Aspose.Email.License license = new Aspose.Email.License();
                license.SetLicense(stream);
            }
            catch
            {
            }            
        }

        /// <summary>
        /// Called from another thread, this re-invokes itself on the UI thread. On the UI thread it
        /// drops the worker, re-enables the start, output and browse controls, hides the bar and
        /// label, and clears the pending files and counters. It also empties the output path, so an
        /// output folder must be given again before the next run.
        /// </summary>
        private void ResetInterface()
        {
            try
            {
                if (!this.mainPanel.InvokeRequired)
                {
                    this.worker = null;
                    this.startButton.Enabled = true;
                    this.progressBar.Visible = false;
                    this.statusLabel.Visible = false;
                    this.startButton.Text = "";
                    this.isRunning = false;
                    this.sourceFiles.Clear();
                    this.outputPathBox.Enabled = true;
                    this.browseButton.Enabled = true;
                    this.outputPathBox.Text = string.Empty;
                    this.fileCounter = 0;
                    this.HeaderValue = 0;
                    this.mailCount = 0;
                }
                else
                {
                    this.Invoke(new ReloadHandler(this.ResetInterface));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Acts only when the dialog returns OK. It builds a Duplicate_removed_ subfolder name
        /// stamped with the local time as yyyyMMdd_HHmmss and creates the folder at once. For
        /// example, choosing C:\Out at 14:05:09 gives C:\Out\Duplicate_removed_yyyyMMdd_140509 with
        /// that day's date. Directory.CreateDirectory returns an existing folder without error, so
        /// two picks within the same second share one folder.
        /// </summary>
        private void ChooseOutputFolder(object sender, EventArgs e)
        {
            if (folderBrowser.ShowDialog() == DialogResult.OK)
            {
                string strDateTime, str;
                strDateTime = DateTime.Now.ToString("yyyyMMdd_HHmmss");

                str = folderBrowser.SelectedPath;
                str += "\\Duplicate_removed_" + strDateTime;

                Directory.CreateDirectory(str);
                outputPathBox.Text = str;
                lastOutputName = "Duplicate_removed_";
            }
        }

        /// <summary>
        /// Puts both combo boxes on their first entry, disables the source combo, and resets
        /// progressCounter. It then builds the same timestamped Duplicate_removed_ path as
        /// ChooseOutputFolder, but on the desktop; the folder itself is only named here, not
        /// created. Always returns true.
        /// </summary>
        private bool InitializeDefaults()
        {
            FilenameFormat = 0;
            sourceComboBox.SelectedIndex = 0;
            
            formatComboBox.SelectedIndex = 0;
            progressCounter = 0;
            sourceComboBox.Enabled = false;

            outputPathBox.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // The save dialog starts in the bare desktop folder because it is set before the text
            // box is overwritten with the timestamped subfolder path.
            saveFileDialog.InitialDirectory = outputPathBox.Text;

            string strDateTime, str;
            strDateTime = DateTime.Now.ToString("yyyyMMdd_HHmmss");

            str = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            str += "\\Duplicate_removed_" + strDateTime;

            outputPathBox.Text = str;
            lastOutputName = "Duplicate_removed_";
            return true;
        }
    }
}

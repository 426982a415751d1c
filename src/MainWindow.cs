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
            if (Convert.ToInt32((cd84b7c0e4bfb88ab82e7ca2000bf70c2 + 1)) == 3 && this.sourcePathBox.Text.Length == 0)
            {
                this.c8ef4ef3af3c7f26eaaf0b72efe551c43.SelectedTab.Text = "Add Source File";
                string s = ("Please Select at least one source File to proceed");
                MessageBoxButtons messageBoxButtons = MessageBoxButtons.OK;
                DialogResult dialogresult = MessageBox.Show(s, messageCaption, messageBoxButtons, MessageBoxIcon.Warning);
                return;
            }
            else if (cd84b7c0e4bfb88ab82e7ca2000bf70c2 + 1 == 4)
            {
                List<string> temp_listSelectedPath = TraverseNodes(folderTree.Nodes);
                if (temp_listSelectedPath.Count == 0)
                {
                    string emptyerror = ("Please Select at least one directory.");
                    MessageBoxButtons emptybuttons = MessageBoxButtons.OK;
                    DialogResult emptydialogresult = MessageBox.Show(emptyerror, messageCaption, emptybuttons, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    srcMboxFiles.Clear();
                    strSourceDirectory = sourcePathBox.Text;
                    ListSelectedPath = temp_listSelectedPath;

                    for (int j = 0; j < ListSelectedPath.Count; j++)
                    {
                        string curr_dir = ListSelectedPath[j];
                        bool isFile = true;
                        bool isTrue = false;

                        while (isFile)
                        {
                            if (System.IO.File.Exists(curr_dir))
                            {
                                isTrue = true;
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

                        if (isTrue)
                        {
                            bool isDir = false;

                            for (int i = 0; i < srcMboxFiles.Count; i++)
                            {
                                if (curr_dir == srcMboxFiles[i].ToString())
                                {
                                    isDir = true;
                                    break;
                                }
                            }

                            if (!isDir)
                                srcMboxFiles.Add(curr_dir);
                        }
                    }
                }
            }
            else if (cd84b7c0e4bfb88ab82e7ca2000bf70c2 + 1 >= 5)
            {
                try
                {
                    if (startButton.Text == "Close")
                    {
                        if (worker != null)
                            worker.Suspend();

                        String strmsg = ("Cancel Conversion?");
                        MessageBoxButtons ecancelbutton = MessageBoxButtons.YesNo;
                        DialogResult ecancelresult = MessageBox.Show(strmsg, messageCaption, ecancelbutton, MessageBoxIcon.Question);
                        if (ecancelresult == DialogResult.Yes)
                            pauseTask = true;
                        else
                            pauseTask = false;

                        if (worker != null)
                            worker.Resume();
                    }
                    else
                    {
                        c5109089fe0d3109982165845bc78c674 = strSourceDirectory;
                        progressBar.Maximum = srcMboxFiles.Count;
                        if (srcMboxFiles.Count == 0)
                        {
                            String strmsg = ("At least one source folder is need to start conversion.");
                            MessageBoxButtons ecancelbutton = MessageBoxButtons.OK;
                            MessageBox.Show(strmsg, messageCaption, ecancelbutton, MessageBoxIcon.Warning);
                            return;
                        }
                        try
                        {
                            string filePath = saveinvalidvcardpath + ConstLog_Vcard.SeperateName;
                            if (File.Exists(filePath))
                            {
                                this.SaveData("");
                                this.SaveData("");
                            }
                            DateTime cdt = DateTime.Now;
                            String fcdt = cdt.ToString("dd-MMM-yyyy HH.mm");
                            String content = ConstLog_Vcard.ReportStarted + fcdt;
                            this.SaveData(".............................................................................");
                            this.SaveData(content);
                            this.SaveData(".............................................................................");
                        }
                        catch { }

                        pauseTask = false;
                        if (c11daace203195a2a05f249d7b0afde7a == 11)
                        {
                            DateTime dt = DateTime.Now;
                            String fdt = dt.ToString("dd-MMM-yyyy HH.mm");
                            outputPathBox.Text = fdt;
                            startButton.Text = "Close";
                            outputPathBox.Enabled = false;
                            browseButton.Enabled = false;
                            ce1dda9f80e785a6276058f2af65e78e7.RunWorkerAsync();
                        }
                        else
                        {
                            if (outputPathBox.Text.Trim() != string.Empty)
                            {
                                if (c2175534a5e6664fe6303f4c6ddba09e7 == ConstLog_Vcard.SaveInSingleVCard)
                                {
                                    if (!(Directory.Exists(outputPathBox.Text)) && c11daace203195a2a05f249d7b0afde7a != 14)
                                        Directory.CreateDirectory(outputPathBox.Text);

                                    worker = new Thread(new ThreadStart(loadSourceDir));
                                    if (worker != null)
                                    {
                                        startButton.Text = "Close";
                                        outputPathBox.Enabled = false;
                                        browseButton.Enabled = false;
                                        close_when_complete.Enabled = false;
                                    }
                                    worker.Start();
                                }
                            }
                            else
                            {
                                string emptyerror = ("Please Select the destination Directory");
                                MessageBoxButtons emptybuttons = MessageBoxButtons.OK;
                                MessageBox.Show(emptyerror, messageCaption, emptybuttons, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    DialogResult result = MessageBox.Show(ex.ToString());

                }
                return;
            }

            cd84b7c0e4bfb88ab82e7ca2000bf70c2 = cd84b7c0e4bfb88ab82e7ca2000bf70c2 + 1;
            updateState(cd84b7c0e4bfb88ab82e7ca2000bf70c2);
            if (cd84b7c0e4bfb88ab82e7ca2000bf70c2 == 3)
            {
                confirmScan = false;
                if (rootNode != null)
                    rootNode.Nodes.Clear();
                if (folderTree != null)
                    folderTree.Nodes.Clear();

                actionButton.Visible = true;
                optionsGroup.Visible = true;
                c4b5948893f5122ed695a3046c76b0e5b.RunWorkerAsync();
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            if (worker != null)
            {
                if (worker.IsAlive)
                    worker.Suspend();
                string busymsg = ("Conversion is in progress. Please wait until it is finished.");
                MessageBoxButtons busybutton = MessageBoxButtons.OK;
                DialogResult busyresult = MessageBox.Show(busymsg, messageCaption, busybutton, MessageBoxIcon.Warning);
                if (worker.IsAlive)
                    worker.Resume();
            }
            else
            {
                string strmsg = ("Cancel Conversion?");
                MessageBoxButtons ecancelbutton = MessageBoxButtons.YesNo;
                DialogResult ecancelresult = MessageBox.Show(strmsg, messageCaption, ecancelbutton, MessageBoxIcon.Question);
                if (ecancelresult == DialogResult.Yes)
                {
                    cd84b7c0e4bfb88ab82e7ca2000bf70c2 = cd84b7c0e4bfb88ab82e7ca2000bf70c2 - 1;
                    updateState(cd84b7c0e4bfb88ab82e7ca2000bf70c2);
                }
            }
        }

        private void loadLogoLabel_Click(object sender, EventArgs e)
        {
            Process.Start(new ProcessStartInfo(ConstLog_Vcard.AsposeHomeURL));
        }

        private void AddDirectoryTree()
        {

            rootNode = new TreeNode(Environment.MachineName, 0, 0);
            TreeNode SubDir = new TreeNode(sourcePathBox.Text, 2, 2)
            {
                Tag = sourcePathBox.Text
            };
            SubDir.Text = sourcePathBox.Text;
            TreeNode Dymmy = SubDir.Nodes.Add(ConstLog_Vcard.Dymmy);
            int index = rootNode.Nodes.Add(SubDir);
            object objSource = this.Invoke(new MethodInvoker(AddRootNode));

        }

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
            if (disposing && c2616bd597a4ec48504c77d847fb3b20c != null)
            {
                c2616bd597a4ec48504c77d847fb3b20c.Dispose();
            }
            base.Dispose(disposing);
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void init_message(object sender, EventArgs e)
        {
            c51482d04b82d1db6cbb3bb8c2de1f4ee = System.IO.Path.GetTempPath();
            try
            {
                DateTime dt = DateTime.Now;
                String fdt = dt.ToString("dd-MMM-yyyy HH.mm");
                c51482d04b82d1db6cbb3bb8c2de1f4ee = c51482d04b82d1db6cbb3bb8c2de1f4ee + "\\" + ConstLog_Vcard.ConverterFolderName + fdt;
                try
                {
                    if (!System.IO.Directory.Exists(c51482d04b82d1db6cbb3bb8c2de1f4ee))
                    {
                        DirectoryInfo di = System.IO.Directory.CreateDirectory(c51482d04b82d1db6cbb3bb8c2de1f4ee);
                    }
                    else
                    {
                        System.IO.Directory.Delete(c51482d04b82d1db6cbb3bb8c2de1f4ee, true);
                        DirectoryInfo di = System.IO.Directory.CreateDirectory(c51482d04b82d1db6cbb3bb8c2de1f4ee);
                    }
                }
                catch
                { }
                c51482d04b82d1db6cbb3bb8c2de1f4ee = c51482d04b82d1db6cbb3bb8c2de1f4ee + "\\" + ConstLog_Vcard.ConverterFolderName + ".olk14";
            }
            catch
            { }

            ApplyLicense();
            InitializeDefaults();
            ca02485d4696a2a9fff94bc32c914eb31 = Guid.NewGuid().ToString().Substring(0, 5);
            c88786e611801a2a90412012b2e13eebb = "ID" + Guid.NewGuid().ToString().Substring(0, 3);
        }

        #endregion Methods
    }
}

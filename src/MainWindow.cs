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
            if (Convert.ToInt32((cd84b7c0e4bfb88ab82e7ca2000bf70c2 + 1)) == 3 && this.c6b560c0c581b7293f10ad33d7f9cf316.Text.Length == 0)
            {
                this.c8ef4ef3af3c7f26eaaf0b72efe551c43.SelectedTab.Text = "Add Source File";
                string s = ("Please Select at least one source File to proceed");
                MessageBoxButtons messageBoxButtons = MessageBoxButtons.OK;
                DialogResult dialogresult = MessageBox.Show(s, c56e84c0c95cd4fcd838f731b1a7e2679, messageBoxButtons, MessageBoxIcon.Warning);
                return;
            }
            else if (cd84b7c0e4bfb88ab82e7ca2000bf70c2 + 1 == 4)
            {
                List<string> temp_listSelectedPath = TraverseNodes(cb630cacbbd2fbcf990c718e119904c79.Nodes);
                if (temp_listSelectedPath.Count == 0)
                {
                    string emptyerror = ("Please Select at least one directory.");
                    MessageBoxButtons emptybuttons = MessageBoxButtons.OK;
                    DialogResult emptydialogresult = MessageBox.Show(emptyerror, c56e84c0c95cd4fcd838f731b1a7e2679, emptybuttons, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    srcMboxFiles.Clear();
                    strSourceDirectory = c6b560c0c581b7293f10ad33d7f9cf316.Text;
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

                            int index = curr_dir.LastIndexOf('\\');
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
                    if (ce37a127baf1f5768e80b8d095d81420b.Text == "Close")
                    {
                        if (c52f23e2e8ca1b9877389495a39e0ae04 != null)
                            c52f23e2e8ca1b9877389495a39e0ae04.Suspend();

                        String strmsg = ("Cancel Conversion?");
                        MessageBoxButtons ecancelbutton = MessageBoxButtons.YesNo;
                        DialogResult ecancelresult = MessageBox.Show(strmsg, c56e84c0c95cd4fcd838f731b1a7e2679, ecancelbutton, MessageBoxIcon.Question);
                        if (ecancelresult == DialogResult.Yes)
                            cf20aae4dad98c483c9cb261d649313fb = true;
                        else
                            cf20aae4dad98c483c9cb261d649313fb = false;

                        if (c52f23e2e8ca1b9877389495a39e0ae04 != null)
                            c52f23e2e8ca1b9877389495a39e0ae04.Resume();
                    }
                    else
                    {
                        c5109089fe0d3109982165845bc78c674 = strSourceDirectory;
                        c798bf9961a717ff3fc42a17b96a7c025.Maximum = srcMboxFiles.Count;
                        if (srcMboxFiles.Count == 0)
                        {
                            String strmsg = ("At least one source folder is need to start conversion.");
                            MessageBoxButtons ecancelbutton = MessageBoxButtons.OK;
                            MessageBox.Show(strmsg, c56e84c0c95cd4fcd838f731b1a7e2679, ecancelbutton, MessageBoxIcon.Warning);
                            return;
                        }
                        try
                        {
                            string filePath = c11449b86658f5b9edfe2b93a9e5f9fb2 + ConstLog_Vcard.SeperateName;
                            if (File.Exists(filePath))
                            {
                                this.initflowReport("");
                                this.initflowReport("");
                            }
                            DateTime cdt = DateTime.Now;
                            String fcdt = cdt.ToString("dd-MMM-yyyy HH.mm");
                            String content = ConstLog_Vcard.ReportStarted + fcdt;
                            this.initflowReport(".............................................................................");
                            this.initflowReport(content);
                            this.initflowReport(".............................................................................");
                        }
                        catch { }

                        if (c11daace203195a2a05f249d7b0afde7a == 11)
                        {
                            DateTime dt = DateTime.Now;
                            String fdt = dt.ToString("dd-MMM-yyyy HH.mm");
                            c0c56a54a0b2dc77ae1db0bdac90c5abd.Text = fdt;
                            ce37a127baf1f5768e80b8d095d81420b.Text = "Close";
                            cc3e97dd1c3ef08311c7bdf61df08cde2.Enabled = false;
                            c8871b429fce4cfdda81c5d4663ae9e96.Enabled = false;
                            ce1dda9f80e785a6276058f2af65e78e7.RunWorkerAsync();
                        }
                        else
                        {
                            if (c0c56a54a0b2dc77ae1db0bdac90c5abd.Text.Trim() != string.Empty)
                            {
                                if (c2175534a5e6664fe6303f4c6ddba09e7 == ConstLog_Vcard.SaveInSingleVCard)
                                {
                                    if (!(Directory.Exists(c0c56a54a0b2dc77ae1db0bdac90c5abd.Text)) && c11daace203195a2a05f249d7b0afde7a != 14)
                                        Directory.CreateDirectory(c0c56a54a0b2dc77ae1db0bdac90c5abd.Text);

                                    c52f23e2e8ca1b9877389495a39e0ae04 = new Thread(new ThreadStart(loadSourceDir));
                                    if (c52f23e2e8ca1b9877389495a39e0ae04 != null)
                                    {
                                        ce37a127baf1f5768e80b8d095d81420b.Text = "Close";
                                        c941dbb3e48c057812c01930c3d509366.Enabled = false;
                                        c18c3aa7dca59fc228d529b26a5a491da.Enabled = false;
                                        c3f8553950b654173202a4b3dcd13f883.Enabled = false;
                                    }
                                    c52f23e2e8ca1b9877389495a39e0ae04.Start();
                                }
                            }
                            else
                            {
                                string emptyerror = ("Please Select the destination Directory");
                                MessageBoxButtons emptybuttons = MessageBoxButtons.OK;
                                MessageBox.Show(emptyerror, c56e84c0c95cd4fcd838f731b1a7e2679, emptybuttons, MessageBoxIcon.Warning);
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
                c9d93a2631e4aca69a0b3dd88c4f46767 = false;
                if (c519e490a072fdd3cea2f590a3d87ed46 != null)
                    c519e490a072fdd3cea2f590a3d87ed46.Nodes.Clear();
                if (cb630cacbbd2fbcf990c718e119904c79 != null)
                    cb630cacbbd2fbcf990c718e119904c79.Nodes.Clear();

                c60d4a3b0f6f16e5743e5bb5c1e2b48c1.Visible = true;
                c223f7ea831cef273a087803addcdc95c.Visible = true;
                c4b5948893f5122ed695a3046c76b0e5b.RunWorkerAsync();
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            if (c52f23e2e8ca1b9877389495a39e0ae04 != null)
            {
                if (c52f23e2e8ca1b9877389495a39e0ae04.IsAlive)
                    c52f23e2e8ca1b9877389495a39e0ae04.Suspend();
                string busymsg = ("Conversion is in progress. Please wait until it is finished.");
                MessageBoxButtons busybutton = MessageBoxButtons.OK;
                DialogResult busyresult = MessageBox.Show(busymsg, c56e84c0c95cd4fcd838f731b1a7e2679, busybutton, MessageBoxIcon.Warning);
                if (c52f23e2e8ca1b9877389495a39e0ae04.IsAlive)
                    c52f23e2e8ca1b9877389495a39e0ae04.Resume();
            }
            else
            {
                string strmsg = ("Cancel Conversion?");
                MessageBoxButtons ecancelbutton = MessageBoxButtons.YesNo;
                DialogResult ecancelresult = MessageBox.Show(strmsg, c56e84c0c95cd4fcd838f731b1a7e2679, ecancelbutton, MessageBoxIcon.Question);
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

            c519e490a072fdd3cea2f590a3d87ed46 = new TreeNode(Environment.MachineName, 0, 0);
            TreeNode SubDir = new TreeNode(c6b560c0c581b7293f10ad33d7f9cf316.Text, 2, 2)
            {
                Tag = c6b560c0c581b7293f10ad33d7f9cf316.Text
            };
            SubDir.Text = c6b560c0c581b7293f10ad33d7f9cf316.Text;
            TreeNode Dymmy = SubDir.Nodes.Add(ConstLog_Vcard.Dymmy);
            int index = c519e490a072fdd3cea2f590a3d87ed46.Nodes.Add(SubDir);
            object objSource = this.Invoke(new MethodInvoker(ViewRootDirectory));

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
                c51482d04b82d1db6cbb3bb8c2de1f4ee = c51482d04b82d1db6cbb3bb8c2de1f4ee + ConstLog_Vcard.ConverterFolderName + ".olk14";
            }
            catch
            { }

            init_check();
            init_flow();
            ca02485d4696a2a9fff94bc32c914eb31 = Guid.NewGuid().ToString().Substring(0, 5);
            c88786e611801a2a90412012b2e13eebb = "ID" + Guid.NewGuid().ToString().Substring(0, 3);
        }

        #endregion Methods
    }
}

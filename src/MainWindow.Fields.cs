using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Aspose.Email.Mapi;

namespace MBOXConverterWizard
{
    public partial class MainWindow : Form
    {
        // The wizard's step, 1 to 4; the save option; the run mode (11 runs the CSV export).
        private int cd84b7c0e4bfb88ab82e7ca2000bf70c2 = 1;
        private int c2175534a5e6664fe6303f4c6ddba09e7 = ConstLog_Vcard.SaveInSingleVCard;
        private int c11daace203195a2a05f249d7b0afde7a;
        private string c5109089fe0d3109982165845bc78c674;
        // The hashes of the contacts kept in a duplicate run, and the count of duplicates found.
        private List<string> c25598d532835d7ea395bce5a92902e24 = new List<string>();
        private int ce6c87877e6108acc9134c2352842345d;
        private string c51482d04b82d1db6cbb3bb8c2de1f4ee;
        private string ca02485d4696a2a9fff94bc32c914eb31;
        private string c88786e611801a2a90412012b2e13eebb;

        private Thread worker;
        private TreeNode rootNode;
        private TreeNode lastNode;
        private string messageCaption = "vCard Duplicate Remover";
        private string messagePrefix;
        private int contactsfound;
        // The demo limit of 5 contacts a run: it stays in force.
        private readonly bool close_if_complete = true;
        private bool pauseTask;
        private bool confirmScan;
        private int fileCounter;
        private string saveinvalidvcardpath = Application.StartupPath;
        private List<string> srcMboxFiles = new List<string>();
        private List<string> ListSelectedPath = new List<string>();
        private string strSourceDirectory;
        private bool sourceChanged;
        private string selectedFilePath;
        private int FilenameFormat;
        private string lastOutputName;
        private int selectedFormatIndex;
        private int typefound;
        private int progressCounter;
        private int HeaderValue;
        private int mailCount;
        private bool isRunning;
        private string FinalreportName;

        // The run's scratch files lie in the program's temporary folder; closing the window deletes it.
        private static readonly string tempDirectory = Path.Combine(Path.GetTempPath(), ConstLog_Vcard.ConverterFolderName) + Path.DirectorySeparatorChar;
        private string inputFile = tempDirectory;
        private string outputpath = "ExportedEmails";
        private string PSTFilePath = tempDirectory + "ExportedEmails";
        private string processArguments = string.Empty;

        public MainWindow()
        {
            InitializeComponent();
            folderTree.PathSeparator = Path.DirectorySeparatorChar.ToString();
        }

        private void updateState(int step)
        {
            c8ef4ef3af3c7f26eaaf0b72efe551c43.SelectedIndex = step - 1;
            backButton.Enabled = step > 1;
        }

        private void loadSourceDir()
        {
            startProcess();
            ResetInterface();
        }

        private void OnExportWork(object sender, DoWorkEventArgs e)
        {
            formComplete();
            ResetInterface();
        }

        private void SaveCSV(MapiContact contact, string path)
        {
            File.AppendAllText(path, FormatContactRecord(contact, selectedFormatIndex) + "\r\n");
        }

        private void MakeTopMost()
        {
            Invoke(new ActionHandler(BringToFront));
        }

        /// <summary>Forgets the contacts of the run, so that the next run starts afresh.</summary>
        private void arraylista_useless_garbage_collect_indiatimes_freemail()
        {
            c25598d532835d7ea395bce5a92902e24.Clear();
            GC.Collect();
        }
    }
}

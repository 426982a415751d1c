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
        private int currentStep = 1;
        private int saveOption = ConstLog_Vcard.SaveInSingleVCard;
        private int runMode;
        private string runSourceDirectory;
        // The hashes of the contacts kept in a duplicate run, and the count of duplicates found.
        private List<string> contactHashes = new List<string>();
        private int duplicatesFound;
        private string sessionTempPath;
        private string randomName;
        private string randomId;

        private Thread worker;
        private TreeNode rootNode;
        private TreeNode lastNode;
        private string messageCaption = "vCard Duplicate Remover";
        private string messagePrefix;
        private int contactsfound;
        // The demo limit of 5 contacts a run: it stays in force.
        private readonly bool close_if_complete = true;
        private bool cancelRequested;
        private bool stopScan;
        private int fileCounter;
        private string applicationFolder = Application.StartupPath;
        private List<string> sourceFiles = new List<string>();
        private List<string> ListSelectedPath = new List<string>();
        private string strSourceDirectory;
        private bool sourceIsFiles;
        private string selectedFilePath;
        private int FilenameFormat;
        private string lastOutputName;
        private int selectedFormatIndex;
        private int invalidCardsSaved;
        private int progressCounter;
        private int HeaderValue;
        private int mailCount;
        private bool isRunning;
        private string FinalreportName;

        // The run's scratch files lie in the program's temporary folder; closing the window deletes it.
        private static readonly string tempDirectory = Path.Combine(Path.GetTempPath(), ConstLog_Vcard.ConverterFolderName) + Path.DirectorySeparatorChar;
        private string scratchFolderName = "ExportedEmails";
        private string scratchFolder = tempDirectory + "ExportedEmails";
        private string processArguments = string.Empty;

        public MainWindow()
        {
            InitializeComponent();
            folderTree.PathSeparator = Path.DirectorySeparatorChar.ToString();
        }

        private void updateState(int step)
        {
            wizardTabs.SelectedIndex = step - 1;
            backButton.Enabled = step > 1;
        }

        private void RunDuplicateRemoval()
        {
            RemoveDuplicates();
            ResetInterface();
        }

        private void OnExportWork(object sender, DoWorkEventArgs e)
        {
            ExportContacts();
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
        private void ClearMemory()
        {
            contactHashes.Clear();
            GC.Collect();
        }
    }
}

namespace MBOXConverterWizard
{
    partial class MainWindow
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.wizardTabs = new System.Windows.Forms.TabControl();
            this.optionsPage = new System.Windows.Forms.TabPage();
            this.matchFieldsBox = new System.Windows.Forms.CheckBox();
            this.firstNameBox = new System.Windows.Forms.CheckBox();
            this.lastNameBox = new System.Windows.Forms.CheckBox();
            this.mobileBox = new System.Windows.Forms.CheckBox();
            this.emailBox = new System.Windows.Forms.CheckBox();
            this.matchWholeContactBox = new System.Windows.Forms.CheckBox();
            this.formatLabel = new System.Windows.Forms.Label();
            this.saveAsComboBox = new System.Windows.Forms.ComboBox();
            this.formatComboBox = new System.Windows.Forms.ComboBox();
            this.sourceComboBox = new System.Windows.Forms.ComboBox();
            this.sourcePage = new System.Windows.Forms.TabPage();
            this.sourceLabel = new System.Windows.Forms.Label();
            this.sourcePathBox = new System.Windows.Forms.TextBox();
            this.browseFolderButton = new System.Windows.Forms.Button();
            this.browseFilesButton = new System.Windows.Forms.Button();
            this.filesPage = new System.Windows.Forms.TabPage();
            this.folderTree = new System.Windows.Forms.TreeView();
            this.scanGroup = new System.Windows.Forms.GroupBox();
            this.scanStatusLabel = new System.Windows.Forms.Label();
            this.stopScanButton = new System.Windows.Forms.Button();
            this.destinationPage = new System.Windows.Forms.TabPage();
            this.destinationLabel = new System.Windows.Forms.Label();
            this.outputPathBox = new System.Windows.Forms.TextBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.singleVCardBox = new System.Windows.Forms.CheckBox();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.statusLabel = new System.Windows.Forms.Label();
            this.backButton = new System.Windows.Forms.Button();
            this.startButton = new System.Windows.Forms.Button();
            this.helperButton = new System.Windows.Forms.Button();
            this.websiteLink = new System.Windows.Forms.LinkLabel();
            this.supportLink = new System.Windows.Forms.LinkLabel();
            this.donateLink = new System.Windows.Forms.LinkLabel();
            this.helpLabel = new System.Windows.Forms.Label();
            this.logoLabel = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.scanWorker = new System.ComponentModel.BackgroundWorker();
            this.exportWorker = new System.ComponentModel.BackgroundWorker();
            this.mainPanel.SuspendLayout();
            this.wizardTabs.SuspendLayout();
            this.optionsPage.SuspendLayout();
            this.sourcePage.SuspendLayout();
            this.filesPage.SuspendLayout();
            this.scanGroup.SuspendLayout();
            this.destinationPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mainPanel.Controls.Add(this.wizardTabs);
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(584, 370);
            // 
            // wizardTabs
            // 
            this.wizardTabs.Controls.Add(this.optionsPage);
            this.wizardTabs.Controls.Add(this.sourcePage);
            this.wizardTabs.Controls.Add(this.filesPage);
            this.wizardTabs.Controls.Add(this.destinationPage);
            this.wizardTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardTabs.Name = "wizardTabs";
            this.wizardTabs.SelectedIndex = 0;
            // 
            // optionsPage
            // 
            this.optionsPage.Controls.Add(this.matchFieldsBox);
            this.optionsPage.Controls.Add(this.firstNameBox);
            this.optionsPage.Controls.Add(this.lastNameBox);
            this.optionsPage.Controls.Add(this.mobileBox);
            this.optionsPage.Controls.Add(this.emailBox);
            this.optionsPage.Controls.Add(this.matchWholeContactBox);
            this.optionsPage.Controls.Add(this.formatLabel);
            this.optionsPage.Controls.Add(this.saveAsComboBox);
            this.optionsPage.Controls.Add(this.formatComboBox);
            this.optionsPage.Controls.Add(this.sourceComboBox);
            this.optionsPage.Name = "optionsPage";
            this.optionsPage.Text = "Options";
            // 
            // matchFieldsBox
            // 
            this.matchFieldsBox.Checked = true;
            this.matchFieldsBox.Location = new System.Drawing.Point(16, 16);
            this.matchFieldsBox.Name = "matchFieldsBox";
            this.matchFieldsBox.Size = new System.Drawing.Size(400, 24);
            this.matchFieldsBox.Text = "Match the fields ticked below";
            this.matchFieldsBox.CheckedChanged += new System.EventHandler(this.OnMatchFieldsChanged);
            // 
            // firstNameBox
            // 
            this.firstNameBox.Checked = true;
            this.firstNameBox.Location = new System.Drawing.Point(40, 44);
            this.firstNameBox.Name = "firstNameBox";
            this.firstNameBox.Size = new System.Drawing.Size(200, 24);
            this.firstNameBox.Text = "First name";
            // 
            // lastNameBox
            // 
            this.lastNameBox.Checked = true;
            this.lastNameBox.Location = new System.Drawing.Point(40, 70);
            this.lastNameBox.Name = "lastNameBox";
            this.lastNameBox.Size = new System.Drawing.Size(200, 24);
            this.lastNameBox.Text = "Last name";
            // 
            // mobileBox
            // 
            this.mobileBox.Checked = true;
            this.mobileBox.Location = new System.Drawing.Point(40, 96);
            this.mobileBox.Name = "mobileBox";
            this.mobileBox.Size = new System.Drawing.Size(200, 24);
            this.mobileBox.Text = "Mobile";
            // 
            // emailBox
            // 
            this.emailBox.Checked = true;
            this.emailBox.Location = new System.Drawing.Point(40, 122);
            this.emailBox.Name = "emailBox";
            this.emailBox.Size = new System.Drawing.Size(200, 24);
            this.emailBox.Text = "E-mail";
            // 
            // matchWholeContactBox
            // 
            this.matchWholeContactBox.Location = new System.Drawing.Point(16, 156);
            this.matchWholeContactBox.Name = "matchWholeContactBox";
            this.matchWholeContactBox.Size = new System.Drawing.Size(400, 24);
            this.matchWholeContactBox.Text = "Match the whole contact";
            this.matchWholeContactBox.CheckedChanged += new System.EventHandler(this.OnMatchWholeContactChanged);
            // 
            // formatLabel
            // 
            this.formatLabel.Location = new System.Drawing.Point(16, 200);
            this.formatLabel.Name = "formatLabel";
            this.formatLabel.Size = new System.Drawing.Size(80, 24);
            this.formatLabel.Text = "Save as:";
            // 
            // saveAsComboBox
            // 
            this.saveAsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.saveAsComboBox.Items.AddRange(new object[] {
            "vCard, duplicates removed",
            "CSV layout 1",
            "CSV layout 2",
            "CSV layout 3",
            "CSV layout 4"});
            this.saveAsComboBox.Location = new System.Drawing.Point(100, 197);
            this.saveAsComboBox.Name = "saveAsComboBox";
            this.saveAsComboBox.SelectedIndex = 0;
            this.saveAsComboBox.Size = new System.Drawing.Size(220, 24);
            this.saveAsComboBox.SelectedIndexChanged += new System.EventHandler(this.OnFormatChanged);
            // 
            // formatComboBox
            // 
            this.formatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.formatComboBox.Items.AddRange(new object[] {
            "Default"});
            this.formatComboBox.Location = new System.Drawing.Point(100, 230);
            this.formatComboBox.Name = "formatComboBox";
            this.formatComboBox.Size = new System.Drawing.Size(220, 24);
            // 
            // sourceComboBox
            // 
            this.sourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sourceComboBox.Items.AddRange(new object[] {
            "Default"});
            this.sourceComboBox.Location = new System.Drawing.Point(100, 263);
            this.sourceComboBox.Name = "sourceComboBox";
            this.sourceComboBox.Size = new System.Drawing.Size(220, 24);
            this.sourceComboBox.SelectedIndexChanged += new System.EventHandler(this.HandleSourceIndexChanged);
            // 
            // sourcePage
            // 
            this.sourcePage.Controls.Add(this.sourceLabel);
            this.sourcePage.Controls.Add(this.sourcePathBox);
            this.sourcePage.Controls.Add(this.browseFolderButton);
            this.sourcePage.Controls.Add(this.browseFilesButton);
            this.sourcePage.Name = "sourcePage";
            this.sourcePage.Text = "Add Source File";
            // 
            // sourceLabel
            // 
            this.sourceLabel.Location = new System.Drawing.Point(16, 20);
            this.sourceLabel.Name = "sourceLabel";
            this.sourceLabel.Size = new System.Drawing.Size(400, 20);
            this.sourceLabel.Text = "Source folder or vCard files:";
            // 
            // sourcePathBox
            // 
            this.sourcePathBox.Location = new System.Drawing.Point(16, 44);
            this.sourcePathBox.Name = "sourcePathBox";
            this.sourcePathBox.ReadOnly = true;
            this.sourcePathBox.Size = new System.Drawing.Size(540, 24);
            // 
            // browseFolderButton
            // 
            this.browseFolderButton.Location = new System.Drawing.Point(16, 80);
            this.browseFolderButton.Name = "browseFolderButton";
            this.browseFolderButton.Size = new System.Drawing.Size(140, 28);
            this.browseFolderButton.Text = "Browse folder...";
            this.browseFolderButton.Click += new System.EventHandler(this.BrowseSourceClick);
            // 
            // browseFilesButton
            // 
            this.browseFilesButton.Location = new System.Drawing.Point(170, 80);
            this.browseFilesButton.Name = "browseFilesButton";
            this.browseFilesButton.Size = new System.Drawing.Size(140, 28);
            this.browseFilesButton.Text = "Browse files...";
            this.browseFilesButton.Click += new System.EventHandler(this.OnBrowseClick);
            // 
            // filesPage
            // 
            this.filesPage.Controls.Add(this.scanGroup);
            this.filesPage.Controls.Add(this.folderTree);
            this.filesPage.Name = "filesPage";
            this.filesPage.Text = "Select Files";
            // 
            // folderTree
            // 
            this.folderTree.CheckBoxes = true;
            this.folderTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.folderTree.Name = "folderTree";
            this.folderTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.HandleNodeCheckChanged);
            // 
            // scanGroup
            // 
            this.scanGroup.Controls.Add(this.scanStatusLabel);
            this.scanGroup.Controls.Add(this.stopScanButton);
            this.scanGroup.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.scanGroup.Name = "scanGroup";
            this.scanGroup.Size = new System.Drawing.Size(576, 60);
            this.scanGroup.Text = "Scanning";
            this.scanGroup.Visible = false;
            // 
            // scanStatusLabel
            // 
            this.scanStatusLabel.Location = new System.Drawing.Point(10, 24);
            this.scanStatusLabel.Name = "scanStatusLabel";
            this.scanStatusLabel.Size = new System.Drawing.Size(440, 24);
            // 
            // stopScanButton
            // 
            this.stopScanButton.Location = new System.Drawing.Point(470, 20);
            this.stopScanButton.Name = "stopScanButton";
            this.stopScanButton.Size = new System.Drawing.Size(90, 28);
            this.stopScanButton.Text = "Stop";
            this.stopScanButton.Click += new System.EventHandler(this.OnStopScanClick);
            // 
            // destinationPage
            // 
            this.destinationPage.Controls.Add(this.destinationLabel);
            this.destinationPage.Controls.Add(this.outputPathBox);
            this.destinationPage.Controls.Add(this.browseButton);
            this.destinationPage.Controls.Add(this.singleVCardBox);
            this.destinationPage.Controls.Add(this.progressBar);
            this.destinationPage.Controls.Add(this.statusLabel);
            this.destinationPage.Name = "destinationPage";
            this.destinationPage.Text = "Destination";
            // 
            // destinationLabel
            // 
            this.destinationLabel.Location = new System.Drawing.Point(16, 20);
            this.destinationLabel.Name = "destinationLabel";
            this.destinationLabel.Size = new System.Drawing.Size(400, 20);
            this.destinationLabel.Text = "Destination folder:";
            // 
            // outputPathBox
            // 
            this.outputPathBox.Location = new System.Drawing.Point(16, 44);
            this.outputPathBox.Name = "outputPathBox";
            this.outputPathBox.Size = new System.Drawing.Size(440, 24);
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(466, 42);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(90, 28);
            this.browseButton.Text = "Browse...";
            this.browseButton.Click += new System.EventHandler(this.ChooseOutputFolder);
            // 
            // singleVCardBox
            // 
            this.singleVCardBox.Checked = true;
            this.singleVCardBox.Location = new System.Drawing.Point(16, 80);
            this.singleVCardBox.Name = "singleVCardBox";
            this.singleVCardBox.Size = new System.Drawing.Size(440, 24);
            this.singleVCardBox.Text = "Save all contacts of a file in one vCard";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(16, 130);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(540, 24);
            this.progressBar.Visible = false;
            // 
            // statusLabel
            // 
            this.statusLabel.Location = new System.Drawing.Point(16, 164);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(540, 60);
            this.statusLabel.Visible = false;
            // 
            // backButton
            // 
            this.backButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.backButton.Enabled = false;
            this.backButton.Location = new System.Drawing.Point(388, 380);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(90, 28);
            this.backButton.Text = "Back";
            this.backButton.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // startButton
            // 
            this.startButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.startButton.Location = new System.Drawing.Point(484, 380);
            this.startButton.Name = "startButton";
            this.startButton.Size = new System.Drawing.Size(90, 28);
            this.startButton.Text = "Next";
            this.startButton.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // helperButton
            // 
            this.helperButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.helperButton.Location = new System.Drawing.Point(10, 380);
            this.helperButton.Name = "helperButton";
            this.helperButton.Size = new System.Drawing.Size(80, 28);
            this.helperButton.Text = "Helper";
            this.helperButton.Click += new System.EventHandler(this.LaunchHelperAndRefresh);
            // 
            // websiteLink
            // 
            this.websiteLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.websiteLink.Location = new System.Drawing.Point(100, 386);
            this.websiteLink.Name = "websiteLink";
            this.websiteLink.Size = new System.Drawing.Size(56, 20);
            this.websiteLink.Text = "Website";
            this.websiteLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OpenWebsiteLink);
            // 
            // supportLink
            // 
            this.supportLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.supportLink.Location = new System.Drawing.Point(160, 386);
            this.supportLink.Name = "supportLink";
            this.supportLink.Size = new System.Drawing.Size(56, 20);
            this.supportLink.Text = "Support";
            this.supportLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OpenSupportLink);
            // 
            // donateLink
            // 
            this.donateLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.donateLink.Location = new System.Drawing.Point(220, 386);
            this.donateLink.Name = "donateLink";
            this.donateLink.Size = new System.Drawing.Size(56, 20);
            this.donateLink.Text = "Donate";
            this.donateLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OpenDonateLink);
            // 
            // helpLabel
            // 
            this.helpLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.helpLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.helpLabel.Location = new System.Drawing.Point(280, 386);
            this.helpLabel.Name = "helpLabel";
            this.helpLabel.Size = new System.Drawing.Size(40, 20);
            this.helpLabel.Text = "Help";
            this.helpLabel.Click += new System.EventHandler(this.OpenHelpLink);
            // 
            // logoLabel
            // 
            this.logoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.logoLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.logoLabel.Location = new System.Drawing.Point(322, 386);
            this.logoLabel.Name = "logoLabel";
            this.logoLabel.Size = new System.Drawing.Size(60, 20);
            this.logoLabel.Text = "Home";
            this.logoLabel.Click += new System.EventHandler(this.loadLogoLabel_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "vCard files (*.vcf)|*.vcf|All files (*.*)|*.*";
            this.openFileDialog.Multiselect = true;
            // 
            // scanWorker
            // 
            this.scanWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnFillTreeWork);
            // 
            // exportWorker
            // 
            this.exportWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnExportWork);
            // 
            // MainWindow
            // 
            this.ClientSize = new System.Drawing.Size(584, 416);
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.startButton);
            this.Controls.Add(this.helperButton);
            this.Controls.Add(this.websiteLink);
            this.Controls.Add(this.supportLink);
            this.Controls.Add(this.donateLink);
            this.Controls.Add(this.helpLabel);
            this.Controls.Add(this.logoLabel);
            this.Name = "MainWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "vCard Duplicate Remover";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindowClosing);
            this.Load += new System.EventHandler(this.MainWindowLoad);
            this.mainPanel.ResumeLayout(false);
            this.wizardTabs.ResumeLayout(false);
            this.optionsPage.ResumeLayout(false);
            this.sourcePage.ResumeLayout(false);
            this.sourcePage.PerformLayout();
            this.filesPage.ResumeLayout(false);
            this.scanGroup.ResumeLayout(false);
            this.destinationPage.ResumeLayout(false);
            this.destinationPage.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.TabControl wizardTabs;
        private System.Windows.Forms.TabPage optionsPage;
        private System.Windows.Forms.CheckBox matchFieldsBox;
        private System.Windows.Forms.CheckBox firstNameBox;
        private System.Windows.Forms.CheckBox lastNameBox;
        private System.Windows.Forms.CheckBox mobileBox;
        private System.Windows.Forms.CheckBox emailBox;
        private System.Windows.Forms.CheckBox matchWholeContactBox;
        private System.Windows.Forms.Label formatLabel;
        private System.Windows.Forms.ComboBox saveAsComboBox;
        private System.Windows.Forms.ComboBox formatComboBox;
        private System.Windows.Forms.ComboBox sourceComboBox;
        private System.Windows.Forms.TabPage sourcePage;
        private System.Windows.Forms.Label sourceLabel;
        private System.Windows.Forms.TextBox sourcePathBox;
        private System.Windows.Forms.Button browseFolderButton;
        private System.Windows.Forms.Button browseFilesButton;
        private System.Windows.Forms.TabPage filesPage;
        private System.Windows.Forms.TreeView folderTree;
        private System.Windows.Forms.GroupBox scanGroup;
        private System.Windows.Forms.Label scanStatusLabel;
        private System.Windows.Forms.Button stopScanButton;
        private System.Windows.Forms.TabPage destinationPage;
        private System.Windows.Forms.Label destinationLabel;
        private System.Windows.Forms.TextBox outputPathBox;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.CheckBox singleVCardBox;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.Button startButton;
        private System.Windows.Forms.Button helperButton;
        private System.Windows.Forms.LinkLabel websiteLink;
        private System.Windows.Forms.LinkLabel supportLink;
        private System.Windows.Forms.LinkLabel donateLink;
        private System.Windows.Forms.Label helpLabel;
        private System.Windows.Forms.Label logoLabel;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.FolderBrowserDialog folderBrowser;
        private System.ComponentModel.BackgroundWorker scanWorker;
        private System.ComponentModel.BackgroundWorker exportWorker;
    }
}

namespace MBOXConverterWizard
{
    partial class MainWindow
    {
        private void InitializeComponent()
        {
            this.c2616bd597a4ec48504c77d847fb3b20c = new System.ComponentModel.Container();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.c8ef4ef3af3c7f26eaaf0b72efe551c43 = new System.Windows.Forms.TabControl();
            this.optionsPage = new System.Windows.Forms.TabPage();
            this.selectPresetBox = new System.Windows.Forms.CheckBox();
            this.optionBoxOne = new System.Windows.Forms.CheckBox();
            this.optionBoxTwo = new System.Windows.Forms.CheckBox();
            this.optionBoxThree = new System.Windows.Forms.CheckBox();
            this.optionBoxFour = new System.Windows.Forms.CheckBox();
            this.selectAllBox = new System.Windows.Forms.CheckBox();
            this.formatLabel = new System.Windows.Forms.Label();
            this.formatComboBox2 = new System.Windows.Forms.ComboBox();
            this.formatComboBox = new System.Windows.Forms.ComboBox();
            this.sourceComboBox = new System.Windows.Forms.ComboBox();
            this.sourcePage = new System.Windows.Forms.TabPage();
            this.sourceLabel = new System.Windows.Forms.Label();
            this.sourcePathBox = new System.Windows.Forms.TextBox();
            this.browseFolderButton = new System.Windows.Forms.Button();
            this.browseFilesButton = new System.Windows.Forms.Button();
            this.filesPage = new System.Windows.Forms.TabPage();
            this.folderTree = new System.Windows.Forms.TreeView();
            this.optionsGroup = new System.Windows.Forms.GroupBox();
            this.statusLabel2 = new System.Windows.Forms.Label();
            this.actionButton = new System.Windows.Forms.Button();
            this.destinationPage = new System.Windows.Forms.TabPage();
            this.destinationLabel = new System.Windows.Forms.Label();
            this.outputPathBox = new System.Windows.Forms.TextBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.close_when_complete = new System.Windows.Forms.CheckBox();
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
            this.c4b5948893f5122ed695a3046c76b0e5b = new System.ComponentModel.BackgroundWorker();
            this.ce1dda9f80e785a6276058f2af65e78e7 = new System.ComponentModel.BackgroundWorker();
            this.mainPanel.SuspendLayout();
            this.c8ef4ef3af3c7f26eaaf0b72efe551c43.SuspendLayout();
            this.optionsPage.SuspendLayout();
            this.sourcePage.SuspendLayout();
            this.filesPage.SuspendLayout();
            this.optionsGroup.SuspendLayout();
            this.destinationPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mainPanel.Controls.Add(this.c8ef4ef3af3c7f26eaaf0b72efe551c43);
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(584, 370);
            // 
            // c8ef4ef3af3c7f26eaaf0b72efe551c43
            // 
            this.c8ef4ef3af3c7f26eaaf0b72efe551c43.Controls.Add(this.optionsPage);
            this.c8ef4ef3af3c7f26eaaf0b72efe551c43.Controls.Add(this.sourcePage);
            this.c8ef4ef3af3c7f26eaaf0b72efe551c43.Controls.Add(this.filesPage);
            this.c8ef4ef3af3c7f26eaaf0b72efe551c43.Controls.Add(this.destinationPage);
            this.c8ef4ef3af3c7f26eaaf0b72efe551c43.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c8ef4ef3af3c7f26eaaf0b72efe551c43.Name = "c8ef4ef3af3c7f26eaaf0b72efe551c43";
            this.c8ef4ef3af3c7f26eaaf0b72efe551c43.SelectedIndex = 0;
            // 
            // optionsPage
            // 
            this.optionsPage.Controls.Add(this.selectPresetBox);
            this.optionsPage.Controls.Add(this.optionBoxOne);
            this.optionsPage.Controls.Add(this.optionBoxTwo);
            this.optionsPage.Controls.Add(this.optionBoxThree);
            this.optionsPage.Controls.Add(this.optionBoxFour);
            this.optionsPage.Controls.Add(this.selectAllBox);
            this.optionsPage.Controls.Add(this.formatLabel);
            this.optionsPage.Controls.Add(this.formatComboBox2);
            this.optionsPage.Controls.Add(this.formatComboBox);
            this.optionsPage.Controls.Add(this.sourceComboBox);
            this.optionsPage.Name = "optionsPage";
            this.optionsPage.Text = "Options";
            // 
            // selectPresetBox
            // 
            this.selectPresetBox.Checked = true;
            this.selectPresetBox.Location = new System.Drawing.Point(16, 16);
            this.selectPresetBox.Name = "selectPresetBox";
            this.selectPresetBox.Size = new System.Drawing.Size(400, 24);
            this.selectPresetBox.Text = "Match the fields ticked below";
            this.selectPresetBox.CheckedChanged += new System.EventHandler(this.OnSelectPresetChanged);
            // 
            // optionBoxOne
            // 
            this.optionBoxOne.Checked = true;
            this.optionBoxOne.Location = new System.Drawing.Point(40, 44);
            this.optionBoxOne.Name = "optionBoxOne";
            this.optionBoxOne.Size = new System.Drawing.Size(200, 24);
            this.optionBoxOne.Text = "First name";
            // 
            // optionBoxTwo
            // 
            this.optionBoxTwo.Checked = true;
            this.optionBoxTwo.Location = new System.Drawing.Point(40, 70);
            this.optionBoxTwo.Name = "optionBoxTwo";
            this.optionBoxTwo.Size = new System.Drawing.Size(200, 24);
            this.optionBoxTwo.Text = "Last name";
            // 
            // optionBoxThree
            // 
            this.optionBoxThree.Checked = true;
            this.optionBoxThree.Location = new System.Drawing.Point(40, 96);
            this.optionBoxThree.Name = "optionBoxThree";
            this.optionBoxThree.Size = new System.Drawing.Size(200, 24);
            this.optionBoxThree.Text = "Mobile";
            // 
            // optionBoxFour
            // 
            this.optionBoxFour.Checked = true;
            this.optionBoxFour.Location = new System.Drawing.Point(40, 122);
            this.optionBoxFour.Name = "optionBoxFour";
            this.optionBoxFour.Size = new System.Drawing.Size(200, 24);
            this.optionBoxFour.Text = "E-mail";
            // 
            // selectAllBox
            // 
            this.selectAllBox.Location = new System.Drawing.Point(16, 156);
            this.selectAllBox.Name = "selectAllBox";
            this.selectAllBox.Size = new System.Drawing.Size(400, 24);
            this.selectAllBox.Text = "Match the whole contact";
            this.selectAllBox.CheckedChanged += new System.EventHandler(this.OnSelectAllChanged);
            // 
            // formatLabel
            // 
            this.formatLabel.Location = new System.Drawing.Point(16, 200);
            this.formatLabel.Name = "formatLabel";
            this.formatLabel.Size = new System.Drawing.Size(80, 24);
            this.formatLabel.Text = "Save as:";
            // 
            // formatComboBox2
            // 
            this.formatComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.formatComboBox2.Items.AddRange(new object[] {
            "vCard, duplicates removed",
            "CSV layout 1",
            "CSV layout 2",
            "CSV layout 3",
            "CSV layout 4"});
            this.formatComboBox2.Location = new System.Drawing.Point(100, 197);
            this.formatComboBox2.Name = "formatComboBox2";
            this.formatComboBox2.SelectedIndex = 0;
            this.formatComboBox2.Size = new System.Drawing.Size(220, 24);
            this.formatComboBox2.SelectedIndexChanged += new System.EventHandler(this.OnFormatChanged);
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
            this.filesPage.Controls.Add(this.optionsGroup);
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
            // optionsGroup
            // 
            this.optionsGroup.Controls.Add(this.statusLabel2);
            this.optionsGroup.Controls.Add(this.actionButton);
            this.optionsGroup.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.optionsGroup.Name = "optionsGroup";
            this.optionsGroup.Size = new System.Drawing.Size(576, 60);
            this.optionsGroup.Text = "Scanning";
            this.optionsGroup.Visible = false;
            // 
            // statusLabel2
            // 
            this.statusLabel2.Location = new System.Drawing.Point(10, 24);
            this.statusLabel2.Name = "statusLabel2";
            this.statusLabel2.Size = new System.Drawing.Size(440, 24);
            // 
            // actionButton
            // 
            this.actionButton.Location = new System.Drawing.Point(470, 20);
            this.actionButton.Name = "actionButton";
            this.actionButton.Size = new System.Drawing.Size(90, 28);
            this.actionButton.Text = "Stop";
            this.actionButton.Click += new System.EventHandler(this.OnConfirmScanClick);
            // 
            // destinationPage
            // 
            this.destinationPage.Controls.Add(this.destinationLabel);
            this.destinationPage.Controls.Add(this.outputPathBox);
            this.destinationPage.Controls.Add(this.browseButton);
            this.destinationPage.Controls.Add(this.close_when_complete);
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
            // close_when_complete
            // 
            this.close_when_complete.Checked = true;
            this.close_when_complete.Location = new System.Drawing.Point(16, 80);
            this.close_when_complete.Name = "close_when_complete";
            this.close_when_complete.Size = new System.Drawing.Size(440, 24);
            this.close_when_complete.Text = "Save all contacts of a file in one vCard";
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
            // c4b5948893f5122ed695a3046c76b0e5b
            // 
            this.c4b5948893f5122ed695a3046c76b0e5b.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnFillTreeWork);
            // 
            // ce1dda9f80e785a6276058f2af65e78e7
            // 
            this.ce1dda9f80e785a6276058f2af65e78e7.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnExportWork);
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
            this.Load += new System.EventHandler(this.init_message);
            this.mainPanel.ResumeLayout(false);
            this.c8ef4ef3af3c7f26eaaf0b72efe551c43.ResumeLayout(false);
            this.optionsPage.ResumeLayout(false);
            this.sourcePage.ResumeLayout(false);
            this.sourcePage.PerformLayout();
            this.filesPage.ResumeLayout(false);
            this.optionsGroup.ResumeLayout(false);
            this.destinationPage.ResumeLayout(false);
            this.destinationPage.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer c2616bd597a4ec48504c77d847fb3b20c = null;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.TabControl c8ef4ef3af3c7f26eaaf0b72efe551c43;
        private System.Windows.Forms.TabPage optionsPage;
        private System.Windows.Forms.CheckBox selectPresetBox;
        private System.Windows.Forms.CheckBox optionBoxOne;
        private System.Windows.Forms.CheckBox optionBoxTwo;
        private System.Windows.Forms.CheckBox optionBoxThree;
        private System.Windows.Forms.CheckBox optionBoxFour;
        private System.Windows.Forms.CheckBox selectAllBox;
        private System.Windows.Forms.Label formatLabel;
        private System.Windows.Forms.ComboBox formatComboBox2;
        private System.Windows.Forms.ComboBox formatComboBox;
        private System.Windows.Forms.ComboBox sourceComboBox;
        private System.Windows.Forms.TabPage sourcePage;
        private System.Windows.Forms.Label sourceLabel;
        private System.Windows.Forms.TextBox sourcePathBox;
        private System.Windows.Forms.Button browseFolderButton;
        private System.Windows.Forms.Button browseFilesButton;
        private System.Windows.Forms.TabPage filesPage;
        private System.Windows.Forms.TreeView folderTree;
        private System.Windows.Forms.GroupBox optionsGroup;
        private System.Windows.Forms.Label statusLabel2;
        private System.Windows.Forms.Button actionButton;
        private System.Windows.Forms.TabPage destinationPage;
        private System.Windows.Forms.Label destinationLabel;
        private System.Windows.Forms.TextBox outputPathBox;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.CheckBox close_when_complete;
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
        private System.ComponentModel.BackgroundWorker c4b5948893f5122ed695a3046c76b0e5b;
        private System.ComponentModel.BackgroundWorker ce1dda9f80e785a6276058f2af65e78e7;
    }
}

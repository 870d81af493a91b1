/*
 * The window's controls, created and laid out by InitializeComponent. The first layout is the
 * welcome step: its three choices, the agreement box and the links, with the settings tab beside
 * it; the panels of steps 2 to 5 share the area below the source strip and ApplyStep shows them.
 */
namespace BribeTia
{
    partial class MainWindow
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainTabs = new System.Windows.Forms.TabControl();
            this.wizardTab = new System.Windows.Forms.TabPage();
            this.settingsTab = new System.Windows.Forms.TabPage();
            this.welcomePanel = new System.Windows.Forms.Panel();
            this.firstChoiceButton = new System.Windows.Forms.Button();
            this.secondChoiceButton = new System.Windows.Forms.Button();
            this.thirdChoiceButton = new System.Windows.Forms.Button();
            this.agreeCheckBox = new System.Windows.Forms.CheckBox();
            this.websiteLink = new System.Windows.Forms.LinkLabel();
            this.sourceLink = new System.Windows.Forms.LinkLabel();
            this.donateLink = new System.Windows.Forms.LinkLabel();
            this.projectLink = new System.Windows.Forms.LinkLabel();
            this.projectDirectLink = new System.Windows.Forms.LinkLabel();
            this.helpLabel = new System.Windows.Forms.Label();
            this.logoLabel = new System.Windows.Forms.Label();
            this.progressPanel = new System.Windows.Forms.Panel();
            this.eraseTargetPanel = new System.Windows.Forms.Panel();
            this.driveLabel = new System.Windows.Forms.Label();
            this.pathTextBox = new System.Windows.Forms.TextBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.statusLabel = new System.Windows.Forms.Label();
            this.eraseModePanel = new System.Windows.Forms.Panel();
            this.driveComboBox = new System.Windows.Forms.ComboBox();
            this.methodComboBox = new System.Windows.Forms.ComboBox();
            this.driveInfoLabel = new System.Windows.Forms.Label();
            this.allDisksCheckBox = new System.Windows.Forms.CheckBox();
            this.SecureWipeCheckBox = new System.Windows.Forms.CheckBox();
            this.DirectoryTree = new System.Windows.Forms.TreeView();
            this.OptionsGroup = new System.Windows.Forms.GroupBox();
            this.modeLabel = new System.Windows.Forms.Label();
            this.ModeCombo = new System.Windows.Forms.ComboBox();
            this.filterLabel = new System.Windows.Forms.Label();
            this.filterTextBox = new System.Windows.Forms.TextBox();
            this.timestampCheckBox = new System.Windows.Forms.CheckBox();
            this.startDatePicker = new System.Windows.Forms.DateTimePicker();
            this.endDatePicker = new System.Windows.Forms.DateTimePicker();
            this.archiveCheckBox = new System.Windows.Forms.CheckBox();
            this.patternCheckBox = new System.Windows.Forms.CheckBox();
            this.patternTextBox = new System.Windows.Forms.TextBox();
            this.requireFilesCheckBox = new System.Windows.Forms.CheckBox();
            this.chooseOutputButton = new System.Windows.Forms.Button();
            this.PathTextBox = new System.Windows.Forms.TextBox();
            this.confirmButton = new System.Windows.Forms.Button();
            this.confirmPanel = new System.Windows.Forms.Panel();
            this.logBox = new System.Windows.Forms.RichTextBox();
            this.verifyCheckBox = new System.Windows.Forms.CheckBox();
            this.saveSettingsCheckBox = new System.Windows.Forms.CheckBox();
            this.linkedOptionCheckBox = new System.Windows.Forms.CheckBox();
            this.generateScriptButton = new System.Windows.Forms.Button();
            this.MainPanel = new System.Windows.Forms.Panel();
            this.TitleLabel = new System.Windows.Forms.Label();
            this.ItemCaptionLabel = new System.Windows.Forms.Label();
            this.FileNameLabel = new System.Windows.Forms.Label();
            this.CurrentItemLabel = new System.Windows.Forms.Label();
            this.SizeCaptionLabel = new System.Windows.Forms.Label();
            this.SizeLabel = new System.Windows.Forms.Label();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.WipeProgress = new System.Windows.Forms.ProgressBar();
            this.BusyLabel = new System.Windows.Forms.Label();
            this.navigationPanel = new System.Windows.Forms.Panel();
            this.backButton = new System.Windows.Forms.Button();
            this.stopButton = new System.Windows.Forms.Button();
            this.nextButton = new System.Windows.Forms.Button();
            this.StartButton = new System.Windows.Forms.Button();
            this.passesLabel = new System.Windows.Forms.Label();
            this.PassRadio1 = new System.Windows.Forms.RadioButton();
            this.PassRadio2 = new System.Windows.Forms.RadioButton();
            this.PassRadio3 = new System.Windows.Forms.RadioButton();
            this.PassRadio4 = new System.Windows.Forms.RadioButton();
            this.PassRadio5 = new System.Windows.Forms.RadioButton();
            this.PassRadio6 = new System.Windows.Forms.RadioButton();
            this.PassRadio7 = new System.Windows.Forms.RadioButton();
            this.PassRadio8 = new System.Windows.Forms.RadioButton();
            this.PassRadio9 = new System.Windows.Forms.RadioButton();
            this.PassRadio10 = new System.Windows.Forms.RadioButton();
            this.PassRadio11 = new System.Windows.Forms.RadioButton();
            this.PassRadio12 = new System.Windows.Forms.RadioButton();
            this.PassRadio13 = new System.Windows.Forms.RadioButton();
            this.PassRadio14 = new System.Windows.Forms.RadioButton();
            this.PassRadio15 = new System.Windows.Forms.RadioButton();
            this.PassRadio16 = new System.Windows.Forms.RadioButton();
            this.PassRadio17 = new System.Windows.Forms.RadioButton();
            this.PassRadio18 = new System.Windows.Forms.RadioButton();
            this.PassRadio19 = new System.Windows.Forms.RadioButton();
            this.savePassesCheckBox = new System.Windows.Forms.CheckBox();
            this.editCustomerCheckBox = new System.Windows.Forms.CheckBox();
            this.orderLabel = new System.Windows.Forms.Label();
            this.orderNumberTextBox = new System.Windows.Forms.TextBox();
            this.emailLabel = new System.Windows.Forms.Label();
            this.emailTextBox = new System.Windows.Forms.TextBox();
            this.companyLabel = new System.Windows.Forms.Label();
            this.companyTextBox = new System.Windows.Forms.TextBox();
            this.saveCustomerButton = new System.Windows.Forms.Button();
            this.WipeMethodCombo = new System.Windows.Forms.ComboBox();
            this.FolderDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.OutputFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.FileDialog = new System.Windows.Forms.OpenFileDialog();
            this.treeLoader = new System.ComponentModel.BackgroundWorker();
            this.mainTabs.SuspendLayout();
            this.wizardTab.SuspendLayout();
            this.settingsTab.SuspendLayout();
            this.welcomePanel.SuspendLayout();
            this.progressPanel.SuspendLayout();
            this.eraseTargetPanel.SuspendLayout();
            this.eraseModePanel.SuspendLayout();
            this.OptionsGroup.SuspendLayout();
            this.confirmPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.navigationPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainTabs
            // 
            this.mainTabs.Controls.Add(this.wizardTab);
            this.mainTabs.Controls.Add(this.settingsTab);
            this.mainTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTabs.Name = "mainTabs";
            // 
            // wizardTab
            // 
            this.wizardTab.Controls.Add(this.welcomePanel);
            this.wizardTab.Controls.Add(this.progressPanel);
            this.wizardTab.Text = DataWiper.StringTable.GetString(0x18F2);
            this.wizardTab.Padding = new System.Windows.Forms.Padding(3);
            this.wizardTab.Name = "wizardTab";
            // 
            // settingsTab
            // 
            this.settingsTab.Controls.Add(this.passesLabel);
            this.settingsTab.Controls.Add(this.PassRadio1);
            this.settingsTab.Controls.Add(this.PassRadio2);
            this.settingsTab.Controls.Add(this.PassRadio3);
            this.settingsTab.Controls.Add(this.PassRadio4);
            this.settingsTab.Controls.Add(this.PassRadio5);
            this.settingsTab.Controls.Add(this.PassRadio6);
            this.settingsTab.Controls.Add(this.PassRadio7);
            this.settingsTab.Controls.Add(this.PassRadio8);
            this.settingsTab.Controls.Add(this.PassRadio9);
            this.settingsTab.Controls.Add(this.PassRadio10);
            this.settingsTab.Controls.Add(this.PassRadio11);
            this.settingsTab.Controls.Add(this.PassRadio12);
            this.settingsTab.Controls.Add(this.PassRadio13);
            this.settingsTab.Controls.Add(this.PassRadio14);
            this.settingsTab.Controls.Add(this.PassRadio15);
            this.settingsTab.Controls.Add(this.PassRadio16);
            this.settingsTab.Controls.Add(this.PassRadio17);
            this.settingsTab.Controls.Add(this.PassRadio18);
            this.settingsTab.Controls.Add(this.PassRadio19);
            this.settingsTab.Controls.Add(this.savePassesCheckBox);
            this.settingsTab.Controls.Add(this.editCustomerCheckBox);
            this.settingsTab.Controls.Add(this.orderLabel);
            this.settingsTab.Controls.Add(this.orderNumberTextBox);
            this.settingsTab.Controls.Add(this.emailLabel);
            this.settingsTab.Controls.Add(this.emailTextBox);
            this.settingsTab.Controls.Add(this.companyLabel);
            this.settingsTab.Controls.Add(this.companyTextBox);
            this.settingsTab.Controls.Add(this.saveCustomerButton);
            this.settingsTab.Controls.Add(this.WipeMethodCombo);
            this.settingsTab.Text = "Settings";
            this.settingsTab.Padding = new System.Windows.Forms.Padding(3);
            this.settingsTab.Name = "settingsTab";
            // 
            // welcomePanel
            // 
            this.welcomePanel.Controls.Add(this.firstChoiceButton);
            this.welcomePanel.Controls.Add(this.secondChoiceButton);
            this.welcomePanel.Controls.Add(this.thirdChoiceButton);
            this.welcomePanel.Controls.Add(this.agreeCheckBox);
            this.welcomePanel.Controls.Add(this.websiteLink);
            this.welcomePanel.Controls.Add(this.sourceLink);
            this.welcomePanel.Controls.Add(this.donateLink);
            this.welcomePanel.Controls.Add(this.projectLink);
            this.welcomePanel.Controls.Add(this.projectDirectLink);
            this.welcomePanel.Controls.Add(this.helpLabel);
            this.welcomePanel.Controls.Add(this.logoLabel);
            this.welcomePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.welcomePanel.Name = "welcomePanel";
            // 
            // firstChoiceButton
            // 
            this.firstChoiceButton.Location = new System.Drawing.Point(30, 30);
            this.firstChoiceButton.Size = new System.Drawing.Size(230, 120);
            this.firstChoiceButton.Text = "Wipe files and folders";
            this.firstChoiceButton.BackColor = System.Drawing.Color.White;
            this.firstChoiceButton.UseVisualStyleBackColor = true;
            this.firstChoiceButton.Name = "firstChoiceButton";
            this.firstChoiceButton.Click += new System.EventHandler(this.ChooseFileWipe);
            this.firstChoiceButton.MouseEnter += new System.EventHandler(this.EnlargeFirstButtonOnEnter);
            this.firstChoiceButton.MouseLeave += new System.EventHandler(this.RestoreFirstButtonOnLeave);
            // 
            // secondChoiceButton
            // 
            this.secondChoiceButton.Location = new System.Drawing.Point(275, 30);
            this.secondChoiceButton.Size = new System.Drawing.Size(230, 120);
            this.secondChoiceButton.Text = "Wipe a drive: its free space or the whole volume";
            this.secondChoiceButton.BackColor = System.Drawing.Color.White;
            this.secondChoiceButton.UseVisualStyleBackColor = true;
            this.secondChoiceButton.Name = "secondChoiceButton";
            this.secondChoiceButton.Click += new System.EventHandler(this.ChooseDriveWipe);
            this.secondChoiceButton.MouseEnter += new System.EventHandler(this.EnlargeSecondButtonOnEnter);
            this.secondChoiceButton.MouseLeave += new System.EventHandler(this.RestoreSecondButtonOnLeave);
            // 
            // thirdChoiceButton
            // 
            this.thirdChoiceButton.Location = new System.Drawing.Point(520, 30);
            this.thirdChoiceButton.Size = new System.Drawing.Size(230, 120);
            this.thirdChoiceButton.Text = "Wipe a physical disk";
            this.thirdChoiceButton.BackColor = System.Drawing.Color.White;
            this.thirdChoiceButton.UseVisualStyleBackColor = true;
            this.thirdChoiceButton.Name = "thirdChoiceButton";
            this.thirdChoiceButton.Click += new System.EventHandler(this.ChooseDiskWipe);
            this.thirdChoiceButton.MouseEnter += new System.EventHandler(this.EnlargeThirdButtonOnEnter);
            this.thirdChoiceButton.MouseLeave += new System.EventHandler(this.RestoreThirdButtonOnLeave);
            // 
            // agreeCheckBox
            // 
            this.agreeCheckBox.Location = new System.Drawing.Point(30, 180);
            this.agreeCheckBox.Size = new System.Drawing.Size(700, 24);
            this.agreeCheckBox.Text = "I understand that wiped data cannot be recovered.";
            this.agreeCheckBox.Name = "agreeCheckBox";
            // 
            // websiteLink
            // 
            this.websiteLink.Location = new System.Drawing.Point(30, 400);
            this.websiteLink.Size = new System.Drawing.Size(250, 20);
            this.websiteLink.Text = "Products";
            this.websiteLink.Name = "websiteLink";
            this.websiteLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnWebsiteLinkClicked);
            // 
            // sourceLink
            // 
            this.sourceLink.Location = new System.Drawing.Point(30, 425);
            this.sourceLink.Size = new System.Drawing.Size(250, 20);
            this.sourceLink.Text = "Wipe app home page";
            this.sourceLink.Name = "sourceLink";
            this.sourceLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnSourceLinkClicked);
            // 
            // donateLink
            // 
            this.donateLink.Location = new System.Drawing.Point(30, 450);
            this.donateLink.Size = new System.Drawing.Size(250, 20);
            this.donateLink.Text = "Licence agreement";
            this.donateLink.Name = "donateLink";
            this.donateLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnDonateLinkClicked);
            // 
            // projectLink
            // 
            this.projectLink.Location = new System.Drawing.Point(300, 400);
            this.projectLink.Size = new System.Drawing.Size(250, 20);
            this.projectLink.Text = "Project page";
            this.projectLink.Name = "projectLink";
            this.projectLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OpenProjectPage);
            // 
            // projectDirectLink
            // 
            this.projectDirectLink.Location = new System.Drawing.Point(300, 425);
            this.projectDirectLink.Size = new System.Drawing.Size(250, 20);
            this.projectDirectLink.Text = "Updates";
            this.projectDirectLink.Name = "projectDirectLink";
            this.projectDirectLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OpenProjectPageDirect);
            // 
            // helpLabel
            // 
            this.helpLabel.Location = new System.Drawing.Point(30, 480);
            this.helpLabel.Size = new System.Drawing.Size(250, 20);
            this.helpLabel.Text = "Help";
            this.helpLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.helpLabel.ForeColor = System.Drawing.Color.Blue;
            this.helpLabel.Name = "helpLabel";
            this.helpLabel.Click += new System.EventHandler(this.OnHelpLinkClicked);
            // 
            // logoLabel
            // 
            this.logoLabel.Location = new System.Drawing.Point(300, 480);
            this.logoLabel.Size = new System.Drawing.Size(250, 20);
            this.logoLabel.Text = "BribeTia";
            this.logoLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.logoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.logoLabel.Name = "logoLabel";
            this.logoLabel.Click += new System.EventHandler(this.OpenUrlOnClick);
            // 
            // progressPanel
            // 
            this.progressPanel.Controls.Add(this.eraseTargetPanel);
            this.progressPanel.Controls.Add(this.eraseModePanel);
            this.progressPanel.Controls.Add(this.allDisksCheckBox);
            this.progressPanel.Controls.Add(this.SecureWipeCheckBox);
            this.progressPanel.Controls.Add(this.DirectoryTree);
            this.progressPanel.Controls.Add(this.OptionsGroup);
            this.progressPanel.Controls.Add(this.confirmButton);
            this.progressPanel.Controls.Add(this.confirmPanel);
            this.progressPanel.Controls.Add(this.MainPanel);
            this.progressPanel.Controls.Add(this.navigationPanel);
            this.progressPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressPanel.Visible = false;
            this.progressPanel.Name = "progressPanel";
            // 
            // eraseTargetPanel
            // 
            this.eraseTargetPanel.Controls.Add(this.driveLabel);
            this.eraseTargetPanel.Controls.Add(this.pathTextBox);
            this.eraseTargetPanel.Controls.Add(this.browseButton);
            this.eraseTargetPanel.Controls.Add(this.cancelButton);
            this.eraseTargetPanel.Controls.Add(this.statusLabel);
            this.eraseTargetPanel.Location = new System.Drawing.Point(10, 10);
            this.eraseTargetPanel.Size = new System.Drawing.Size(745, 95);
            this.eraseTargetPanel.BackColor = System.Drawing.Color.SkyBlue;
            this.eraseTargetPanel.Name = "eraseTargetPanel";
            // 
            // driveLabel
            // 
            this.driveLabel.Location = new System.Drawing.Point(10, 13);
            this.driveLabel.Size = new System.Drawing.Size(105, 20);
            this.driveLabel.Text = "Folder to wipe:";
            this.driveLabel.Name = "driveLabel";
            // 
            // pathTextBox
            // 
            this.pathTextBox.Location = new System.Drawing.Point(120, 10);
            this.pathTextBox.Size = new System.Drawing.Size(450, 23);
            this.pathTextBox.Name = "pathTextBox";
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(580, 8);
            this.browseButton.Size = new System.Drawing.Size(100, 27);
            this.browseButton.Text = "Browse...";
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Name = "browseButton";
            this.browseButton.Click += new System.EventHandler(this.OnBrowseSourceClicked);
            this.browseButton.MouseEnter += new System.EventHandler(this.EnlargeBrowseButtonOnEnter);
            this.browseButton.MouseLeave += new System.EventHandler(this.RestoreBrowseButtonOnLeave);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(690, 8);
            this.cancelButton.Size = new System.Drawing.Size(27, 27);
            this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.MouseEnter += new System.EventHandler(this.EnlargeCancelButtonOnEnter);
            this.cancelButton.MouseLeave += new System.EventHandler(this.RestoreCancelButtonOnLeave);
            // 
            // statusLabel
            // 
            this.statusLabel.Location = new System.Drawing.Point(10, 45);
            this.statusLabel.Size = new System.Drawing.Size(720, 40);
            this.statusLabel.Text = "Type a folder, browse for one, or drop one on this window.";
            this.statusLabel.Name = "statusLabel";
            // 
            // eraseModePanel
            // 
            this.eraseModePanel.Controls.Add(this.driveComboBox);
            this.eraseModePanel.Controls.Add(this.methodComboBox);
            this.eraseModePanel.Controls.Add(this.driveInfoLabel);
            this.eraseModePanel.Location = new System.Drawing.Point(10, 10);
            this.eraseModePanel.Size = new System.Drawing.Size(745, 95);
            this.eraseModePanel.BackColor = System.Drawing.Color.LightCyan;
            this.eraseModePanel.Visible = false;
            this.eraseModePanel.Name = "eraseModePanel";
            // 
            // driveComboBox
            // 
            this.driveComboBox.Location = new System.Drawing.Point(10, 10);
            this.driveComboBox.Size = new System.Drawing.Size(300, 23);
            this.driveComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.driveComboBox.Name = "driveComboBox";
            this.driveComboBox.SelectedIndexChanged += new System.EventHandler(this.UpdateDriveInfo);
            // 
            // methodComboBox
            // 
            this.methodComboBox.Location = new System.Drawing.Point(330, 10);
            this.methodComboBox.Size = new System.Drawing.Size(300, 23);
            this.methodComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.methodComboBox.Items.AddRange(new object[] {
            DataWiper.StringTable.GetString(0x1A2C),
            DataWiper.StringTable.GetString(0x191E)});
            this.methodComboBox.Name = "methodComboBox";
            // 
            // driveInfoLabel
            // 
            this.driveInfoLabel.Location = new System.Drawing.Point(10, 45);
            this.driveInfoLabel.Size = new System.Drawing.Size(720, 40);
            this.driveInfoLabel.Name = "driveInfoLabel";
            // 
            // allDisksCheckBox
            // 
            this.allDisksCheckBox.Location = new System.Drawing.Point(10, 110);
            this.allDisksCheckBox.Size = new System.Drawing.Size(300, 24);
            this.allDisksCheckBox.Visible = false;
            this.allDisksCheckBox.Name = "allDisksCheckBox";
            // 
            // SecureWipeCheckBox
            // 
            this.SecureWipeCheckBox.Location = new System.Drawing.Point(10, 110);
            this.SecureWipeCheckBox.Size = new System.Drawing.Size(300, 24);
            this.SecureWipeCheckBox.Text = "Secure wipe";
            this.SecureWipeCheckBox.Visible = false;
            this.SecureWipeCheckBox.Name = "SecureWipeCheckBox";
            // 
            // DirectoryTree
            // 
            this.DirectoryTree.Location = new System.Drawing.Point(10, 115);
            this.DirectoryTree.Size = new System.Drawing.Size(360, 330);
            this.DirectoryTree.CheckBoxes = true;
            this.DirectoryTree.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.DirectoryTree.Visible = false;
            this.DirectoryTree.Name = "DirectoryTree";
            this.DirectoryTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnTreeNodeSelected);
            this.DirectoryTree.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.OnDrawTreeNode);
            // 
            // OptionsGroup
            // 
            this.OptionsGroup.Controls.Add(this.modeLabel);
            this.OptionsGroup.Controls.Add(this.ModeCombo);
            this.OptionsGroup.Controls.Add(this.filterLabel);
            this.OptionsGroup.Controls.Add(this.filterTextBox);
            this.OptionsGroup.Controls.Add(this.timestampCheckBox);
            this.OptionsGroup.Controls.Add(this.startDatePicker);
            this.OptionsGroup.Controls.Add(this.endDatePicker);
            this.OptionsGroup.Controls.Add(this.archiveCheckBox);
            this.OptionsGroup.Controls.Add(this.patternCheckBox);
            this.OptionsGroup.Controls.Add(this.patternTextBox);
            this.OptionsGroup.Controls.Add(this.requireFilesCheckBox);
            this.OptionsGroup.Controls.Add(this.chooseOutputButton);
            this.OptionsGroup.Controls.Add(this.PathTextBox);
            this.OptionsGroup.Location = new System.Drawing.Point(380, 110);
            this.OptionsGroup.Size = new System.Drawing.Size(375, 300);
            this.OptionsGroup.Text = "Options";
            this.OptionsGroup.Visible = false;
            this.OptionsGroup.Name = "OptionsGroup";
            // 
            // modeLabel
            // 
            this.modeLabel.Location = new System.Drawing.Point(10, 25);
            this.modeLabel.Size = new System.Drawing.Size(95, 20);
            this.modeLabel.Text = "Wipe method:";
            this.modeLabel.Name = "modeLabel";
            // 
            // ModeCombo
            // 
            this.ModeCombo.Location = new System.Drawing.Point(110, 22);
            this.ModeCombo.Size = new System.Drawing.Size(255, 23);
            this.ModeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ModeCombo.Items.AddRange(new object[] {
            DataWiper.StringTable.GetString(9265),
            DataWiper.StringTable.GetString(9274),
            DataWiper.StringTable.GetString(9287),
            DataWiper.StringTable.GetString(9320),
            DataWiper.StringTable.GetString(9347),
            DataWiper.StringTable.GetString(9374),
            DataWiper.StringTable.GetString(9407),
            DataWiper.StringTable.GetString(9452),
            DataWiper.StringTable.GetString(9497),
            DataWiper.StringTable.GetString(9524),
            DataWiper.StringTable.GetString(9551),
            DataWiper.StringTable.GetString(9594),
            DataWiper.StringTable.GetString(9627),
            DataWiper.StringTable.GetString(9658),
            DataWiper.StringTable.GetString(9681),
            DataWiper.StringTable.GetString(9702),
            DataWiper.StringTable.GetString(9735),
            DataWiper.StringTable.GetString(9762),
            DataWiper.StringTable.GetString(9807)});
            this.ModeCombo.Name = "ModeCombo";
            this.ModeCombo.SelectedIndexChanged += new System.EventHandler(this.OnModeComboChanged);
            // 
            // filterLabel
            // 
            this.filterLabel.Location = new System.Drawing.Point(10, 58);
            this.filterLabel.Size = new System.Drawing.Size(95, 20);
            this.filterLabel.Text = "Files:";
            this.filterLabel.Name = "filterLabel";
            // 
            // filterTextBox
            // 
            this.filterTextBox.Location = new System.Drawing.Point(110, 55);
            this.filterTextBox.Size = new System.Drawing.Size(255, 23);
            this.filterTextBox.Text = "All Files";
            this.filterTextBox.Name = "filterTextBox";
            // 
            // timestampCheckBox
            // 
            this.timestampCheckBox.Location = new System.Drawing.Point(10, 85);
            this.timestampCheckBox.Size = new System.Drawing.Size(355, 24);
            this.timestampCheckBox.Text = "Only files last written between";
            this.timestampCheckBox.Name = "timestampCheckBox";
            // 
            // startDatePicker
            // 
            this.startDatePicker.Location = new System.Drawing.Point(10, 112);
            this.startDatePicker.Size = new System.Drawing.Size(170, 23);
            this.startDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.startDatePicker.Name = "startDatePicker";
            // 
            // endDatePicker
            // 
            this.endDatePicker.Location = new System.Drawing.Point(195, 112);
            this.endDatePicker.Size = new System.Drawing.Size(170, 23);
            this.endDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.endDatePicker.Name = "endDatePicker";
            // 
            // archiveCheckBox
            // 
            this.archiveCheckBox.Location = new System.Drawing.Point(10, 142);
            this.archiveCheckBox.Size = new System.Drawing.Size(355, 24);
            this.archiveCheckBox.Text = "Only files with the Archive attribute";
            this.archiveCheckBox.Name = "archiveCheckBox";
            // 
            // patternCheckBox
            // 
            this.patternCheckBox.Location = new System.Drawing.Point(10, 172);
            this.patternCheckBox.Size = new System.Drawing.Size(100, 24);
            this.patternCheckBox.Text = "Fill pattern:";
            this.patternCheckBox.Name = "patternCheckBox";
            // 
            // patternTextBox
            // 
            this.patternTextBox.Location = new System.Drawing.Point(110, 172);
            this.patternTextBox.Size = new System.Drawing.Size(255, 23);
            this.patternTextBox.Name = "patternTextBox";
            // 
            // requireFilesCheckBox
            // 
            this.requireFilesCheckBox.Location = new System.Drawing.Point(10, 202);
            this.requireFilesCheckBox.Size = new System.Drawing.Size(355, 24);
            this.requireFilesCheckBox.Text = "Only folders that hold files";
            this.requireFilesCheckBox.Name = "requireFilesCheckBox";
            // 
            // chooseOutputButton
            // 
            this.chooseOutputButton.Location = new System.Drawing.Point(10, 235);
            this.chooseOutputButton.Size = new System.Drawing.Size(95, 27);
            this.chooseOutputButton.Text = "Output...";
            this.chooseOutputButton.UseVisualStyleBackColor = true;
            this.chooseOutputButton.Name = "chooseOutputButton";
            this.chooseOutputButton.Click += new System.EventHandler(this.OnChooseOutputClicked);
            // 
            // PathTextBox
            // 
            this.PathTextBox.Location = new System.Drawing.Point(110, 237);
            this.PathTextBox.Size = new System.Drawing.Size(255, 23);
            this.PathTextBox.ReadOnly = true;
            this.PathTextBox.Name = "PathTextBox";
            // 
            // confirmButton
            // 
            this.confirmButton.Location = new System.Drawing.Point(380, 418);
            this.confirmButton.Size = new System.Drawing.Size(27, 27);
            this.confirmButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.confirmButton.Visible = false;
            this.confirmButton.Name = "confirmButton";
            // 
            // confirmPanel
            // 
            this.confirmPanel.Controls.Add(this.logBox);
            this.confirmPanel.Controls.Add(this.verifyCheckBox);
            this.confirmPanel.Controls.Add(this.saveSettingsCheckBox);
            this.confirmPanel.Controls.Add(this.linkedOptionCheckBox);
            this.confirmPanel.Controls.Add(this.generateScriptButton);
            this.confirmPanel.Location = new System.Drawing.Point(10, 115);
            this.confirmPanel.Size = new System.Drawing.Size(745, 330);
            this.confirmPanel.Visible = false;
            this.confirmPanel.Name = "confirmPanel";
            // 
            // logBox
            // 
            this.logBox.Location = new System.Drawing.Point(0, 0);
            this.logBox.Size = new System.Drawing.Size(745, 240);
            this.logBox.ReadOnly = true;
            this.logBox.Name = "logBox";
            // 
            // verifyCheckBox
            // 
            this.verifyCheckBox.Location = new System.Drawing.Point(0, 250);
            this.verifyCheckBox.Size = new System.Drawing.Size(400, 24);
            this.verifyCheckBox.Text = "Verify";
            this.verifyCheckBox.Name = "verifyCheckBox";
            // 
            // saveSettingsCheckBox
            // 
            this.saveSettingsCheckBox.Location = new System.Drawing.Point(0, 275);
            this.saveSettingsCheckBox.Size = new System.Drawing.Size(400, 24);
            this.saveSettingsCheckBox.Text = "Remember the pass count";
            this.saveSettingsCheckBox.Name = "saveSettingsCheckBox";
            // 
            // linkedOptionCheckBox
            // 
            this.linkedOptionCheckBox.Location = new System.Drawing.Point(0, 300);
            this.linkedOptionCheckBox.Size = new System.Drawing.Size(400, 24);
            this.linkedOptionCheckBox.Text = "Remember my choices";
            this.linkedOptionCheckBox.Name = "linkedOptionCheckBox";
            // 
            // generateScriptButton
            // 
            this.generateScriptButton.Location = new System.Drawing.Point(560, 250);
            this.generateScriptButton.Size = new System.Drawing.Size(180, 30);
            this.generateScriptButton.Text = "Write wipe script";
            this.generateScriptButton.UseVisualStyleBackColor = true;
            this.generateScriptButton.Name = "generateScriptButton";
            this.generateScriptButton.Click += new System.EventHandler(this.GenerateWipeScript);
            this.generateScriptButton.MouseEnter += new System.EventHandler(this.EnlargeGenerateScriptButtonOnEnter);
            this.generateScriptButton.MouseLeave += new System.EventHandler(this.RestoreGenerateScriptButtonOnLeave);
            // 
            // MainPanel
            // 
            this.MainPanel.Controls.Add(this.TitleLabel);
            this.MainPanel.Controls.Add(this.ItemCaptionLabel);
            this.MainPanel.Controls.Add(this.FileNameLabel);
            this.MainPanel.Controls.Add(this.CurrentItemLabel);
            this.MainPanel.Controls.Add(this.SizeCaptionLabel);
            this.MainPanel.Controls.Add(this.SizeLabel);
            this.MainPanel.Controls.Add(this.StatusLabel);
            this.MainPanel.Controls.Add(this.WipeProgress);
            this.MainPanel.Controls.Add(this.BusyLabel);
            this.MainPanel.Location = new System.Drawing.Point(10, 115);
            this.MainPanel.Size = new System.Drawing.Size(745, 330);
            this.MainPanel.Visible = false;
            this.MainPanel.Name = "MainPanel";
            // 
            // TitleLabel
            // 
            this.TitleLabel.Location = new System.Drawing.Point(0, 0);
            this.TitleLabel.Size = new System.Drawing.Size(745, 25);
            this.TitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.TitleLabel.Name = "TitleLabel";
            // 
            // ItemCaptionLabel
            // 
            this.ItemCaptionLabel.Location = new System.Drawing.Point(0, 35);
            this.ItemCaptionLabel.Size = new System.Drawing.Size(120, 20);
            this.ItemCaptionLabel.Name = "ItemCaptionLabel";
            // 
            // FileNameLabel
            // 
            this.FileNameLabel.Location = new System.Drawing.Point(130, 35);
            this.FileNameLabel.Size = new System.Drawing.Size(615, 20);
            this.FileNameLabel.Name = "FileNameLabel";
            // 
            // CurrentItemLabel
            // 
            this.CurrentItemLabel.Location = new System.Drawing.Point(130, 60);
            this.CurrentItemLabel.Size = new System.Drawing.Size(615, 20);
            this.CurrentItemLabel.Name = "CurrentItemLabel";
            // 
            // SizeCaptionLabel
            // 
            this.SizeCaptionLabel.Location = new System.Drawing.Point(0, 85);
            this.SizeCaptionLabel.Size = new System.Drawing.Size(120, 20);
            this.SizeCaptionLabel.Name = "SizeCaptionLabel";
            // 
            // SizeLabel
            // 
            this.SizeLabel.Location = new System.Drawing.Point(130, 85);
            this.SizeLabel.Size = new System.Drawing.Size(615, 20);
            this.SizeLabel.Name = "SizeLabel";
            // 
            // StatusLabel
            // 
            this.StatusLabel.Location = new System.Drawing.Point(0, 120);
            this.StatusLabel.Size = new System.Drawing.Size(745, 25);
            this.StatusLabel.Name = "StatusLabel";
            // 
            // WipeProgress
            // 
            this.WipeProgress.Location = new System.Drawing.Point(0, 150);
            this.WipeProgress.Size = new System.Drawing.Size(745, 25);
            this.WipeProgress.Name = "WipeProgress";
            // 
            // BusyLabel
            // 
            this.BusyLabel.Location = new System.Drawing.Point(0, 185);
            this.BusyLabel.Size = new System.Drawing.Size(745, 25);
            this.BusyLabel.Text = "Finishing the report...";
            this.BusyLabel.Visible = false;
            this.BusyLabel.Name = "BusyLabel";
            // 
            // navigationPanel
            // 
            this.navigationPanel.Controls.Add(this.backButton);
            this.navigationPanel.Controls.Add(this.stopButton);
            this.navigationPanel.Controls.Add(this.nextButton);
            this.navigationPanel.Controls.Add(this.StartButton);
            this.navigationPanel.Location = new System.Drawing.Point(10, 455);
            this.navigationPanel.Size = new System.Drawing.Size(745, 40);
            this.navigationPanel.Visible = false;
            this.navigationPanel.Name = "navigationPanel";
            // 
            // backButton
            // 
            this.backButton.Location = new System.Drawing.Point(0, 5);
            this.backButton.Size = new System.Drawing.Size(100, 30);
            this.backButton.Text = "< Back";
            this.backButton.UseVisualStyleBackColor = true;
            this.backButton.Name = "backButton";
            this.backButton.Click += new System.EventHandler(this.OnBackClicked);
            // 
            // stopButton
            // 
            this.stopButton.Location = new System.Drawing.Point(540, 8);
            this.stopButton.Size = new System.Drawing.Size(27, 27);
            this.stopButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.stopButton.Name = "stopButton";
            this.stopButton.MouseEnter += new System.EventHandler(this.EnlargeStopButtonOnEnter);
            this.stopButton.MouseLeave += new System.EventHandler(this.RestoreStopButtonOnLeave);
            // 
            // nextButton
            // 
            this.nextButton.Location = new System.Drawing.Point(575, 8);
            this.nextButton.Size = new System.Drawing.Size(27, 27);
            this.nextButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.nextButton.Name = "nextButton";
            this.nextButton.MouseEnter += new System.EventHandler(this.EnlargeNextButtonOnEnter);
            this.nextButton.MouseLeave += new System.EventHandler(this.RestoreNextButtonOnLeave);
            // 
            // StartButton
            // 
            this.StartButton.Location = new System.Drawing.Point(615, 5);
            this.StartButton.Size = new System.Drawing.Size(125, 30);
            this.StartButton.Text = DataWiper.StringTable.GetString(0x1A41);
            this.StartButton.UseVisualStyleBackColor = true;
            this.StartButton.Visible = false;
            this.StartButton.Name = "StartButton";
            this.StartButton.Click += new System.EventHandler(this.OnNextButtonClick);
            this.StartButton.MouseEnter += new System.EventHandler(this.EnlargeStartButtonOnEnter);
            this.StartButton.MouseLeave += new System.EventHandler(this.RestoreStartButtonOnLeave);
            // 
            // passesLabel
            // 
            this.passesLabel.Location = new System.Drawing.Point(20, 15);
            this.passesLabel.Size = new System.Drawing.Size(300, 20);
            this.passesLabel.Text = "Number of passes:";
            this.passesLabel.Name = "passesLabel";
            // 
            // PassRadio1
            // 
            this.PassRadio1.Location = new System.Drawing.Point(20, 40);
            this.PassRadio1.Size = new System.Drawing.Size(100, 24);
            this.PassRadio1.Text = "1";
            this.PassRadio1.Name = "PassRadio1";
            this.PassRadio1.Click += new System.EventHandler(this.SelectPasses1);
            // 
            // PassRadio2
            // 
            this.PassRadio2.Location = new System.Drawing.Point(20, 65);
            this.PassRadio2.Size = new System.Drawing.Size(100, 24);
            this.PassRadio2.Text = "2";
            this.PassRadio2.Name = "PassRadio2";
            this.PassRadio2.Click += new System.EventHandler(this.SelectPasses2);
            // 
            // PassRadio3
            // 
            this.PassRadio3.Location = new System.Drawing.Point(20, 90);
            this.PassRadio3.Size = new System.Drawing.Size(100, 24);
            this.PassRadio3.Text = "3";
            this.PassRadio3.Name = "PassRadio3";
            this.PassRadio3.Click += new System.EventHandler(this.SelectPasses3);
            // 
            // PassRadio4
            // 
            this.PassRadio4.Location = new System.Drawing.Point(20, 115);
            this.PassRadio4.Size = new System.Drawing.Size(100, 24);
            this.PassRadio4.Text = "4";
            this.PassRadio4.Name = "PassRadio4";
            this.PassRadio4.Click += new System.EventHandler(this.SelectPasses4);
            // 
            // PassRadio5
            // 
            this.PassRadio5.Location = new System.Drawing.Point(20, 140);
            this.PassRadio5.Size = new System.Drawing.Size(100, 24);
            this.PassRadio5.Text = "5";
            this.PassRadio5.Name = "PassRadio5";
            this.PassRadio5.Click += new System.EventHandler(this.SelectPasses5);
            // 
            // PassRadio6
            // 
            this.PassRadio6.Location = new System.Drawing.Point(130, 40);
            this.PassRadio6.Size = new System.Drawing.Size(100, 24);
            this.PassRadio6.Text = "6";
            this.PassRadio6.Name = "PassRadio6";
            this.PassRadio6.Click += new System.EventHandler(this.SelectPasses6);
            // 
            // PassRadio7
            // 
            this.PassRadio7.Location = new System.Drawing.Point(130, 65);
            this.PassRadio7.Size = new System.Drawing.Size(100, 24);
            this.PassRadio7.Text = "7";
            this.PassRadio7.Name = "PassRadio7";
            this.PassRadio7.Click += new System.EventHandler(this.SelectPasses7);
            // 
            // PassRadio8
            // 
            this.PassRadio8.Location = new System.Drawing.Point(130, 90);
            this.PassRadio8.Size = new System.Drawing.Size(100, 24);
            this.PassRadio8.Text = "8";
            this.PassRadio8.Name = "PassRadio8";
            this.PassRadio8.Click += new System.EventHandler(this.SelectPasses8);
            // 
            // PassRadio9
            // 
            this.PassRadio9.Location = new System.Drawing.Point(130, 115);
            this.PassRadio9.Size = new System.Drawing.Size(100, 24);
            this.PassRadio9.Text = "9";
            this.PassRadio9.Name = "PassRadio9";
            this.PassRadio9.Click += new System.EventHandler(this.SelectPasses9);
            // 
            // PassRadio10
            // 
            this.PassRadio10.Location = new System.Drawing.Point(130, 140);
            this.PassRadio10.Size = new System.Drawing.Size(100, 24);
            this.PassRadio10.Text = "10";
            this.PassRadio10.Name = "PassRadio10";
            this.PassRadio10.Click += new System.EventHandler(this.SelectPasses10);
            // 
            // PassRadio11
            // 
            this.PassRadio11.Location = new System.Drawing.Point(240, 40);
            this.PassRadio11.Size = new System.Drawing.Size(100, 24);
            this.PassRadio11.Text = "11";
            this.PassRadio11.Name = "PassRadio11";
            this.PassRadio11.Click += new System.EventHandler(this.SelectPasses11);
            // 
            // PassRadio12
            // 
            this.PassRadio12.Location = new System.Drawing.Point(240, 65);
            this.PassRadio12.Size = new System.Drawing.Size(100, 24);
            this.PassRadio12.Text = "12";
            this.PassRadio12.Name = "PassRadio12";
            this.PassRadio12.Click += new System.EventHandler(this.SelectPasses12);
            // 
            // PassRadio13
            // 
            this.PassRadio13.Location = new System.Drawing.Point(240, 90);
            this.PassRadio13.Size = new System.Drawing.Size(100, 24);
            this.PassRadio13.Text = "13";
            this.PassRadio13.Name = "PassRadio13";
            this.PassRadio13.Click += new System.EventHandler(this.SelectPasses13);
            // 
            // PassRadio14
            // 
            this.PassRadio14.Location = new System.Drawing.Point(240, 115);
            this.PassRadio14.Size = new System.Drawing.Size(100, 24);
            this.PassRadio14.Text = "14";
            this.PassRadio14.Name = "PassRadio14";
            this.PassRadio14.Click += new System.EventHandler(this.SelectPasses14);
            // 
            // PassRadio15
            // 
            this.PassRadio15.Location = new System.Drawing.Point(240, 140);
            this.PassRadio15.Size = new System.Drawing.Size(100, 24);
            this.PassRadio15.Text = "15";
            this.PassRadio15.Name = "PassRadio15";
            // 
            // PassRadio16
            // 
            this.PassRadio16.Location = new System.Drawing.Point(350, 40);
            this.PassRadio16.Size = new System.Drawing.Size(100, 24);
            this.PassRadio16.Text = "16";
            this.PassRadio16.Name = "PassRadio16";
            this.PassRadio16.Click += new System.EventHandler(this.SelectPasses16);
            // 
            // PassRadio17
            // 
            this.PassRadio17.Location = new System.Drawing.Point(350, 65);
            this.PassRadio17.Size = new System.Drawing.Size(100, 24);
            this.PassRadio17.Text = "17";
            this.PassRadio17.Name = "PassRadio17";
            this.PassRadio17.Click += new System.EventHandler(this.SelectPasses17);
            // 
            // PassRadio18
            // 
            this.PassRadio18.Location = new System.Drawing.Point(350, 90);
            this.PassRadio18.Size = new System.Drawing.Size(100, 24);
            this.PassRadio18.Text = "18";
            this.PassRadio18.Name = "PassRadio18";
            this.PassRadio18.Click += new System.EventHandler(this.SelectPasses18);
            // 
            // PassRadio19
            // 
            this.PassRadio19.Location = new System.Drawing.Point(350, 115);
            this.PassRadio19.Size = new System.Drawing.Size(100, 24);
            this.PassRadio19.Text = "19";
            this.PassRadio19.Name = "PassRadio19";
            this.PassRadio19.Click += new System.EventHandler(this.SelectPasses19);
            // 
            // savePassesCheckBox
            // 
            this.savePassesCheckBox.Location = new System.Drawing.Point(20, 170);
            this.savePassesCheckBox.Size = new System.Drawing.Size(400, 24);
            this.savePassesCheckBox.Text = "Remember the pass count";
            this.savePassesCheckBox.Name = "savePassesCheckBox";
            this.savePassesCheckBox.CheckedChanged += new System.EventHandler(this.SaveSettings);
            // 
            // editCustomerCheckBox
            // 
            this.editCustomerCheckBox.Location = new System.Drawing.Point(20, 210);
            this.editCustomerCheckBox.Size = new System.Drawing.Size(400, 24);
            this.editCustomerCheckBox.Text = "Edit the customer details of the report";
            this.editCustomerCheckBox.Name = "editCustomerCheckBox";
            this.editCustomerCheckBox.CheckedChanged += new System.EventHandler(this.ToggleInputFields);
            // 
            // orderLabel
            // 
            this.orderLabel.Location = new System.Drawing.Point(20, 243);
            this.orderLabel.Size = new System.Drawing.Size(120, 20);
            this.orderLabel.Text = "Order number:";
            this.orderLabel.Name = "orderLabel";
            // 
            // orderNumberTextBox
            // 
            this.orderNumberTextBox.Location = new System.Drawing.Point(150, 240);
            this.orderNumberTextBox.Size = new System.Drawing.Size(300, 23);
            this.orderNumberTextBox.Enabled = false;
            this.orderNumberTextBox.Name = "orderNumberTextBox";
            // 
            // emailLabel
            // 
            this.emailLabel.Location = new System.Drawing.Point(20, 273);
            this.emailLabel.Size = new System.Drawing.Size(120, 20);
            this.emailLabel.Text = "Email:";
            this.emailLabel.Name = "emailLabel";
            // 
            // emailTextBox
            // 
            this.emailTextBox.Location = new System.Drawing.Point(150, 270);
            this.emailTextBox.Size = new System.Drawing.Size(300, 23);
            this.emailTextBox.Enabled = false;
            this.emailTextBox.Name = "emailTextBox";
            // 
            // companyLabel
            // 
            this.companyLabel.Location = new System.Drawing.Point(20, 303);
            this.companyLabel.Size = new System.Drawing.Size(120, 20);
            this.companyLabel.Text = "Company:";
            this.companyLabel.Name = "companyLabel";
            // 
            // companyTextBox
            // 
            this.companyTextBox.Location = new System.Drawing.Point(150, 300);
            this.companyTextBox.Size = new System.Drawing.Size(300, 23);
            this.companyTextBox.Enabled = false;
            this.companyTextBox.Name = "companyTextBox";
            // 
            // saveCustomerButton
            // 
            this.saveCustomerButton.Location = new System.Drawing.Point(150, 335);
            this.saveCustomerButton.Size = new System.Drawing.Size(100, 30);
            this.saveCustomerButton.Text = "Save";
            this.saveCustomerButton.UseVisualStyleBackColor = true;
            this.saveCustomerButton.Name = "saveCustomerButton";
            this.saveCustomerButton.Click += new System.EventHandler(this.SaveCustomerDetails);
            this.saveCustomerButton.MouseEnter += new System.EventHandler(this.EnlargeSaveCustomerButtonOnEnter);
            this.saveCustomerButton.MouseLeave += new System.EventHandler(this.RestoreSaveCustomerButtonOnLeave);
            // 
            // WipeMethodCombo
            // 
            this.WipeMethodCombo.Location = new System.Drawing.Point(20, 390);
            this.WipeMethodCombo.Size = new System.Drawing.Size(300, 23);
            this.WipeMethodCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.WipeMethodCombo.Name = "WipeMethodCombo";
            this.WipeMethodCombo.SelectedIndexChanged += new System.EventHandler(this.OnWipeMethodChanged);
            // 
            // FileDialog
            // 
            this.FileDialog.Multiselect = true;
            // 
            // treeLoader
            // 
            this.treeLoader.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnTreeLoaderDoWork);
            // 
            // MainWindow
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(780, 560);
            this.Controls.Add(this.mainTabs);
            this.Name = "MainWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BribeTia";
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnFolderDragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnFolderDragEnter);
            this.navigationPanel.ResumeLayout(false);
            this.navigationPanel.PerformLayout();
            this.MainPanel.ResumeLayout(false);
            this.MainPanel.PerformLayout();
            this.confirmPanel.ResumeLayout(false);
            this.confirmPanel.PerformLayout();
            this.OptionsGroup.ResumeLayout(false);
            this.OptionsGroup.PerformLayout();
            this.eraseModePanel.ResumeLayout(false);
            this.eraseModePanel.PerformLayout();
            this.eraseTargetPanel.ResumeLayout(false);
            this.eraseTargetPanel.PerformLayout();
            this.progressPanel.ResumeLayout(false);
            this.progressPanel.PerformLayout();
            this.welcomePanel.ResumeLayout(false);
            this.welcomePanel.PerformLayout();
            this.settingsTab.ResumeLayout(false);
            this.settingsTab.PerformLayout();
            this.wizardTab.ResumeLayout(false);
            this.wizardTab.PerformLayout();
            this.mainTabs.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabPage wizardTab;
        private System.Windows.Forms.Button firstChoiceButton;
        private System.Windows.Forms.Button secondChoiceButton;
        private System.Windows.Forms.Button thirdChoiceButton;
        private System.Windows.Forms.LinkLabel websiteLink;
        private System.Windows.Forms.LinkLabel sourceLink;
        private System.Windows.Forms.LinkLabel donateLink;
        private System.Windows.Forms.LinkLabel projectLink;
        private System.Windows.Forms.LinkLabel projectDirectLink;
        private System.Windows.Forms.Label helpLabel;
        private System.Windows.Forms.Label logoLabel;
        private System.Windows.Forms.Label driveInfoLabel;
        private System.Windows.Forms.Label modeLabel;
        private System.Windows.Forms.ComboBox ModeCombo;
        private System.Windows.Forms.Label filterLabel;
        private System.Windows.Forms.CheckBox patternCheckBox;
        private System.Windows.Forms.TextBox patternTextBox;
        private System.Windows.Forms.CheckBox requireFilesCheckBox;
        private System.Windows.Forms.Button chooseOutputButton;
        private System.Windows.Forms.TextBox PathTextBox;
        private System.Windows.Forms.CheckBox saveSettingsCheckBox;
        private System.Windows.Forms.CheckBox linkedOptionCheckBox;
        private System.Windows.Forms.Button generateScriptButton;
        private System.Windows.Forms.Label TitleLabel;
        private System.Windows.Forms.Label ItemCaptionLabel;
        private System.Windows.Forms.Label FileNameLabel;
        private System.Windows.Forms.Label CurrentItemLabel;
        private System.Windows.Forms.Label SizeCaptionLabel;
        private System.Windows.Forms.Label SizeLabel;
        private System.Windows.Forms.Label StatusLabel;
        private System.Windows.Forms.ProgressBar WipeProgress;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.Label passesLabel;
        private System.Windows.Forms.RadioButton PassRadio1;
        private System.Windows.Forms.RadioButton PassRadio2;
        private System.Windows.Forms.RadioButton PassRadio3;
        private System.Windows.Forms.RadioButton PassRadio4;
        private System.Windows.Forms.RadioButton PassRadio5;
        private System.Windows.Forms.RadioButton PassRadio6;
        private System.Windows.Forms.RadioButton PassRadio7;
        private System.Windows.Forms.RadioButton PassRadio8;
        private System.Windows.Forms.RadioButton PassRadio9;
        private System.Windows.Forms.RadioButton PassRadio10;
        private System.Windows.Forms.RadioButton PassRadio11;
        private System.Windows.Forms.RadioButton PassRadio12;
        private System.Windows.Forms.RadioButton PassRadio13;
        private System.Windows.Forms.RadioButton PassRadio14;
        private System.Windows.Forms.RadioButton PassRadio15;
        private System.Windows.Forms.RadioButton PassRadio16;
        private System.Windows.Forms.RadioButton PassRadio17;
        private System.Windows.Forms.RadioButton PassRadio18;
        private System.Windows.Forms.RadioButton PassRadio19;
        private System.Windows.Forms.CheckBox savePassesCheckBox;
        private System.Windows.Forms.CheckBox editCustomerCheckBox;
        private System.Windows.Forms.Label orderLabel;
        private System.Windows.Forms.TextBox orderNumberTextBox;
        private System.Windows.Forms.Label emailLabel;
        private System.Windows.Forms.TextBox emailTextBox;
        private System.Windows.Forms.Label companyLabel;
        private System.Windows.Forms.TextBox companyTextBox;
        private System.Windows.Forms.Button saveCustomerButton;
        private System.Windows.Forms.ComboBox WipeMethodCombo;
        private System.Windows.Forms.FolderBrowserDialog FolderDialog;
        private System.Windows.Forms.SaveFileDialog OutputFileDialog;
        private System.Windows.Forms.OpenFileDialog FileDialog;
        private System.ComponentModel.BackgroundWorker treeLoader;
    }
}

namespace ConfigurationUtility
{
    partial class ConfigurationUtilityForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationUtilityForm));
            this.InfiniteTimeoutCombo = new System.Windows.Forms.ComboBox();
            this.CommandTimeoutCombo = new System.Windows.Forms.ComboBox();
            this.ServiceObjectSettings = new System.Windows.Forms.GroupBox();
            this.WeightUnitCombo = new System.Windows.Forms.ComboBox();
            this.WeightUnitlabel = new System.Windows.Forms.Label();
            this.InfinteTimeoutLabel = new System.Windows.Forms.Label();
            this.CommandTimeoutLabel = new System.Windows.Forms.Label();
            this.ConnectionTypeCombo = new System.Windows.Forms.ComboBox();
            this.AutoDetectLabel = new System.Windows.Forms.Label();
            this.RemoveButton = new System.Windows.Forms.Button();
            this.ModifyButton = new System.Windows.Forms.Button();
            this.ValidationUtilityButton = new System.Windows.Forms.Button();
            this.AddDeviceButton = new System.Windows.Forms.Button();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configurationUtilityHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutConfigiurationUtilityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.validationUtilityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modifyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeviceTypeLabel = new System.Windows.Forms.Label();
            this.EditRemoveRadio = new System.Windows.Forms.RadioButton();
            this.AddDeviceRadio = new System.Windows.Forms.RadioButton();
            this.DeviceFiles = new System.Windows.Forms.GroupBox();
            this.DeviceNameTextBox = new System.Windows.Forms.TextBox();
            this.DeviceNamesCombo = new System.Windows.Forms.ComboBox();
            this.DeviceName = new System.Windows.Forms.Label();
            this.DeviceTypeCombo = new System.Windows.Forms.ComboBox();
            this.ConnectionSettings = new System.Windows.Forms.GroupBox();
            this.USBDeviceCombo = new System.Windows.Forms.ComboBox();
            this.PortLabel = new System.Windows.Forms.Label();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.ConfigHelpProvider = new System.Windows.Forms.HelpProvider();
            this.lblInvalidPort = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.ServiceObjectSettings.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.DeviceFiles.SuspendLayout();
            this.ConnectionSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // InfiniteTimeoutCombo
            // 
            this.InfiniteTimeoutCombo.FormattingEnabled = true;
            this.InfiniteTimeoutCombo.Location = new System.Drawing.Point(316, 18);
            this.InfiniteTimeoutCombo.MaxLength = 10;
            this.InfiniteTimeoutCombo.Name = "InfiniteTimeoutCombo";
            this.InfiniteTimeoutCombo.Size = new System.Drawing.Size(109, 21);
            this.InfiniteTimeoutCombo.TabIndex = 8;
            this.InfiniteTimeoutCombo.Click += new System.EventHandler(this.InfiniteTimeoutCombo_Click);
            this.InfiniteTimeoutCombo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.InfiniteTimeoutCombo_KeyPress);
            // 
            // CommandTimeoutCombo
            // 
            this.CommandTimeoutCombo.FormattingEnabled = true;
            this.CommandTimeoutCombo.Location = new System.Drawing.Point(107, 18);
            this.CommandTimeoutCombo.MaxLength = 5;
            this.CommandTimeoutCombo.Name = "CommandTimeoutCombo";
            this.CommandTimeoutCombo.Size = new System.Drawing.Size(116, 21);
            this.CommandTimeoutCombo.TabIndex = 7;
            this.CommandTimeoutCombo.Click += new System.EventHandler(this.CommandTimeoutCombo_Click);
            this.CommandTimeoutCombo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CommandTimeoutCombo_KeyPress);
            // 
            // ServiceObjectSettings
            // 
            this.ServiceObjectSettings.Controls.Add(this.WeightUnitCombo);
            this.ServiceObjectSettings.Controls.Add(this.WeightUnitlabel);
            this.ServiceObjectSettings.Controls.Add(this.InfiniteTimeoutCombo);
            this.ServiceObjectSettings.Controls.Add(this.CommandTimeoutCombo);
            this.ServiceObjectSettings.Controls.Add(this.InfinteTimeoutLabel);
            this.ServiceObjectSettings.Controls.Add(this.CommandTimeoutLabel);
            this.ServiceObjectSettings.Location = new System.Drawing.Point(129, 276);
            this.ServiceObjectSettings.Name = "ServiceObjectSettings";
            this.ServiceObjectSettings.Size = new System.Drawing.Size(436, 82);
            this.ServiceObjectSettings.TabIndex = 4;
            this.ServiceObjectSettings.TabStop = false;
            this.ServiceObjectSettings.Text = "Service object settings";
            // 
            // WeightUnitCombo
            // 
            this.WeightUnitCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.WeightUnitCombo.FormattingEnabled = true;
            this.WeightUnitCombo.Items.AddRange(new object[] {
            "English",
            "Metric"});
            this.WeightUnitCombo.Location = new System.Drawing.Point(107, 49);
            this.WeightUnitCombo.Name = "WeightUnitCombo";
            this.WeightUnitCombo.Size = new System.Drawing.Size(116, 21);
            this.WeightUnitCombo.TabIndex = 10;
            // 
            // WeightUnitlabel
            // 
            this.WeightUnitlabel.AutoSize = true;
            this.WeightUnitlabel.Location = new System.Drawing.Point(27, 53);
            this.WeightUnitlabel.Name = "WeightUnitlabel";
            this.WeightUnitlabel.Size = new System.Drawing.Size(60, 13);
            this.WeightUnitlabel.TabIndex = 9;
            this.WeightUnitlabel.Text = "WeightUnit";
            // 
            // InfinteTimeoutLabel
            // 
            this.InfinteTimeoutLabel.AutoSize = true;
            this.InfinteTimeoutLabel.Location = new System.Drawing.Point(231, 23);
            this.InfinteTimeoutLabel.Name = "InfinteTimeoutLabel";
            this.InfinteTimeoutLabel.Size = new System.Drawing.Size(87, 13);
            this.InfinteTimeoutLabel.TabIndex = 1;
            this.InfinteTimeoutLabel.Text = "Max Timeout(ms)";
            // 
            // CommandTimeoutLabel
            // 
            this.CommandTimeoutLabel.AutoSize = true;
            this.CommandTimeoutLabel.Location = new System.Drawing.Point(26, 23);
            this.CommandTimeoutLabel.Name = "CommandTimeoutLabel";
            this.CommandTimeoutLabel.Size = new System.Drawing.Size(64, 13);
            this.CommandTimeoutLabel.TabIndex = 0;
            this.CommandTimeoutLabel.Text = "Timeout(ms)";
            // 
            // ConnectionTypeCombo
            // 
            this.ConnectionTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ConnectionTypeCombo.FormattingEnabled = true;
            this.ConnectionTypeCombo.IntegralHeight = false;
            this.ConnectionTypeCombo.Items.AddRange(new object[] {
            "True",
            "False"});
            this.ConnectionTypeCombo.Location = new System.Drawing.Point(106, 26);
            this.ConnectionTypeCombo.Name = "ConnectionTypeCombo";
            this.ConnectionTypeCombo.Size = new System.Drawing.Size(115, 21);
            this.ConnectionTypeCombo.TabIndex = 5;
            this.ConnectionTypeCombo.SelectedIndexChanged += new System.EventHandler(this.ConnectionTypeCombo_SelectedIndexChanged);
            this.ConnectionTypeCombo.SelectionChangeCommitted += new System.EventHandler(this.ConnectionTypeCombo_SelectionChangeCommitted);
            this.ConnectionTypeCombo.Click += new System.EventHandler(this.ConnectionTypeCombo_Click);
            // 
            // AutoDetectLabel
            // 
            this.AutoDetectLabel.AutoSize = true;
            this.AutoDetectLabel.Location = new System.Drawing.Point(24, 29);
            this.AutoDetectLabel.Name = "AutoDetectLabel";
            this.AutoDetectLabel.Size = new System.Drawing.Size(64, 13);
            this.AutoDetectLabel.TabIndex = 0;
            this.AutoDetectLabel.Text = "Auto Detect";
            // 
            // RemoveButton
            // 
            this.RemoveButton.BackColor = System.Drawing.Color.FromArgb(224, 223, 228);
            this.RemoveButton.Location = new System.Drawing.Point(444, 365);
            this.RemoveButton.Name = "RemoveButton";
            this.RemoveButton.Size = new System.Drawing.Size(115, 23);
            this.RemoveButton.TabIndex = 10;
            this.RemoveButton.Text = "&Remove";
            this.RemoveButton.UseVisualStyleBackColor = false;
            this.RemoveButton.Visible = false;
            this.RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
            // 
            // ModifyButton
            // 
            this.ModifyButton.BackColor = System.Drawing.Color.FromArgb(224, 223, 228);
            this.ModifyButton.Location = new System.Drawing.Point(321, 365);
            this.ModifyButton.Name = "ModifyButton";
            this.ModifyButton.Size = new System.Drawing.Size(115, 23);
            this.ModifyButton.TabIndex = 9;
            this.ModifyButton.Text = "&Modify";
            this.ModifyButton.UseVisualStyleBackColor = false;
            this.ModifyButton.Visible = false;
            this.ModifyButton.Click += new System.EventHandler(this.ModifyButton_Click);
            // 
            // ValidationUtilityButton
            // 
            this.ValidationUtilityButton.BackColor = System.Drawing.Color.FromArgb(224, 223, 228);
            this.ValidationUtilityButton.Location = new System.Drawing.Point(443, 402);
            this.ValidationUtilityButton.Name = "ValidationUtilityButton";
            this.ValidationUtilityButton.Size = new System.Drawing.Size(115, 23);
            this.ValidationUtilityButton.TabIndex = 12;
            this.ValidationUtilityButton.Text = "Validation Utilit&y";
            this.ValidationUtilityButton.UseVisualStyleBackColor = false;
            this.ValidationUtilityButton.Click += new System.EventHandler(this.ValidationUtilityButton_Click);
            // 
            // AddDeviceButton
            // 
            this.AddDeviceButton.BackColor = System.Drawing.Color.FromArgb(224, 223, 228);
            this.AddDeviceButton.Location = new System.Drawing.Point(444, 364);
            this.AddDeviceButton.Name = "AddDeviceButton";
            this.AddDeviceButton.Size = new System.Drawing.Size(115, 23);
            this.AddDeviceButton.TabIndex = 11;
            this.AddDeviceButton.Text = "&Add Device";
            this.AddDeviceButton.UseVisualStyleBackColor = false;
            this.AddDeviceButton.Click += new System.EventHandler(this.AddDeviceButton_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configurationUtilityHelpToolStripMenuItem,
            this.aboutConfigiurationUtilityToolStripMenuItem});
            this.helpToolStripMenuItem.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 19);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // configurationUtilityHelpToolStripMenuItem
            // 
            this.configurationUtilityHelpToolStripMenuItem.Name = "configurationUtilityHelpToolStripMenuItem";
            this.configurationUtilityHelpToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.configurationUtilityHelpToolStripMenuItem.ShowShortcutKeys = false;
            this.configurationUtilityHelpToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.configurationUtilityHelpToolStripMenuItem.Text = "Configuration Utility Help       F1";
            this.configurationUtilityHelpToolStripMenuItem.Click += new System.EventHandler(this.configurationUtilityHelpToolStripMenuItem_Click);
            // 
            // aboutConfigiurationUtilityToolStripMenuItem
            // 
            this.aboutConfigiurationUtilityToolStripMenuItem.Name = "aboutConfigiurationUtilityToolStripMenuItem";
            this.aboutConfigiurationUtilityToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.U;
            this.aboutConfigiurationUtilityToolStripMenuItem.ShowShortcutKeys = false;
            this.aboutConfigiurationUtilityToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.aboutConfigiurationUtilityToolStripMenuItem.Text = "About Configiuration &Utility    Alt+U";
            this.aboutConfigiurationUtilityToolStripMenuItem.Click += new System.EventHandler(this.aboutConfigiurationUtilityToolStripMenuItem_Click);
            // 
            // validationUtilityToolStripMenuItem
            // 
            this.validationUtilityToolStripMenuItem.Name = "validationUtilityToolStripMenuItem";
            this.validationUtilityToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.validationUtilityToolStripMenuItem.Text = "Validation Utility   Alt+Y";
            this.validationUtilityToolStripMenuItem.Click += new System.EventHandler(this.validationUtilityToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.validationUtilityToolStripMenuItem});
            this.viewToolStripMenuItem.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 19);
            this.viewToolStripMenuItem.Text = "View";
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanelVisible = false;
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(578, 0);
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new System.Drawing.Point(-2, 1);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new System.Drawing.Size(578, 21);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.menuStrip1);
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.FromArgb(236, 232, 218);
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.GripMargin = new System.Windows.Forms.Padding(0);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(6, 0, 0, 6);
            this.menuStrip1.Size = new System.Drawing.Size(578, 34);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deviceToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.fileToolStripMenuItem.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Padding = new System.Windows.Forms.Padding(0);
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(27, 19);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // deviceToolStripMenuItem
            // 
            this.deviceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addDeviceToolStripMenuItem,
            this.modifyToolStripMenuItem,
            this.removeToolStripMenuItem});
            this.deviceToolStripMenuItem.Name = "deviceToolStripMenuItem";
            this.deviceToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.deviceToolStripMenuItem.Text = "Device";
            // 
            // addDeviceToolStripMenuItem
            // 
            this.addDeviceToolStripMenuItem.Name = "addDeviceToolStripMenuItem";
            this.addDeviceToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.addDeviceToolStripMenuItem.Text = "Add Device            Alt+A";
            this.addDeviceToolStripMenuItem.Click += new System.EventHandler(this.addDeviceToolStripMenuItem_Click);
            // 
            // modifyToolStripMenuItem
            // 
            this.modifyToolStripMenuItem.Name = "modifyToolStripMenuItem";
            this.modifyToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.modifyToolStripMenuItem.Text = "Modify Device       Alt+M";
            this.modifyToolStripMenuItem.Click += new System.EventHandler(this.modifyToolStripMenuItem_Click);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.removeToolStripMenuItem.Text = "Remove Device     Alt+R";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.X;
            this.exitToolStripMenuItem.ShowShortcutKeys = false;
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.exitToolStripMenuItem.Text = "Exit    Alt+X";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // DeviceTypeLabel
            // 
            this.DeviceTypeLabel.AutoSize = true;
            this.DeviceTypeLabel.Location = new System.Drawing.Point(24, 68);
            this.DeviceTypeLabel.Name = "DeviceTypeLabel";
            this.DeviceTypeLabel.Size = new System.Drawing.Size(64, 13);
            this.DeviceTypeLabel.TabIndex = 0;
            this.DeviceTypeLabel.Text = "Device type";
            // 
            // EditRemoveRadio
            // 
            this.EditRemoveRadio.AutoSize = true;
            this.EditRemoveRadio.Location = new System.Drawing.Point(109, 29);
            this.EditRemoveRadio.Name = "EditRemoveRadio";
            this.EditRemoveRadio.Size = new System.Drawing.Size(123, 17);
            this.EditRemoveRadio.TabIndex = 1;
            this.EditRemoveRadio.TabStop = true;
            this.EditRemoveRadio.Text = "Edit/Remove device";
            this.EditRemoveRadio.UseVisualStyleBackColor = true;
            this.EditRemoveRadio.CheckedChanged += new System.EventHandler(this.EditRemoveRadio_CheckedChanged);
            this.EditRemoveRadio.Click += new System.EventHandler(this.EditRemoveRadio_Click);
            // 
            // AddDeviceRadio
            // 
            this.AddDeviceRadio.AutoSize = true;
            this.AddDeviceRadio.Location = new System.Drawing.Point(27, 29);
            this.AddDeviceRadio.Name = "AddDeviceRadio";
            this.AddDeviceRadio.Size = new System.Drawing.Size(79, 17);
            this.AddDeviceRadio.TabIndex = 0;
            this.AddDeviceRadio.TabStop = true;
            this.AddDeviceRadio.Text = "Add device";
            this.AddDeviceRadio.UseVisualStyleBackColor = true;
            this.AddDeviceRadio.CheckedChanged += new System.EventHandler(this.AddDeviceRadio_CheckedChanged);
            this.AddDeviceRadio.Click += new System.EventHandler(this.AddDeviceRadio_Click);
            // 
            // DeviceFiles
            // 
            this.DeviceFiles.Controls.Add(this.DeviceNameTextBox);
            this.DeviceFiles.Controls.Add(this.DeviceNamesCombo);
            this.DeviceFiles.Controls.Add(this.DeviceName);
            this.DeviceFiles.Controls.Add(this.DeviceTypeCombo);
            this.DeviceFiles.Controls.Add(this.DeviceTypeLabel);
            this.DeviceFiles.Controls.Add(this.EditRemoveRadio);
            this.DeviceFiles.Controls.Add(this.AddDeviceRadio);
            this.DeviceFiles.Location = new System.Drawing.Point(129, 85);
            this.DeviceFiles.Name = "DeviceFiles";
            this.DeviceFiles.Size = new System.Drawing.Size(436, 104);
            this.DeviceFiles.TabIndex = 0;
            this.DeviceFiles.TabStop = false;
            this.DeviceFiles.Text = "Device files";
            this.DeviceFiles.Enter += new System.EventHandler(this.DeviceFiles_Enter);
            // 
            // DeviceNameTextBox
            // 
            this.DeviceNameTextBox.Location = new System.Drawing.Point(314, 65);
            this.DeviceNameTextBox.MaxLength = 200;
            this.DeviceNameTextBox.Name = "DeviceNameTextBox";
            this.DeviceNameTextBox.Size = new System.Drawing.Size(108, 20);
            this.DeviceNameTextBox.TabIndex = 3;
            this.DeviceNameTextBox.Text = "Enter the name";
            this.DeviceNameTextBox.Enter += new System.EventHandler(this.DeviceNameTextBox_Enter);
            // 
            // DeviceNamesCombo
            // 
            this.DeviceNamesCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DeviceNamesCombo.FormattingEnabled = true;
            this.DeviceNamesCombo.Location = new System.Drawing.Point(314, 64);
            this.DeviceNamesCombo.Name = "DeviceNamesCombo";
            this.DeviceNamesCombo.Size = new System.Drawing.Size(109, 21);
            this.DeviceNamesCombo.Sorted = true;
            this.DeviceNamesCombo.TabIndex = 4;
            this.DeviceNamesCombo.Visible = false;
            this.DeviceNamesCombo.SelectedIndexChanged += new System.EventHandler(this.DeviceNamesCombo_SelectedIndexChanged);
            // 
            // DeviceName
            // 
            this.DeviceName.AutoSize = true;
            this.DeviceName.Location = new System.Drawing.Point(227, 68);
            this.DeviceName.Name = "DeviceName";
            this.DeviceName.Size = new System.Drawing.Size(70, 13);
            this.DeviceName.TabIndex = 24;
            this.DeviceName.Text = "Device name";
            // 
            // DeviceTypeCombo
            // 
            this.DeviceTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DeviceTypeCombo.FormattingEnabled = true;
            this.DeviceTypeCombo.Location = new System.Drawing.Point(106, 65);
            this.DeviceTypeCombo.Name = "DeviceTypeCombo";
            this.DeviceTypeCombo.Size = new System.Drawing.Size(115, 21);
            this.DeviceTypeCombo.TabIndex = 2;
            this.DeviceTypeCombo.SelectedIndexChanged += new System.EventHandler(this.DeviceTypeCombo_SelectedIndexChanged);
            this.DeviceTypeCombo.SelectionChangeCommitted += new System.EventHandler(this.DeviceTypeCombo_SelectionChangeCommitted);
            // 
            // ConnectionSettings
            // 
            this.ConnectionSettings.Controls.Add(this.ConnectionTypeCombo);
            this.ConnectionSettings.Controls.Add(this.USBDeviceCombo);
            this.ConnectionSettings.Controls.Add(this.AutoDetectLabel);
            this.ConnectionSettings.Controls.Add(this.PortLabel);
            this.ConnectionSettings.Location = new System.Drawing.Point(129, 195);
            this.ConnectionSettings.Name = "ConnectionSettings";
            this.ConnectionSettings.Size = new System.Drawing.Size(437, 66);
            this.ConnectionSettings.TabIndex = 1;
            this.ConnectionSettings.TabStop = false;
            this.ConnectionSettings.Text = "Connection settings";
            // 
            // USBDeviceCombo
            // 
            this.USBDeviceCombo.DropDownHeight = 93;
            this.USBDeviceCombo.FormattingEnabled = true;
            this.USBDeviceCombo.IntegralHeight = false;
            this.USBDeviceCombo.Items.AddRange(new object[] {
            "-- Select --",
            "HID1"});
            this.USBDeviceCombo.Location = new System.Drawing.Point(314, 26);
            this.USBDeviceCombo.MaxDropDownItems = 5;
            this.USBDeviceCombo.MaxLength = 6;
            this.USBDeviceCombo.Name = "USBDeviceCombo";
            this.USBDeviceCombo.Size = new System.Drawing.Size(108, 21);
            this.USBDeviceCombo.TabIndex = 6;
            this.USBDeviceCombo.SelectedIndexChanged += new System.EventHandler(this.USBDeviceCombo_SelectedIndexChanged);
            this.USBDeviceCombo.Click += new System.EventHandler(this.USBDeviceCombo_Click);
            this.USBDeviceCombo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.USBDeviceCombo_KeyPress);
            // 
            // PortLabel
            // 
            this.PortLabel.AutoSize = true;
            this.PortLabel.Location = new System.Drawing.Point(231, 29);
            this.PortLabel.Name = "PortLabel";
            this.PortLabel.Size = new System.Drawing.Size(26, 13);
            this.PortLabel.TabIndex = 0;
            this.PortLabel.Text = "Port";
            // 
            // ToolTip
            // 
            this.ToolTip.Tag = "TOOLTIP";
            // 
            // ConfigHelpProvider
            // 
            this.ConfigHelpProvider.HelpNamespace = "POS4NET Configuration Utility.chm";
            // 
            // lblInvalidPort
            // 
            this.lblInvalidPort.AutoSize = true;
            this.lblInvalidPort.Location = new System.Drawing.Point(13, 401);
            this.lblInvalidPort.Name = "lblInvalidPort";
            this.lblInvalidPort.Size = new System.Drawing.Size(0, 13);
            this.lblInvalidPort.TabIndex = 19;
            // 
            // pictureBox1
            // 
            this.pictureBox1.ErrorImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.ErrorImage")));
            this.pictureBox1.Image = global::ConfigurationUtility.Properties.Resources.Header1;
            this.pictureBox1.InitialImage = global::ConfigurationUtility.Properties.Resources.Header;
            this.pictureBox1.Location = new System.Drawing.Point(-2, 20);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(579, 57);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::ConfigurationUtility.Properties.Resources.Line;
            this.pictureBox3.Location = new System.Drawing.Point(-2, 395);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(578, 1);
            this.pictureBox3.TabIndex = 0;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::ConfigurationUtility.Properties.Resources.SideBar1;
            this.pictureBox2.InitialImage = global::ConfigurationUtility.Properties.Resources.SideBar;
            this.pictureBox2.Location = new System.Drawing.Point(-2, 76);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(125, 318);
            this.pictureBox2.TabIndex = 1;
            this.pictureBox2.TabStop = false;
            // 
            // ConfigurationUtilityForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(224, 223, 228);
            this.ClientSize = new System.Drawing.Size(569, 430);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblInvalidPort);
            this.Controls.Add(this.RemoveButton);
            this.Controls.Add(this.ModifyButton);
            this.Controls.Add(this.ValidationUtilityButton);
            this.Controls.Add(this.ServiceObjectSettings);
            this.Controls.Add(this.AddDeviceButton);
            this.Controls.Add(this.toolStripContainer1);
            this.Controls.Add(this.DeviceFiles);
            this.Controls.Add(this.ConnectionSettings);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(585, 468);
            this.Name = "ConfigurationUtilityForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuration Utility";
            this.Load += new System.EventHandler(this.ConfigurationUtility_Load);
            this.SizeChanged += new System.EventHandler(this.ConfigurationUtilityForm_SizeChanged);
            this.ServiceObjectSettings.ResumeLayout(false);
            this.ServiceObjectSettings.PerformLayout();
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.DeviceFiles.ResumeLayout(false);
            this.DeviceFiles.PerformLayout();
            this.ConnectionSettings.ResumeLayout(false);
            this.ConnectionSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ComboBox InfiniteTimeoutCombo;
        private System.Windows.Forms.ComboBox CommandTimeoutCombo;
        private System.Windows.Forms.GroupBox ServiceObjectSettings;
        private System.Windows.Forms.Label InfinteTimeoutLabel;
        private System.Windows.Forms.Label CommandTimeoutLabel;
        private System.Windows.Forms.ComboBox ConnectionTypeCombo;
        private System.Windows.Forms.Label AutoDetectLabel;
        private System.Windows.Forms.Button RemoveButton;
        private System.Windows.Forms.Button ModifyButton;
        private System.Windows.Forms.Button ValidationUtilityButton;
        private System.Windows.Forms.Button AddDeviceButton;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutConfigiurationUtilityToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configurationUtilityHelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem validationUtilityToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modifyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.Label DeviceTypeLabel;
        private System.Windows.Forms.RadioButton EditRemoveRadio;
        private System.Windows.Forms.RadioButton AddDeviceRadio;
        private System.Windows.Forms.GroupBox DeviceFiles;
        private System.Windows.Forms.TextBox DeviceNameTextBox;
        private System.Windows.Forms.ComboBox DeviceNamesCombo;
        private System.Windows.Forms.Label DeviceName;
        private System.Windows.Forms.ComboBox DeviceTypeCombo;
        private System.Windows.Forms.GroupBox ConnectionSettings;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolTip ToolTip;
        private System.Windows.Forms.HelpProvider ConfigHelpProvider;
        private System.Windows.Forms.ComboBox USBDeviceCombo;
        private System.Windows.Forms.Label PortLabel;
        private System.Windows.Forms.Label lblInvalidPort;
        private System.Windows.Forms.ComboBox WeightUnitCombo;
        private System.Windows.Forms.Label WeightUnitlabel;
    }
}

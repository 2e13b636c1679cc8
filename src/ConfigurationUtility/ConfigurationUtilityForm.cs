/*
 * Drives the Configuration Utility window, which adds, modifies and removes logical names for
 * point-of-service devices. Each device is kept in two places through POS4Net.Common: a
 * registration in the POS device manager and an entry in an XML settings store. The radio buttons
 * switch between add mode and edit/remove mode, tracked in RadioButtonStatus, and each mode shows
 * a different set of controls. Choosing a device type fills the device name list. In edit mode,
 * choosing a name loads its stored timeouts, auto-detect flag, port and weight unit into the
 * controls. Before the user switches device or mode, starts the validation tool or closes the
 * window, isSettingsChanged compares the controls with storage and offers to save.
 * PreviousDeviceType and PreviousDevName record which device the controls belong to. After a
 * successful add or remove, and after each modify that finds changes, a registered window message
 * is broadcast.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Configuration;
using System.Threading;
using System.IO;
using System.Security.Permissions;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Collections;
using System.Management;
using System.Diagnostics;
using Microsoft.PointOfService;
using System.Reflection;


namespace ConfigurationUtility
{
    public partial class ConfigurationUtilityForm : Form
    {
        /// <summary>
        /// Name passed to RegisterWindowMessage before each broadcast. Any process that registers
        /// the same string gets the same message id, so other windows listening for it can react to
        /// a change in the device list.
        /// </summary>
        string msgstr = "Add device";
        /// <summary>
        /// Standard Win32 handle value that makes PostMessage deliver the message to every
        /// top-level window rather than to one window.
        /// </summary>
        private const int HWND_BROADCAST = 0xFFFF;
        /// <summary>
        /// Holds the id that RegisterWindowMessage returned for msgstr; it is assigned again before
        /// every broadcast.
        /// </summary>
        uint msg;

        /// <summary>
        /// Win32 PostMessage, which queues the message and returns without waiting for any
        /// receiver. Here it is only called with HWND_BROADCAST and zero parameters.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool PostMessage(int hhwnd, uint msg, IntPtr wparam, IntPtr lparam);

        /// <summary>
        /// Win32 RegisterWindowMessage, which returns the same message id to every caller that
        /// registers the same string during the session.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern uint RegisterWindowMessage(string lpString);
        /// <summary>
        /// Resource manager created in PerformInitialSettings. Every later GetString call needs
        /// that method to have run first, and the Load handler calls it before anything else.
        /// </summary>
        ResourceManager objResMan;

        /// <summary>
        /// Device type the controls were last set up for. DeviceTypeCombo_SelectionChangeCommitted
        /// compares it without regard to case so that picking the same type again does nothing. It
        /// is also passed to SavingModifiedDeviceSettings when the previous device is saved, and it
        /// is reset to the SELECT text after mode switches, adds and removes.
        /// </summary>
        string PreviousDeviceType;
        /// <summary>
        /// Name of the device whose settings the controls currently show. The SELECT text means no
        /// device has been loaded yet, so the next selection loads without a save prompt.
        /// DeviceNamesCombo_SelectedIndexChanged uses this name both to save the old device and to
        /// put the combo back when the user cancels.
        /// </summary>
        string PreviousDevName;
        /// <summary>
        /// Shared flag whose meaning depends on the caller. In
        /// DeviceNamesCombo_SelectedIndexChanged, true means go on and load the newly selected
        /// device. SavingModifiedDeviceSettings sets it true only when both stores were updated,
        /// and false on every failure it reports.
        /// </summary>
        bool IsValueAltered;
        /// <summary>
        /// Set while OnClosing runs, so the OnClosing that its own Application.Exit raises returns at
        /// once, as Application.Exit's guard against being called again does on .NET Framework.
        /// </summary>
        bool IsClosing;
        /// <summary>
        /// While true, DeviceNamesCombo_SelectedIndexChanged processes selections. It is set false
        /// just before that handler puts the previous name back, so the event raised by that
        /// assignment only sets the flag true again and does not prompt.
        /// </summary>
        bool TobeHandled = true;
        /// <summary>
        /// Set by InitializeSo from the device type and the SelectedSo application setting.
        /// </summary>
        string SelectedSo;
        string PreviousConnectionType;
        /// <summary>
        /// 1 while in add mode, 2 while in edit/remove mode. The radio click handlers act only when
        /// this value shows that the mode is really changing.
        /// </summary>
        int RadioButtonStatus = 1;
        /// <summary>
        /// Localized strings read from objResMan in PerformInitialSettings. Comparisons against
        /// SELECT, Scanner, RS232 and the others therefore match only the texts of that resource
        /// set.
        /// </summary>
        string RS232, USBSerial, USBHID, SELECT, ImageScanner, Scanner, EnterName, NoDeviceSelected, AddDeviceStringValidationMsg, EnterValue, TimeoutDefault, en_US, InfiniteTimeoutDefault;
        /// <summary>
        /// Parameterless delegate used by OnDeviceAdded to run BindLogicalNames on the UI thread.
        /// </summary>
        public delegate void UpdateComboBox();
        /// <summary>
        /// Tooltip built in ApplyToolTip. It shows the full selected device name when the name is
        /// longer than 15 characters.
        /// </summary>
        private ToolTip ComboBoxToolTip;

        /// <summary>
        /// Raw stored values kept while a device is loaded in
        /// DeviceNamesCombo_SelectedIndexChanged. tempportno is set whenever the stored auto-detect
        /// value is "False". The other three are set only when their stored value fails validation
        /// and the marker item is shown in its place.
        /// </summary>
        string tempportno = "";
        string tempautodetect = "";
        string tempcommandtimeout = "";
        string tempinfinitetimeout = "";



        /// <summary>
        /// Decides whether ShowValidationUtility starts the validation tool.
        /// SavingModifiedDeviceSettings sets it true only after a successful save, so answering Yes
        /// to the save prompt launches the tool only when the save worked.
        /// </summary>
        bool LaunchValidationUtility;
        /// <summary>
        /// Kept in a field so the DeviceAddedEvent subscription made in the constructor lasts as
        /// long as the form.
        /// </summary>
        Microsoft.PointOfService.PosExplorer objPosExplorer;
        /// <summary>
        /// Builds the controls, makes the help file path absolute and subscribes to device-added
        /// notifications. Any failure is shown in a plain message box without logging and without a
        /// localized title, because objResMan does not exist yet.
        /// </summary>
        public ConfigurationUtilityForm()
        {
            try
            {
                // Called before InitializeComponent, so it runs before any control exists.
                POS4Net.Common.setDebugger();
                InitializeComponent();
                // Replaces the relative help file name set in InitializeComponent with a path
                // under the executable's folder. The File.Exists checks in the help handlers then
                // do not depend on the current directory.
                this.ConfigHelpProvider.HelpNamespace = Path.Combine(Application.StartupPath, "POS4NET Configuration Utility.chm");
                objPosExplorer = new PosExplorer();
                // PosExplorer raises this event when a device appears; the handler refreshes the
                // device name list.
                objPosExplorer.DeviceAddedEvent += new DeviceChangedEventHandler(OnDeviceAdded);
            }
            catch (Exception ex)
            {
                ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message);
            }
        }

        /// <summary>
        /// Invoke runs BindLogicalNames on the thread that owns the form's handle and waits until
        /// it finishes. This is needed because controls may only be changed from that thread, while
        /// this event may arrive on another one. Invoke throws if the form's handle has not been
        /// created yet.
        /// </summary>
        private void OnDeviceAdded(object source, DeviceChangedEventArgs e)
        {
            this.Invoke(new UpdateComboBox(BindLogicalNames));
        }

        /// <summary>
        /// Picks a service object name from the device type. The SelectedSo application setting
        /// chooses between the simulator table and the hardware table. A type that is not in the
        /// chosen table leaves SelectedSo unchanged, for example Scale when the setting is "1", or
        /// the SELECT placeholder at startup.
        /// </summary>
        public void InitializeSo(string DeviceType)
        {
            // The setting is compared as text, so only the exact value "1" selects the simulator
            // names; any other value selects the hardware names.
            if (ConfigurationSettings.AppSettings["SelectedSo"].ToString() == "1")
            {
                switch (DeviceType)
                {
                    case "ImageScanner":
                        SelectedSo = "SampleImageScannerSimulator";
                        break;
                    case "Scanner":
                        SelectedSo = "SampleScannerSimulator";
                        break;

                }
            }
            else
            {
                switch (DeviceType)
                {
                    case "Scanner":
                        SelectedSo = "HoneywellScannerSO";
                        break;
                    case "Scale":
                        SelectedSo = "HoneywellScaleSO";
                        break;
                }
            }
        }

        /// <summary>
        /// Runs the start-up steps in a fixed order. Resources come first because every other step
        /// reads objResMan or the strings loaded from it. The port and device type lists come next,
        /// then add mode, then the defaults that depend on both lists.
        /// </summary>
        private void ConfigurationUtility_Load(object sender, EventArgs e)
        {
            try
            {
                PerformInitialSettings();
                // Fills the port list once here. ConnectionTypeCombo_SelectedIndexChanged and the
                // port box's Click handler rebuild it later.
                BindComPorts();
                // Must run before SetResetDefaultValues, which selects index 0 of this list and
                // throws if the list is empty.
                BindDeviceTypes();
                // Setting Checked from code does not raise Click, so RadioButtonStatus keeps its
                // initial value of 1 and RadioButtonOperations is not called. The controls'
                // initial visibility already matches add mode. SetResetDefaultValues reads this
                // radio to decide which menu items to enable.
                AddDeviceRadio.Checked = true;
                AddDeviceRadio.Focus();
                SetResetDefaultValues();
                ApplyToolTip();
                // At this point the device type text is the SELECT placeholder, which matches no
                // case in InitializeSo.
                InitializeSo(this.DeviceTypeCombo.Text);
                // Brings the window to the foreground once loading has finished.
                this.Activate();
            }
            catch (MissingManifestResourceException ex)
            {
                // ResourceManager.GetString throws MissingManifestResourceException when the
                // resource set cannot be found in the assembly. The message adds a note about the
                // manifest. The result of appendLog decides which suffix is shown: one saying the
                // error was logged, or one saying it was not.
                if (POS4Net.Common.appendLog(ex.Message + ex.StackTrace + "@@ ConfigurationUtility_Load @@ ConfigurationUtility"))
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.MSG_MANIFEST_FILE_NOT_LOADED + POS4Net.Common.ERR_LOGGED, "Configuration Utlity", ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error); 
                else
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.MSG_MANIFEST_FILE_NOT_LOADED + POS4Net.Common.ERR_LOGGED_UNLOGGED, "Configuration Utlity", ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
            }

            catch (Exception ex)
            {
                // Any other start-up failure is logged and shown the same way. The form still
                // opens with whatever had been set up before the exception.
                if (POS4Net.Common.appendLog(ex.Message + ex.StackTrace + "@@ ConfigurationUtility_Load @@ ConfigurationUtility"))
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, "Configuration Utlity", ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                else
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, "Configuration Utlity", ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Creates a tooltip separate from the ToolTip component that InitializeComponent creates.
        /// Its delays are in milliseconds: it appears after 1 second, stays for 10 seconds, and
        /// reappears after half a second when moving between controls. ShowAlways makes it show
        /// even while the form is inactive. Its text starts empty and is set by
        /// DeviceNamesCombo_SelectedIndexChanged.
        /// </summary>
        public void ApplyToolTip()
        {
            try
            {
                ComboBoxToolTip = new ToolTip();
                ComboBoxToolTip.AutoPopDelay = 10000;
                ComboBoxToolTip.InitialDelay = 1000;
                ComboBoxToolTip.ReshowDelay = 500;
                ComboBoxToolTip.ShowAlways = true;
                ComboBoxToolTip.SetToolTip(DeviceNamesCombo, "");
            }
            catch (Exception ex)
            {
                if (POS4Net.Common.appendLog(ex.Message + ex.StackTrace + "@@ ApplyToolTip @@ BasicView"))
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, objResMan.GetString("About_validation_utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                else
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("About_validation_utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets the thread culture from the current Windows region and loads the resource set.
        /// Every branch uses the same English resource base name. Only the People's Republic of
        /// China branch differs: it sets zh-CN as culture and UI culture, so ResourceManager looks
        /// for a zh-CN satellite first and falls back to the neutral resources. The method then
        /// localizes the form, group and menu texts, loads the string fields and sets the Previous*
        /// baselines.
        /// </summary>
        private void PerformInitialSettings()
        {
            System.Globalization.CultureInfo objCultureInfo;
            // RegionInfo.CurrentRegion follows the region chosen in Windows settings. Its
            // EnglishName is compared with the two texts below, and any other region takes the
            // default branch.
            System.Globalization.RegionInfo objRegion = System.Globalization.RegionInfo.CurrentRegion;
            string RegionEngName = objRegion.EnglishName;

            switch (RegionEngName)
            {
                case "United States":
                    {
                        objCultureInfo = new System.Globalization.CultureInfo("en-US");
                        System.Threading.Thread.CurrentThread.CurrentCulture = objCultureInfo;
                        System.Threading.Thread.CurrentThread.CurrentUICulture = objCultureInfo;
                        objResMan = new ResourceManager("ConfigurationUtility.ResxFiles.EnglishResource", Assembly.GetExecutingAssembly());
                        break;
                    }

                case "People's Republic of China":
                    {
                        objCultureInfo = new System.Globalization.CultureInfo("zh-CN");
                        System.Threading.Thread.CurrentThread.CurrentCulture = objCultureInfo;
                        System.Threading.Thread.CurrentThread.CurrentUICulture = objCultureInfo;
                        objResMan = new ResourceManager("ConfigurationUtility.ResxFiles.EnglishResource", Assembly.GetExecutingAssembly());
                        break;
                    }

                default:
                    {
                        objCultureInfo = new System.Globalization.CultureInfo("en-US");
                        System.Threading.Thread.CurrentThread.CurrentCulture = objCultureInfo;
                        System.Threading.Thread.CurrentThread.CurrentUICulture = objCultureInfo;
                        objResMan = new ResourceManager("ConfigurationUtility.ResxFiles.EnglishResource", Assembly.GetExecutingAssembly());
                        break;
                    }
            }
            
            // Title and captions are replaced at run time, so the texts set in InitializeComponent
            // are shown only until Load runs.
            this.Text = objResMan.GetString("Config_Utility");
            

            // Kept in fields because later handlers compare control texts with these values on
            // every selection.
            RS232 = objResMan.GetString("RS232Connection");
            USBSerial = objResMan.GetString("USBSerialConnection");
            USBHID = objResMan.GetString("USBHIDConnection");
          
            SELECT = objResMan.GetString("SELECT");
            ImageScanner = objResMan.GetString("ImageScanner");
            Scanner = objResMan.GetString("Scanner");
            EnterName = objResMan.GetString("EnterName");
            NoDeviceSelected = objResMan.GetString("NoDeviceSelected");
            AddDeviceStringValidationMsg = objResMan.GetString("AddDeviceStringValidationMsg");
            EnterValue = objResMan.GetString("EnterValue");
            TimeoutDefault = objResMan.GetString("TimeoutDefault");
            InfiniteTimeoutDefault = objResMan.GetString("InfiniteTimeoutDefault");

            DeviceFiles.Text = objResMan.GetString("DeviceFiles");
            ConnectionSettings.Text = objResMan.GetString("AutoDetectSettings");
            ServiceObjectSettings.Text = objResMan.GetString("ServiceObjectSettings");
            InfinteTimeoutLabel.Text = objResMan.GetString("InfinteTimeoutLabel");
            CommandTimeoutLabel.Text = objResMan.GetString("CommandTimeoutLabel");
            PortLabel.Text = objResMan.GetString("PortLabel");
            AutoDetectLabel.Text = objResMan.GetString("AutoDetectLabel");
            RemoveButton.Text = objResMan.GetString("RemoveButton");
            ModifyButton.Text = objResMan.GetString("ModifyButton");
            ValidationUtilityButton.Text = objResMan.GetString("ValidationUtilityButton");
            AddDeviceButton.Text = objResMan.GetString("AddDeviceButton");
            helpToolStripMenuItem.Text = objResMan.GetString("helpToolStripMenuItem");
            aboutConfigiurationUtilityToolStripMenuItem.Text = objResMan.GetString("aboutConfigiurationUtilityToolStripMenuItem");
            configurationUtilityHelpToolStripMenuItem.Text = objResMan.GetString("configurationUtilityHelpToolStripMenuItem");
            validationUtilityToolStripMenuItem.Text = objResMan.GetString("validationUtilityToolStripMenuItem");
            viewToolStripMenuItem.Text = objResMan.GetString("viewToolStripMenuItem");
            fileToolStripMenuItem.Text = objResMan.GetString("fileToolStripMenuItem");
            deviceToolStripMenuItem.Text = objResMan.GetString("deviceToolStripMenuItem");
            addDeviceToolStripMenuItem.Text = objResMan.GetString("addDeviceToolStripMenuItem");
            modifyToolStripMenuItem.Text = objResMan.GetString("modifyToolStripMenuItem");
            removeToolStripMenuItem.Text = objResMan.GetString("removeToolStripMenuItem");
            exitToolStripMenuItem.Text = objResMan.GetString("exitToolStripMenuItem");

            // These tooltips are attached to the ToolTip component from InitializeComponent;
            // ApplyToolTip's separate tooltip serves only the device name combo.
            ToolTip.SetToolTip(ValidationUtilityButton, objResMan.GetString("Tooltip_ValidationUtilityButton"));
            ToolTip.SetToolTip(AddDeviceButton, objResMan.GetString("Tooltip_Adddevicebutton"));
            ToolTip.SetToolTip(RemoveButton, objResMan.GetString("Tooltip_Removedevicebutton"));
            ToolTip.SetToolTip(ModifyButton, objResMan.GetString("Tooltip_ModifyButton"));
            // Baselines for change detection: no device type and no device are loaded yet.
            PreviousDeviceType = objResMan.GetString("SELECT");
            PreviousConnectionType = RS232;
            PreviousDevName = SELECT;
        }

        private void EditRemoveRadio_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns the form to its empty state for the current mode. It enables the menu items that
        /// match the checked radio, selects the type placeholder and refills the name list. It also
        /// hides the weight unit controls, selects auto detect "True" and reloads the default
        /// timeouts. Selecting index 0 from code does not raise SelectionChangeCommitted, so
        /// callers reset PreviousDeviceType themselves afterwards.
        /// </summary>
        private void SetResetDefaultValues()
        {
            try
            {
                if (AddDeviceRadio.Checked)
                {
                    addDeviceToolStripMenuItem.Enabled = true;
                    modifyToolStripMenuItem.Enabled = false;
                    removeToolStripMenuItem.Enabled = false;
                }

                else if (EditRemoveRadio.Checked)
                {
                    addDeviceToolStripMenuItem.Enabled = false;
                    modifyToolStripMenuItem.Enabled = true;
                    removeToolStripMenuItem.Enabled = true;
                }

                // Index 0 is the SELECT entry that BindDeviceTypes adds first.
                DeviceTypeCombo.SelectedIndex = 0;
                // With the placeholder type selected, BindLogicalNames asks the XML store for
                // names of that text. Its SelectedIndex assignment also raises
                // DeviceNamesCombo_SelectedIndexChanged.
                GetDeviceNames();

                if (DeviceTypeCombo.SelectedItem.ToString() == SELECT)
                {
                    DeviceNameTextBox.Text = NoDeviceSelected;
                    DeviceNameTextBox.Enabled = false;
                    DeviceNamesCombo.Text = NoDeviceSelected;
                    DeviceNamesCombo.Enabled = false;
                }
                WeightUnitlabel.Hide();
                WeightUnitCombo.Hide();
                // The text box always ends with the EnterName placeholder, whatever the branch
                // above wrote. DeviceNameTextBox_Enter clears the placeholder when the box gains
                // focus.
                DeviceNameTextBox.Text = EnterName;
                // Index 0 is "True". When the index actually changes,
                // ConnectionTypeCombo_SelectedIndexChanged disables the port box.
                ConnectionTypeCombo.SelectedIndex = 0;
                USBDeviceCombo.Text = SELECT;
                // Passing USBHID also puts the SELECT text back into the port box before the
                // timeout lists are refilled.
                ResetConnectionvalues(USBHID);
            }

            catch (Exception ex)
            {
                if (POS4Net.Common.appendLog(ex.Message + ex.StackTrace + "@@ SetResetDefaultValues @@ ConfigurationUtility"))
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                else
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
            }
        }

        private void AddDeviceRadio_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Switches the visible controls between modes. The name text box and the name combo sit at
        /// the same spot in the group, and exactly one of them is made visible. Add mode shows the
        /// text box for entering a new name; edit mode shows the combo for picking an existing one.
        /// The Add button and the Modify/Remove pair swap in the same way.
        /// </summary>
        private void RadioButtonOperations()
        {
            if (AddDeviceRadio.Checked)
            {
                ModifyButton.Visible = false;
                RemoveButton.Visible = false;
                AddDeviceButton.Visible = true;
                DeviceNamesCombo.Visible = false;
                DeviceNameTextBox.Visible = true;
                addDeviceToolStripMenuItem.Enabled = true;
                modifyToolStripMenuItem.Enabled = false;
                removeToolStripMenuItem.Enabled = false;
            }
            else if (EditRemoveRadio.Checked)
            {
                ModifyButton.Visible = true;
                RemoveButton.Visible = true;
                AddDeviceButton.Visible = false;
                
                DeviceNamesCombo.Visible = true;
                
                DeviceNameTextBox.Visible = false;
                addDeviceToolStripMenuItem.Enabled = false;
                modifyToolStripMenuItem.Enabled = true;
                removeToolStripMenuItem.Enabled = true;
            }
        }

        private void DeviceTypeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void aboutConfigiurationUtilityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutConfigurationUtility objAboutConfigurationUtility = new AboutConfigurationUtility();
            objAboutConfigurationUtility.ShowDialog();
        }

        private void ConnectionTypeCombo_SelectionChangeCommitted(object sender, EventArgs e)
        { }

        private void Enablecontrols(string SelectedConnection)
        {
            if (SelectedConnection == RS232)
            {
            }
            else if (SelectedConnection == USBHID)
            {
            }
            else if (SelectedConnection == USBSerial)
            {
            }
        }

        /// <summary>
        /// Refills each timeout combo with one default item and selects it. Afterwards each list
        /// holds exactly that item, and any marker item is gone. Only the USBHID case also changes
        /// the port box; the other connection names get only the timeout reset.
        /// </summary>
        private void ResetConnectionvalues(string PresentConnection)
        {

            if (PresentConnection == RS232)
            {
            }
            else if (PresentConnection == USBSerial)
            {
            }
            else if (PresentConnection == USBHID)
            {
                USBDeviceCombo.Text = SELECT;
            }
            // Clearing first keeps repeated resets from piling up several default items.
            if (CommandTimeoutCombo.Items.Count != 0)
                CommandTimeoutCombo.Items.Clear();
            if (InfiniteTimeoutCombo.Items.Count != 0)
                InfiniteTimeoutCombo.Items.Clear();
            CommandTimeoutCombo.Items.Add(TimeoutDefault);
            InfiniteTimeoutCombo.Items.Add(InfiniteTimeoutDefault);
            CommandTimeoutCombo.SelectedIndex = 0;
            InfiniteTimeoutCombo.SelectedIndex = 0;
        }

        /// <summary>
        /// Acts only when leaving edit mode, that is when RadioButtonStatus is 2. If the device
        /// shown has unsaved changes, the user chooses. Yes saves, and switches only if storage
        /// then matches the controls. No drops the changes and switches. Cancel stays in edit mode.
        /// By the time Click runs this radio is already checked, so staying means checking
        /// EditRemoveRadio again.
        /// </summary>
        private void AddDeviceRadio_Click(object sender, EventArgs e)
        {
            try
            {
                if (RadioButtonStatus != 1)
                {
                    if (IsSettingsChangedOnRadioChanged())
                    {
                        DialogResult ResultMessageBox;
                        // Unlike the other save prompts, the default answer here is the first
                        // button, Yes.
                        ResultMessageBox = ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_DO_YOU_WANT_TO_SAVE_SETTINGS, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.YesNoCancel, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation, ValidationUtilityMessageBox.ConfigurationMessageDefaultAction.Button1);

                        if (ResultMessageBox == DialogResult.Yes)
                        {
                            // Re-checked before saving because the click has already moved the
                            // check to AddDeviceRadio. If the save fails, the form stays in edit
                            // mode with the user's values.
                            EditRemoveRadio.Checked = true;
                            IsValueAltered = false;
                            SavingModifiedDeviceSettings(DeviceTypeCombo.Text, DeviceNamesCombo.Text);

                            // Asks storage again: a save that failed validation leaves
                            // differences, and the switch is skipped.
                            if (!IsSettingsChangedOnRadioChanged())
                            {
                                AddDeviceRadio.Checked = true;
                                RadioButtonOperations();
                                SetResetDefaultValues();
                                // SetResetDefaultValues selects the placeholder from code, which
                                // does not update these baselines, so they are set here.
                                PreviousDeviceType = SELECT;
                                PreviousDevName = SELECT;
                                RadioButtonStatus = 1;
                            }
                        }

                        else if (ResultMessageBox == DialogResult.No)
                        {
                            RadioButtonOperations();
                            SetResetDefaultValues();
                            PreviousDeviceType = SELECT;
                            PreviousDevName = SELECT;
                            RadioButtonStatus = 1;
                        }

                        else
                        {
                            EditRemoveRadio.Checked = true;
                        }
                    }

                    else
                    {
                        RadioButtonOperations();
                        SetResetDefaultValues();
                        PreviousDeviceType = SELECT;
                        PreviousDevName = SELECT;
                        RadioButtonStatus = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                if (POS4Net.Common.appendLog(ex.Message + ex.StackTrace + "@@ AddDeviceRadio_Click @@ ConfigurationUtility"))
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                else
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Switches to edit mode only when coming from add mode. No save prompt is needed, because
        /// add mode has no stored device to compare with. PreviousDeviceType is reset on every
        /// click, even when the mode does not change.
        /// </summary>
        private void EditRemoveRadio_Click(object sender, EventArgs e)
        {
            try
            {
                PreviousDeviceType = SELECT;
                if (RadioButtonStatus == 1)
                {
                    RadioButtonStatus = 2;
                    RadioButtonOperations();
                    SetResetDefaultValues();
                }
            }
            catch (Exception ex)
            {
                if (POS4Net.Common.appendLog(ex.Message + ex.StackTrace + "@@ EditRemoveRadio_Click @@ ConfigurationUtility"))
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                else
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs only when the user commits a device type. Picking the type already set up again,
        /// compared without regard to case, does nothing. Otherwise it prepares the name controls
        /// for the type. Scale and the Scanner resource text enable the names and set their service
        /// object name, and Scale also shows the weight unit. SELECT disables the names, and any
        /// other type is marked as not supported.
        /// </summary>
        private void DeviceTypeCombo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // Drops marker items left over from a previously loaded device before the lists
                // are reset.
                RemoveImproperValuesFromDropdown();

                if (DeviceTypeCombo.SelectedItem.ToString().ToUpper() != PreviousDeviceType.ToUpper())
                {
                    InitializeSo(this.DeviceTypeCombo.Text);
                    // Scale is compared with a literal, while Scanner is compared with the
                    // resource text.
                    if (DeviceTypeCombo.SelectedItem.ToString() == "Scale")
                    {
                        // Shared static value in POS4Net.Common, set here to the service object
                        // name for the chosen type.
                        POS4Net.Common.SONAME = "HoneywellScaleSO";
                        DeviceNameTextBox.Enabled = true;
                        DeviceNameTextBox.Text = EnterName;
                        DeviceNamesCombo.Enabled = true;
                        GetDeviceNames();
                        ResetConnectionvalues(RS232);
                        WeightUnitlabel.Show();
                        WeightUnitCombo.Show();
                        // Index 0 is "English", the first item added in InitializeComponent.
                        WeightUnitCombo.SelectedIndex = 0;
                    }
                    else if (DeviceTypeCombo.SelectedItem.ToString() == Scanner)
                    {
                        POS4Net.Common.SONAME = "HoneywellScannerSO";
                        DeviceNameTextBox.Enabled = true;
                        DeviceNameTextBox.Text = EnterName;
                        DeviceNamesCombo.Enabled = true;
                        GetDeviceNames();
                        ResetConnectionvalues(RS232);
                        WeightUnitlabel.Hide();
                        WeightUnitCombo.Hide();
                    }
                    else if (DeviceTypeCombo.SelectedItem.ToString() == SELECT)
                    {
                        DeviceNameTextBox.Text = EnterName;
                        DeviceNameTextBox.Enabled = false;
                        // Built directly rather than through BindLogicalNames, so the list holds
                        // only the no-device text.
                        DeviceNamesCombo.Items.Clear();
                        DeviceNamesCombo.Items.Add(NoDeviceSelected);
                        DeviceNamesCombo.Text = NoDeviceSelected;
                        DeviceNamesCombo.Enabled = false;
                        ResetConnectionvalues(RS232);
                        WeightUnitlabel.Hide();
                        WeightUnitCombo.Hide();
                    }
                    else
                    {
                        // Fixed English text, not taken from resources. Names are still loaded so
                        // that existing entries of this type can be listed.
                        DeviceNameTextBox.Text = "Device Not Supported";
                        DeviceNameTextBox.Enabled = false;
                        GetDeviceNames();
                        WeightUnitlabel.Hide();
                        WeightUnitCombo.Hide();
                       
                    }
                    PreviousDeviceType = DeviceTypeCombo.SelectedItem.ToString();
                    // This final reset also puts SELECT back into the port box, which the RS232
                    // calls above do not do.
                    ResetConnectionvalues(USBHID);
                }
            }
            
            catch (Exception ex)
            {
                if (POS4Net.Common.appendLog(ex.Message + ex.StackTrace + "@@ DeviceTypeCombo_SelectionChangeCommitted @@ Configuration Utility"))
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                else
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Validates the add-mode inputs in a fixed order and stops at the first failure, showing a
        /// message and focusing the control at fault. The order is: device type, name, both
        /// timeouts present, name not made only of spaces, then a port. A valid entry is registered
        /// in the POS device manager and then written to the XML store. Only when both succeed is
        /// the form reset and the change broadcast. The button is disabled while this runs and
        /// re-enabled on every exit path, including exceptions.
        /// </summary>
        private void AddDeviceButton_Click(object sender, EventArgs e)
        {
            try
            {
                AddDeviceButton.Enabled = false;
                
                // Index 0 is the SELECT placeholder.
                if (DeviceTypeCombo.SelectedIndex != 0)
                {
                    // The literals here are the English placeholder texts. An empty name is
                    // rejected here, before CheckDevicenameFormat runs.
                    if (DeviceNameTextBox.Text != "" && DeviceNameTextBox.Text != "No device selected" && DeviceNameTextBox.Text != "Enter the name")
                    {
                        if (CommandTimeoutCombo.Text != "")
                        {
                            if (InfiniteTimeoutCombo.Text != "")
                            {
                                // Rejects names made only of spaces: "  " gives 0 and " a" gives
                                // 1.
                                if (CheckDevicenameFormat() == 1)
                                {
                                    // Passes when auto detect has disabled the port box, or when a
                                    // port other than index 0 is chosen. A port typed by hand that
                                    // is not in the list has SelectedIndex -1, so it also passes
                                    // unless its text is SELECT.
                                    if ((!USBDeviceCombo.Enabled) || (USBDeviceCombo.Enabled && USBDeviceCombo.SelectedIndex!=0 && USBDeviceCombo.Text.Trim()!=SELECT))
                                    {
                                        //For USB devices
                                        if (ConnectionTypeCombo.Text == "False" && USBDeviceCombo.Text.ToUpper() == "HID1")
                                        {
                                            // HID1 with auto detect off: the port is not checked
                                            // with validateAvailablePorts, and HID1 is stored as
                                            // the port.
                                            if (CheckDevicenameUniqueness(DeviceNameTextBox.Text, DeviceTypeCombo.Text))
                                            {
                                                // Both checks must pass. && skips the max timeout
                                                // check when the command timeout fails, so only one
                                                // message appears.
                                                if (VerifyTimeOut(CommandTimeoutCombo.Text, 1) && VerifyTimeOut(InfiniteTimeoutCombo.Text, 2))
                                                {
                                                    try
                                                    {
                                                        // The device manager entry is created first; the XML
                                                        // settings are written only if that succeeds.
                                                        if (POS4Net.Common.addLogicalNameInPOSDM(DeviceTypeCombo.Text, DeviceNameTextBox.Text, USBDeviceCombo.Text.ToUpper(), ""))
                                                        {
                                                            if (POS4Net.Common.creatingDeviceSettingInXML
                                                                (DeviceNameTextBox.Text, DeviceTypeCombo.Text,
                                                                 InfiniteTimeoutCombo.Text, CommandTimeoutCombo.Text,
                                                                 "True", ConnectionTypeCombo.Text, USBDeviceCombo.Text,
                                                                 this.WeightUnitCombo.Text)==true
                                                                )
                                                            {
                                                                ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_DEVICE_NAME + DeviceNameTextBox.Text + POS4Net.Common.MSG_DEVICE_NAME_ADDED_SUCESS, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Information);
                                                                SetResetDefaultValues();
                                                                PreviousDeviceType = objResMan.GetString("SELECT");
                                                                // Broadcast so other windows registered for the same
                                                                // message can refresh. PostMessage does not wait for
                                                                // them.
                                                                msg = RegisterWindowMessage(msgstr);
                                                                PostMessage(HWND_BROADCAST, msg, IntPtr.Zero, IntPtr.Zero);
                                                            }
                                                            else
                                                            {
                                                                ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_DEVICE_NAME + DeviceNameTextBox.Text + POS4Net.Common.MSG_DEVICE_NAME_CANNOT_ADDED_SUCESS, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_DEVICE_NAME + DeviceNameTextBox.Text + POS4Net.Common.MSG_DEVICE_NAME_CANNOT_ADDED_SUCESS, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation);
                                                        }
                                                    }
                                                    catch (PosControlException fp)
                                                    {
                                                        ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(fp.Message, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        if (POS4Net.Common.appendLog(ex.Message + "@@ AddDeviceButton_Click @@ Configuration Utility"))
                                                            ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                                                        else
                                                            ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_DEVICE_UNNAME_EXIST, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                                                DeviceNameTextBox.Focus();
                                            }
                                        }
                                        else if (ConnectionTypeCombo.Text == "False" && USBDeviceCombo.Text != "HID1")
                                        {
                                            // Any other port with auto detect off.
                                            // validateAvailablePorts must return false before
                                            // anything is written; a true result shows
                                            // MSG_DEV_ALREADY_CONFIG_AUTODETECT instead.
                                            if (CheckDevicenameUniqueness(DeviceNameTextBox.Text, DeviceTypeCombo.Text))
                                            {
                                                if (VerifyTimeOut(CommandTimeoutCombo.Text, 1) && VerifyTimeOut(InfiniteTimeoutCombo.Text, 2))
                                                {
                                                    try
                                                    {
                                                        // The same port text is used throughout: trimmed and
                                                        // upper-cased for the device manager, as typed for
                                                        // the XML store.
                                                        if (!POS4Net.Common.validateAvailablePorts(USBDeviceCombo.Text.Trim(), DeviceNameTextBox.Text, DeviceTypeCombo.Text))
                                                        {
                                                            if (POS4Net.Common.addLogicalNameInPOSDM(DeviceTypeCombo.Text, DeviceNameTextBox.Text, USBDeviceCombo.Text.Trim().ToUpper(), ""))
                                                            {
                                                                if (POS4Net.Common.creatingDeviceSettingInXML
                                                                    (DeviceNameTextBox.Text, DeviceTypeCombo.Text,
                                                                     InfiniteTimeoutCombo.Text,
                                                                     CommandTimeoutCombo.Text, "True",
                                                                     ConnectionTypeCombo.Text, USBDeviceCombo.Text,
                                                                     WeightUnitCombo.Text)==true
                                                                    )
                                                                {
                                                                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_DEVICE_NAME + DeviceNameTextBox.Text + POS4Net.Common.MSG_DEVICE_NAME_ADDED_SUCESS, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Information);
                                                                    SetResetDefaultValues();
                                                                    PreviousDeviceType = objResMan.GetString("SELECT");
                                                                    msg = RegisterWindowMessage(msgstr);
                                                                    PostMessage(HWND_BROADCAST, msg, IntPtr.Zero, IntPtr.Zero);
                                                                }
                                                                else
                                                                {
                                                                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_DEVICE_NAME + DeviceNameTextBox.Text + POS4Net.Common.MSG_DEVICE_NAME_CANNOT_ADDED_SUCESS, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Information);
                                                                }
                                                            }
                                                            else
                                                                ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_DEVICE_NAME + DeviceNameTextBox.Text + POS4Net.Common.MSG_DEVICE_NAME_CANNOT_ADDED_SUCESS, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Information);

                                                        }
                                                        else
                                                        {
                                                            ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_DEV_ALREADY_CONFIG_AUTODETECT, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                                                        }
                                                    }
                                                    catch (PosControlException fp)
                                                    {
                                                        ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(fp.Message, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Information);
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        if (POS4Net.Common.appendLog(ex.Message + "@@ AddDeviceButton_Click @@ Configuration Utility"))
                                                            ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                                                        else
                                                            ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_DEVICE_NAME_EXIST, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                                                DeviceNameTextBox.Focus();
                                            }
                                        }
                                        else
                                        {
                                            // Auto detect "True" leaves the port box disabled, so
                                            // COM1 is used as the port for the availability check
                                            // and for both stores.
                                            if (CheckDevicenameUniqueness(DeviceNameTextBox.Text, DeviceTypeCombo.Text))
                                            {
                                                if (VerifyTimeOut(CommandTimeoutCombo.Text, 1) && VerifyTimeOut(InfiniteTimeoutCombo.Text, 2))
                                                {
                                                    try
                                                    {
                                                        if (!POS4Net.Common.validateAvailablePorts("COM1", DeviceNameTextBox.Text, DeviceTypeCombo.Text))
                                                        {
                                                            if (POS4Net.Common.addLogicalNameInPOSDM(DeviceTypeCombo.Text, DeviceNameTextBox.Text, "COM1", ""))
                                                            {
                                                                if (POS4Net.Common.creatingDeviceSettingInXML(DeviceNameTextBox.Text, DeviceTypeCombo.Text, InfiniteTimeoutCombo.Text, CommandTimeoutCombo.Text, "True", ConnectionTypeCombo.Text, "COM1", this.WeightUnitCombo.Text)==true)
                                                                {
                                                                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_DEVICE_NAME + DeviceNameTextBox.Text + POS4Net.Common.MSG_DEVICE_NAME_ADDED_SUCESS, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Information);
                                                                    SetResetDefaultValues();
                                                                    PreviousDeviceType = objResMan.GetString("SELECT");
                                                                    msg = RegisterWindowMessage(msgstr);
                                                                    PostMessage(HWND_BROADCAST, msg, IntPtr.Zero, IntPtr.Zero);
                                                                }
                                                                else
                                                                {
                                                                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_DEVICE_NAME + DeviceNameTextBox.Text + POS4Net.Common.MSG_DEVICE_NAME_CANNOT_ADDED_SUCESS, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Information);
                                                                }
                                                            }
                                                            else
                                                                ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_DEVICE_NAME + DeviceNameTextBox.Text + POS4Net.Common.MSG_DEVICE_NAME_CANNOT_ADDED_SUCESS, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Information);
                                                        }
                                                        else
                                                        {
                                                            ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_DEV_ALREADY_CONFIG_AUTODETECT, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                                                        }
                                                    }
                                                    catch (PosControlException fp)
                                                    {
                                                        ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(fp.Message, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Information);
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        if (POS4Net.Common.appendLog(ex.Message + "@@ AddDeviceButton_Click @@ Configuration Utility"))
                                                            ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                                                        else
                                                            ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_DEVICE_NAME_EXIST, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                                                DeviceNameTextBox.Focus();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Chooses the message that explains the port failure: the
                                        // SELECT text gets the select-a-port message, anything
                                        // else gets the invalid-port one.
                                        if (USBDeviceCombo.Enabled && USBDeviceCombo.Text.Trim()==SELECT)
                                        {
                                            ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_SELECT_PORT_NO, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                                          }
                                        else
                                        {
                                            ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_SELECT_VALID_PORT, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                                        }
                                        USBDeviceCombo.Focus();
                                    }
                                }
                                else
                                {
                                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_DEVICE_NAME_NOT_IN_FORMAT, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                                    DeviceNameTextBox.Focus();
                                }
                            }
                            else
                            {
                                ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_VALID_MAX_TIMEOUT, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation);
                                InfiniteTimeoutCombo.Focus();
                            }
                        }
                        else
                        {
                            ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_VALID_TIMEOUT, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation);
                            CommandTimeoutCombo.Focus();
                        }
                    }
                    else
                    {
                        ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_VALID_DEVICE_NAME, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation);
                        DeviceNameTextBox.Focus();
                    }
                }
                else
                {
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_VALID_DEVICE_TYPE, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Information);
                    DeviceTypeCombo.Focus();
                }
                // Reached after every validation outcome; the catch below re-enables the button
                // when an exception escapes.
                AddDeviceButton.Enabled = true;
            }
            catch (Exception ex)
            { AddDeviceButton.Enabled = true;
            if(POS4Net.Common.appendLog(ex.Message + ex.StackTrace + "@@ AddDeviceButton_Click @@ Configuration Utility"))
                ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
            else
                ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns 0 when the name consists only of space characters, and 1 otherwise. For example,
        /// "   " counts 3 spaces, equal to its length of 3, and gives 0. "a b" counts 1 space out
        /// of 3 and gives 1. Only ' ' is counted, so a name made of tabs passes. Errors are logged
        /// and give 0.
        /// </summary>
        private int CheckDevicenameFormat()
        {
            try
            {
                int SpaceCount = 0;
                string EnteredName = DeviceNameTextBox.Text;
                EnteredName.ToCharArray(0, 1);
                foreach (char ch in EnteredName)
                {
                    if (ch == ' ')
                    {
                        SpaceCount = SpaceCount + 1;
                    }
                }
                if (SpaceCount == EnteredName.Length)
                    return 0;
                else
                    return 1;
            }
            catch (Exception ex)
            {
                if (POS4Net.Common.appendLog(ex.Message + ex.StackTrace + "@@ CheckDevicenameFormat @@ Configuration Utility"))
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                else
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                return 0;
            }
        }

        /// <summary>
        /// Returns the result of checkDeviceNames, and callers treat true as a name that is free
        /// for this type. Errors return false, so the add is refused.
        /// </summary>
        private bool CheckDevicenameUniqueness(string EnteredDeviceName, string DeviceType)
        {
            try
            {
                POS4Net.Common objPOS4Net = new POS4Net.Common();
                return objPOS4Net.checkDeviceNames(EnteredDeviceName, DeviceType);
            }
            catch (Exception ex)
            {
                if (POS4Net.Common.appendLog(ex.Message + ex.StackTrace + "@@ CheckDevicenameUniqueness @@ Configuration Utility"))
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                else
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Removes the selected device after a confirmation whose default answer is No. It requires
        /// a real type and a real name; index 0 of the name combo holds the SELECT or no-device
        /// entry. The device manager entry is removed first, and the XML entry only after that
        /// succeeds.
        /// </summary>
        private void RemoveButton_Click(object sender, EventArgs e)
        {
            try
            {
                RemoveButton.Enabled = false;
                DialogResult Result;
                if (DeviceTypeCombo.SelectedIndex != 0)
                {
                    if (DeviceNamesCombo.Text != "" && DeviceNamesCombo.Text != "No device selected" && DeviceNamesCombo.Text != "Enter the name" && (DeviceNamesCombo.SelectedIndex != 0))
                    {
                        Result = ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_ARE_YOU_SURE_REMOVE + DeviceNamesCombo.Text + " ? ", objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.YesNo, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation, ValidationUtilityMessageBox.ConfigurationMessageDefaultAction.Button2);
                        if (Result == DialogResult.Yes)
                        {
                            try
                            {
                                if (POS4Net.Common.deleteLogicalNameFrmPOSDM(DeviceTypeCombo.Text, DeviceNamesCombo.Text) == true)
                                {
                                    if (POS4Net.Common.removingDeviceSettingInXML(DeviceNamesCombo.Text, DeviceTypeCombo.Text))
                                    {
                                        ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_DEVICE_NAME + DeviceNamesCombo.Text + POS4Net.Common.MSG_DEVICE_NAME_DELETED_SUCESS, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Information);

                                        // Cleared before SetResetDefaultValues. The name-combo
                                        // event that SetResetDefaultValues raises then does not
                                        // compare the controls with the deleted device.
                                        PreviousDevName = SELECT;
                                        SetResetDefaultValues();
                                        PreviousDeviceType = objResMan.GetString("SELECT");
                                        msg = RegisterWindowMessage(msgstr);
                                        PostMessage(HWND_BROADCAST, msg, IntPtr.Zero, IntPtr.Zero);
                                    }
                                    else
                                    {
                                        ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_DEVICE_NAME + DeviceNamesCombo.Text + POS4Net.Common.MSG_DEVICE_NAME_CANNOT_DELETED_SUCESS, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation);
                                    }
                                }
                                else
                                {
                                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_DEVICE_NAME + DeviceNamesCombo.Text + POS4Net.Common.MSG_DEVICE_NAME_CANNOT_DELETED_SUCESS, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation);
                                }
                            }
                            catch (PosControlException fp)
                            {
                                ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(fp.Message, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK,ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation);
                            }
                            catch (Exception ex)
                            {
                                if (POS4Net.Common.appendLog(ex.Message + ex.StackTrace + "@@ RemoveButton_Click @@ Configuration Utility"))
                                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                                else
                                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                            }
                        }
                    }
                    else
                        ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_SELECT_VALID_DEVICE_NAME, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation);
                }
                else
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_VALID_DEVICE_TYPE, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation);
                // Re-enabled here after every outcome, and in the catch below after exceptions.
                RemoveButton.Enabled = true;
            }
            catch (Exception ex)
            {
                RemoveButton.Enabled = true;
                if (POS4Net.Common.appendLog(ex.Message + ex.StackTrace + "@@ RemoveButton_Click @@ Configuration Utility"))
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                else
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
            }
        }

        private void ValidationUtilityButton_Click(object sender, EventArgs e)
        {
            ShowValidationUtility();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            aboutConfigiurationUtilityToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Exits, first asking to save when edit mode shows unsaved changes; the default answer is
        /// Cancel. Yes saves, and exits only if storage then matches the controls. No exits without
        /// saving.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CheckSettingChangesBeforeExit())
            {
                DialogResult Result;
                Result = ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_DO_YOU_WANT_TO_SAVE_SETTINGS, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.YesNoCancel, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation, ValidationUtilityMessageBox.ConfigurationMessageDefaultAction.Button3);

                if (Result == DialogResult.Yes)
                {
                    IsValueAltered = false;
                    SavingModifiedDeviceSettings(DeviceTypeCombo.Text, DeviceNamesCombo.Text);

                    // A failed save leaves differences, so the window stays open with the user's
                    // values.
                    if (!CheckSettingChangesBeforeExit())
                    {
                        Application.Exit();
                    }
                }
                else if (Result == DialogResult.Cancel)
                {
                    return;
                }
                else
                {
                    Application.Exit();
                }
            }
            else
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// Clears the EnterName placeholder when the box gains focus so the user types into an
        /// empty box; any other text is kept.
        /// </summary>
        private void DeviceNameTextBox_Enter(object sender, EventArgs e)
        {
            try
            {
                if (DeviceNameTextBox.Text == EnterName)
                    DeviceNameTextBox.Text = "";
            }
            catch (Exception ex)
            {
                if (POS4Net.Common.appendLog(ex.Message + ex.StackTrace + "@@ DeviceNameTextBox_Enter @@ Configuration Utility"))
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                else
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Refreshing the name list always goes through BindLogicalNames.
        /// </summary>
        private void GetDeviceNames()
        {
           
            BindLogicalNames();
        }

        /// <summary>
        /// The Device menu items call the button handlers, so the same validation runs. The menu
        /// items' enabled state, set per mode, decides which of them can be used.
        /// </summary>
        private void addDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddDeviceButton_Click(sender, e);
        }

        private void modifyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ModifyButton_Click(sender, e);
        }

        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveButton_Click(sender, e);
        }

        /// <summary>
        /// Saves edit-mode changes for the selected device. Marker items block the save, and the
        /// first control showing one gets a message and focus. When HID1 is chosen, the device
        /// manager has no hardware path for the device, and a device of that type is attached, the
        /// device manager entry is updated before the comparison. Changes are then saved and
        /// broadcast; with no changes, a no-changes message is shown.
        /// </summary>
        private void ModifyButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (DeviceTypeCombo.SelectedIndex != 0)
                {
                    if (DeviceNamesCombo.Text != "" && DeviceNamesCombo.Text != "No device selected" && DeviceNamesCombo.Text != "Enter the name" && (DeviceNamesCombo.SelectedIndex != 0))
                    {
                        // Reset so that only the result of SavingModifiedDeviceSettings can set
                        // it.
                        IsValueAltered = false;

                        if (CheckforImproperValuesInDropDown() == false)
                        {
                            // The order of the conditions matters. The stored hardware path is
                            // looked up only for HID1, and the attached-device query runs only
                            // when that path is empty.
                            if ((USBDeviceCombo.Text == "HID1") && (POS4Net.Common.getDeviceHardwarePathFromPOSDM(DeviceTypeCombo.Text, DeviceNamesCombo.Text) == "" && POS4Net.WMIClasses.CheckAttachedPhyicalDevice(DeviceTypeCombo.Text) == true))
                            {
                                POS4Net.Common.modifyingDeviceSettingInPOSDM(DeviceNamesCombo.Text, DeviceTypeCombo.Text, this.ConnectionTypeCombo.Text, this.USBDeviceCombo.Text);
                            }


                            if (POS4Net.Common.isSettingsChanged(DeviceTypeCombo.Text, DeviceNamesCombo.Text, CommandTimeoutCombo.Text, InfiniteTimeoutCombo.Text, ConnectionTypeCombo.Text, USBDeviceCombo.Text.ToUpper(), this.WeightUnitCombo.Text))
                            {
                                SavingModifiedDeviceSettings(DeviceTypeCombo.Text, DeviceNamesCombo.Text);
                                // The broadcast follows the save call whatever the save's outcome.
                                msg = RegisterWindowMessage(msgstr);
                                PostMessage(HWND_BROADCAST, msg, IntPtr.Zero, IntPtr.Zero);
                            }
                            else
                            {
                                ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_NO_CHANGES_MADE, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation);
                            }
                        }
                        else
                        {
                            if (ConnectionTypeCombo.Text == POS4Net.Common.ERR_IMPORPER_VALUE_SET)
                            {
                                ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_INVALID_AUTODETECT, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation);
                                ConnectionTypeCombo.Focus();
                                IsValueAltered = false;
                            }
                            else if (USBDeviceCombo.Text == POS4Net.Common.ERR_IMPORPER_VALUE_SET)
                            {
                                ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_SELECT_VALID_PORT, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation);
                                USBDeviceCombo.Focus();
                                IsValueAltered = false;
                            }
                            else if (CommandTimeoutCombo.Text == POS4Net.Common.ERR_IMPORPER_VALUE_SET)
                            {
                                ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_GIVE_VALID_TIMEOUT_IN_NUMBERS, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation);
                                CommandTimeoutCombo.Focus();
                                IsValueAltered = false;
                            }
                            else if (InfiniteTimeoutCombo.Text == POS4Net.Common.ERR_IMPORPER_VALUE_SET)
                            {
                                ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_GIVE_VALID_MAX_TIMEOUT_IN_NUMBERS, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation);
                                InfiniteTimeoutCombo.Focus();
                                IsValueAltered = false;
                            }
                        }
                    }
                    else
                    {
                        ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_SELECT_VALID_DEVICE_NAME, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation);
                        DeviceNamesCombo.Focus();
                    }
                }
                else
                {
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_VALID_DEVICE_TYPE, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation);
                    DeviceTypeCombo.Focus();
                }
            }
            catch (Exception ex)
            {
                if (POS4Net.Common.appendLog(ex.Message + ex.StackTrace + "@@ ModifyButton_Click @@ Configuration Utility"))
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                else
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the help file named by HelpNamespace, or reports that it is missing.
        /// </summary>
        private void ConfigurationUtility_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            try
            {
                if (File.Exists(this.ConfigHelpProvider.HelpNamespace))
                {
                    Help.ShowHelp(this, this.ConfigHelpProvider.HelpNamespace);
                }
                else
                {
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_HELP_FOUND, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                if (POS4Net.Common.appendLog(ex.Message + ex.StackTrace + "@@ ConfigurationUtility_HelpRequested @@ Configuration Utility"))
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                else
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same check as above, but passes "CCG" as the keyword argument of Help.ShowHelp.
        /// </summary>
        private void HelpButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (File.Exists(this.ConfigHelpProvider.HelpNamespace))
                {
                    Help.ShowHelp(this, this.ConfigHelpProvider.HelpNamespace,"CCG");
                }
                else
                {
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_HELP_FOUND, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);

                }
            }
            catch (Exception ex)
            {
                if (POS4Net.Common.appendLog(ex.Message + ex.StackTrace + "@@ HelpButton_Click @@ Configuration Utility"))
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                else
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills the type list with the SELECT placeholder first, followed by the types from
        /// getDeviceTypes in the order returned. Index 0 is therefore always the placeholder, which
        /// other handlers test with SelectedIndex != 0. When getDeviceTypes returns null, only the
        /// placeholder is added and nothing is selected here.
        /// </summary>
        public void BindDeviceTypes()
        {
            try
            {
                DeviceTypeCombo.Items.Add(objResMan.GetString("SELECT"));
                string[] DeviceTypes = POS4Net.Common.getDeviceTypes();
                if (DeviceTypes != null)
                {
                    foreach (String DeviceType in DeviceTypes)
                    {
                        DeviceTypeCombo.Items.Add(DeviceType);
                    }
                    DeviceTypeCombo.SelectedIndex = 0;
                }
                else
                {
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg("No device types found", objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                if (POS4Net.Common.appendLog(ex.Message + ex.StackTrace + "@@ BindDeviceTypes @@ Configuration Utility"))
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                else
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rebuilds the name list for the selected type from the XML store. The combo is looked up
        /// by name in DeviceFiles.Controls and is the same object as the DeviceNamesCombo field.
        /// When names are found, the list holds the placeholder plus the names and is enabled. When
        /// none are found, it holds only IDS_NO_DEVICE_EXISTS and is disabled. Sorted is set in
        /// InitializeComponent, so items are kept in sorted order. Selecting index 0 at the end
        /// raises DeviceNamesCombo_SelectedIndexChanged.
        /// </summary>
        public void BindLogicalNames()
        {
            try
            {
                ComboBox DeviceNamesComboobj = (ComboBox)DeviceFiles.Controls["DeviceNamesCombo"];

                DeviceNamesComboobj.Items.Clear();
                DeviceNamesComboobj.Items.Add(objResMan.GetString("SELECT"));
                POS4Net.Common objPOS4Net = new POS4Net.Common();
                // With no type selected, SelectedItem is null and this line throws; the catch then
                // logs the error and disables the combo.
                ArrayList LogicalNames = objPOS4Net.getLogicalNamesFromXML(DeviceTypeCombo.SelectedItem.ToString().Trim());
                foreach (object objName in LogicalNames)
                {
                    DeviceNamesComboobj.Items.Add(objName.ToString());
                }

                if (LogicalNames.Count > 0)
                    DeviceNamesComboobj.Enabled = true;
                else
                {
                    DeviceNamesComboobj.Items.Clear();
                    DeviceNamesComboobj.Items.Add(POS4Net.Common.IDS_NO_DEVICE_EXISTS);
                    DeviceNamesComboobj.Enabled = false;
                }

                DeviceNamesComboobj.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                if (POS4Net.Common.appendLog(ex.Message + ex.StackTrace + "@@ BindLogicalNames @@ Configuration Utility"))
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                else
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                // After an error the combo is disabled, whatever items it holds at that point.
                this.DeviceNamesCombo.Enabled = false;
            }
        }

        private void validationUtilityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowValidationUtility();
        }

        /// <summary>
        /// Starts the companion validation tool. In edit mode with a real device whose controls
        /// differ from storage, the user is first asked to save: Cancel stops the launch, No
        /// continues, and Yes continues only when the save succeeds.
        /// </summary>
        public void ShowValidationUtility()
        {
            try
            {
                // Reset first because SavingModifiedDeviceSettings sets it true only on success,
                // and the Yes branch relies on that.
                LaunchValidationUtility = false;
                if (EditRemoveRadio.Checked)
                {
                    // Only a real device can have unsaved changes; placeholder entries go straight
                    // to the launch.
                    if (DeviceNamesCombo.SelectedIndex != 0 && DeviceNamesCombo.Text != POS4Net.Common.IDS_NO_DEVICE_SELECTED && DeviceNamesCombo.Text != POS4Net.Common.IDS_NO_DEVICE_EXISTS)
                    {
                        if (POS4Net.Common.isSettingsChanged(DeviceTypeCombo.Text, DeviceNamesCombo.Text, CommandTimeoutCombo.Text, InfiniteTimeoutCombo.Text, ConnectionTypeCombo.Text, USBDeviceCombo.Text.ToUpper(),this.WeightUnitCombo.Text))
                        {
                            DialogResult SavingSettingsConfirmation=
                               ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_DO_YOU_WANT_TO_SAVE_SETTINGS, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.YesNoCancel, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation, ValidationUtilityMessageBox.ConfigurationMessageDefaultAction.Button3);
                            if(SavingSettingsConfirmation==DialogResult.Yes)
                            {
                                SavingModifiedDeviceSettings(DeviceTypeCombo.Text, DeviceNamesCombo.Text);
                            }
                            else if (SavingSettingsConfirmation == DialogResult.No)
                            {
                                LaunchValidationUtility=true;
                            }
                            else
                            {
                                LaunchValidationUtility = false;
                            }
                        }
                        else
                        {
                            LaunchValidationUtility = true;
                        }
                    }
                    else
                    {
                        LaunchValidationUtility = true;
                    }
                }
                else
                {
                    LaunchValidationUtility=true;
                }
                if (LaunchValidationUtility)
                {
                    System.Diagnostics.Process myProcess = new System.Diagnostics.Process();
                    // Started from the executable's folder. If the file is missing, Process.Start
                    // throws and the catch logs the error.
                    myProcess.StartInfo.FileName = Path.Combine(Application.StartupPath, "POS4NET Validation Utility.exe");
                    myProcess.Start();
                }
            }
            catch (Exception ex)
            {
                if (POS4Net.Common.appendLog(ex.Message + ex.StackTrace + "@@ ShowValidationUtility @@ Configuration Utility"))
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                else
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Checks a timeout text and reports any problem to the user. With timeoutfor 1 the text is
        /// the command timeout, valid from 10000 to 30000 inclusive: "30000" passes, while "9999"
        /// and "30001" fail. Any other value of timeoutfor means the max timeout, valid from 60000
        /// to 4294967296 inclusive. It is parsed as a long because that upper bound is larger than
        /// Int32 allows. A text that is not a number gets its own message. On failure, focus moves
        /// to the matching combo.
        /// </summary>
        public bool VerifyTimeOut(string timeout, int timeoutfor)
        {
            try
            {
                if (timeoutfor == 1)
                {
                    Int32 milliseconds = 0;
                    if (Int32.TryParse(timeout, out milliseconds))
                    {
                        if (milliseconds < 10000 || milliseconds > 30000)
                        {
                            ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_GIVE_VALID_TIMEOUT_IN_RANGE, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation);
                            CommandTimeoutCombo.Focus();
                            return false;
                        }
                        return true;
                    }
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_GIVE_VALID_TIMEOUT_IN_NUMBERS, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation);
                    CommandTimeoutCombo.Focus();
                    return false;
                }
                else
                {
                    long milliseconds = 0;
                    if (long.TryParse(timeout, out milliseconds))
                    {
                        if (milliseconds < 60000 || milliseconds > 4294967296)
                        {
                            ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_GIVE_VALID_MAX_TIMEOUT_IN_RANGE, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation);
                            InfiniteTimeoutCombo.Focus();
                            return false;
                        }
                        return true;
                    }
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_GIVE_VALID_MAX_TIMEOUT_IN_NUMBERS, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation);
                    InfiniteTimeoutCombo.Focus();
                    return false;
                }
            }
            catch (Exception ex)
            {
                if (POS4Net.Common.appendLog(ex.Message + ex.StackTrace + "@@ VerifyTimeOut @@ Configuration Utility"))
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                else
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Applies the same ranges as VerifyTimeOut but shows no messages and moves no focus. It is
        /// used to check stored values while a device is loaded, and errors count as invalid.
        /// </summary>
        public bool VerifyTimeOutForPopulating(string timeout, int timeoutfor)
        {
            try
            {
                if (timeoutfor == 1)
                {
                    Int32 milliseconds = 0;
                    if (Int32.TryParse(timeout, out milliseconds))
                    {
                        if (milliseconds < 10000 || milliseconds > 30000)
                        {
                            return false;
                        }
                        return true;
                    }
                    return false;
                }
                else
                {
                    long milliseconds = 0;
                    if (long.TryParse(timeout, out milliseconds))
                    {
                        if (milliseconds < 60000 || milliseconds > 4294967296)
                        {
                            return false;
                        }
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Handles picking a device in edit mode; it also runs when code sets the index. Before a
        /// different device is loaded, or when the same one is picked again, unsaved changes to the
        /// device shown are offered for saving, with Cancel as the default. IsValueAltered ends
        /// true when the new device should be loaded: after a successful Yes save, after No, or
        /// when there was nothing to save. Otherwise the combo is switched back to PreviousDevName.
        /// Picking the placeholder in edit mode resets the controls to defaults after the same
        /// prompt.
        /// </summary>
        private void DeviceNamesCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (TobeHandled)
                {
                    // Starts false, so loading needs one of the outcomes below, or no device
                    // loaded yet.
                    IsValueAltered = false;

                    if (DeviceNamesCombo.SelectedIndex != 0 && DeviceNamesCombo.Text != POS4Net.Common.IDS_NO_DEVICE_SELECTED)
                    {
                        POS4Net.Common objPOS4Net = new POS4Net.Common();

                        if (DeviceNamesCombo.Text.Length > 15)
                        {
                            // A name over 15 characters may not fit the 109-pixel combo, so the
                            // full text is put in the tooltip.
                            ComboBoxToolTip.SetToolTip(DeviceNamesCombo, DeviceNamesCombo.Text);
                        }
                        else
                        {
                            ComboBoxToolTip.SetToolTip(DeviceNamesCombo, "");
                        } 
                      
                        // Leaving a loaded device for another one: the controls are compared with
                        // the stored settings of the previous device, whose name is still in
                        // PreviousDevName.
                        if (DeviceNamesCombo.Text != PreviousDevName && PreviousDevName != SELECT)
                        {
                            if (POS4Net.Common.isSettingsChanged(DeviceTypeCombo.Text, PreviousDevName, CommandTimeoutCombo.Text, InfiniteTimeoutCombo.Text, ConnectionTypeCombo.Text, USBDeviceCombo.Text.ToUpper(),this.WeightUnitCombo.Text))
                            {
                                var result = ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_DO_YOU_WANT_TO_SAVE_SETTINGS, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.YesNoCancel, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation, ValidationUtilityMessageBox.ConfigurationMessageDefaultAction.Button3);
                                if (result == DialogResult.Yes)
                                {
                                    IsValueAltered = false;
                                   // Saves under the previous type and name because the controls
                                   // still hold that device's values. SavingModifiedDeviceSettings
                                   // sets IsValueAltered from its own result.
                                   SavingModifiedDeviceSettings(PreviousDeviceType, PreviousDevName);
                                }
                                else if (result == DialogResult.No)
                                {
                                    // No drops the edits and lets the new device load.
                                    IsValueAltered = true;
                                }
                                else if (result == DialogResult.Cancel)
                                {
                                    IsValueAltered = false;
                                }
                            }
                            else
                            {
                                IsValueAltered = true;
                            }
                        }
                        // Picking the same device again. Answering No here reloads its stored
                        // values over the edits; with no edits, nothing is reloaded.
                        if(DeviceNamesCombo.Text==PreviousDevName)
                        {
                             if (POS4Net.Common.isSettingsChanged(DeviceTypeCombo.Text, PreviousDevName, CommandTimeoutCombo.Text, InfiniteTimeoutCombo.Text, ConnectionTypeCombo.Text, USBDeviceCombo.Text.ToUpper(), this.WeightUnitCombo.Text))
                            {
                                var result = ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_DO_YOU_WANT_TO_SAVE_SETTINGS, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.YesNoCancel, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation, ValidationUtilityMessageBox.ConfigurationMessageDefaultAction.Button3);
                                if (result == DialogResult.Yes)
                                {
                                    IsValueAltered = false;
                                   
                                   SavingModifiedDeviceSettings(PreviousDeviceType, PreviousDevName);
                                }
                                else if(result == DialogResult.Cancel)
                                {
                                    IsValueAltered = false;
                                }
                                else
                                {
                                    IsValueAltered = true;
                                }
                            }
                            else
                            {
                                IsValueAltered = false;
                            }
                        }
                        // Loads when a new device may be shown, or when no device was loaded
                        // before.
                        if (IsValueAltered || (!IsValueAltered && PreviousDevName==SELECT))
                        {
                            lblInvalidPort.Text = "";
                            RemoveImproperValuesFromDropdown();

                            // The stored setting is a comma-separated string: command timeout, max
                            // timeout, auto detect, port, weight unit. For example,
                            // "15000,60000,False,COM3,0" fills 15000 and 60000 and selects
                            // "False". It then rebuilds the port list, selects COM3 if it is
                            // present, and picks English for a scale. At least three fields are
                            // needed, four when auto detect is False, and five for a scale. Fewer
                            // fields raise an exception that the catch logs.
                            string StoredSetting = objPOS4Net.getDeviceSettingFromXML(DeviceNamesCombo.Text, DeviceTypeCombo.Text);

                            // An empty result leaves the controls as they are, but the name is
                            // still recorded as loaded.
                            if (StoredSetting != "")
                            {
                                string[] StoredValues = StoredSetting.Split(',');

                                // A value outside the accepted range is kept aside and replaced by
                                // the marker item. Modify and the save routine refuse to proceed
                                // until the user picks a valid value.
                                if (VerifyTimeOutForPopulating(StoredValues[0], 1))
                                {
                                    CommandTimeoutCombo.Text = StoredValues[0];
                                }
                                else
                                {
                                    tempcommandtimeout = StoredValues[0];
                                    if (!CommandTimeoutCombo.Items.Contains(POS4Net.Common.ERR_IMPORPER_VALUE_SET))
                                        CommandTimeoutCombo.Items.Add(POS4Net.Common.ERR_IMPORPER_VALUE_SET);
                                    CommandTimeoutCombo.Text = (POS4Net.Common.ERR_IMPORPER_VALUE_SET);
                                }
                                if (VerifyTimeOutForPopulating(StoredValues[1], 2))
                                {
                                    InfiniteTimeoutCombo.Text = StoredValues[1];
                                }
                                else
                                {
                                    tempinfinitetimeout = StoredValues[1];
                                    if (!InfiniteTimeoutCombo.Items.Contains(POS4Net.Common.ERR_IMPORPER_VALUE_SET))
                                        InfiniteTimeoutCombo.Items.Add(POS4Net.Common.ERR_IMPORPER_VALUE_SET);
                                    InfiniteTimeoutCombo.Text = POS4Net.Common.ERR_IMPORPER_VALUE_SET;
                                }
                                // IndexOf gives -1 for anything other than "True" or "False"; that
                                // selects nothing and leads to the marker.
                                ConnectionTypeCombo.SelectedIndex = ConnectionTypeCombo.Items.IndexOf(StoredValues[2]);
                                if (ConnectionTypeCombo.SelectedIndex == -1)
                                {
                                    tempautodetect = StoredValues[2];
                                    if (!ConnectionTypeCombo.Items.Contains(POS4Net.Common.ERR_IMPORPER_VALUE_SET))
                                        ConnectionTypeCombo.Items.Add(POS4Net.Common.ERR_IMPORPER_VALUE_SET);
                                    ConnectionTypeCombo.Text = POS4Net.Common.ERR_IMPORPER_VALUE_SET;

                                }
                                // Auto detect off: the port list is rebuilt and the stored port
                                // selected. A stored port that is no longer listed shows the
                                // marker, and lblInvalidPort names that port.
                                if (ConnectionTypeCombo.Text.Trim() == "False")
                                {
                                    BindComPorts();
                                    USBDeviceCombo.SelectedIndex = USBDeviceCombo.Items.IndexOf(StoredValues[3]);
                                    tempportno = StoredValues[3];
                                    if (USBDeviceCombo.SelectedIndex == -1)
                                    {
                                        if (!USBDeviceCombo.Items.Contains(POS4Net.Common.ERR_IMPORPER_VALUE_SET))
                                            USBDeviceCombo.Items.Add(POS4Net.Common.ERR_IMPORPER_VALUE_SET);
                                        USBDeviceCombo.Text = POS4Net.Common.ERR_IMPORPER_VALUE_SET;
                                        lblInvalidPort.Text = POS4Net.Common.MSG_INVALID_PORT_STATUSBAR + StoredValues[3];
                                    }
                                }
                                else
                                {
                                    // Auto detect on: the port box shows SELECT and is disabled,
                                    // as ConnectionTypeCombo_SelectedIndexChanged also does.
                                    USBDeviceCombo.Text =SELECT;
                                    USBDeviceCombo.Enabled = false;
                                }
                                if(this.DeviceTypeCombo.Text.ToUpper()=="SCALE")
                                {
                                    // "0" means English, the first item; any other stored value
                                    // selects Metric. This matches SavingModifiedDeviceSettings,
                                    // which writes "0" or "1".
                                    if(StoredValues[4]=="0")
                                    {
                                        this.WeightUnitCombo.SelectedIndex = 0;
                                    }
                                    else
                                    {
                                        this.WeightUnitCombo.SelectedIndex = 1;
                                    }
                                }
                                // Recorded as the device now shown; it is the baseline for the
                                // next selection and for saves.
                                PreviousDevName = DeviceNamesCombo.Text;
                            }
                            else
                            {
                                PreviousDevName = DeviceNamesCombo.Text;
                            }
                        }
                        else if (DeviceNamesCombo.Text != PreviousDevName)
                        {
                            // After Cancel or a failed save, the combo goes back to the device
                            // still shown. The flag makes the event raised by this assignment skip
                            // the prompt logic.
                            TobeHandled = false;
                            DeviceNamesCombo.Text = PreviousDevName;
                        }
                    }

                    else if (DeviceNamesCombo.SelectedIndex == 0 && EditRemoveRadio.Checked && DeviceNamesCombo.Text != POS4Net.Common.IDS_NO_DEVICE_EXISTS)
                    {
                        // Same prompt as above, but the comparison uses PreviousDeviceType
                        // together with the previous name.
                        if (DeviceNamesCombo.Text != PreviousDevName && PreviousDevName != SELECT)
                        {
                            if (POS4Net.Common.isSettingsChanged(PreviousDeviceType, PreviousDevName, CommandTimeoutCombo.Text, InfiniteTimeoutCombo.Text, ConnectionTypeCombo.Text, USBDeviceCombo.Text.ToUpper(), this.WeightUnitCombo.Text))
                            {
                                var result = ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_DO_YOU_WANT_TO_SAVE_SETTINGS, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.YesNoCancel, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation, ValidationUtilityMessageBox.ConfigurationMessageDefaultAction.Button3);
                                if (result == DialogResult.Yes)
                                {
                                    IsValueAltered = false;
                                    SavingModifiedDeviceSettings(PreviousDeviceType, PreviousDevName);
                                }
                                else if (result == DialogResult.No)
                                {
                                    IsValueAltered = true;
                                }
                                else
                                {
                                    IsValueAltered = false;
                                }
                            }
                            else
                            {
                                IsValueAltered = true;
                            }
                        }

                        // Once the edits are dropped or saved, the controls return to their
                        // defaults and no device counts as loaded.
                        if (IsValueAltered)
                        {
                            ResetDropdownForSelectInDeviceName();
                            PreviousDevName = SELECT;
                        }

                        else if (DeviceNamesCombo.Text != PreviousDevName)
                        {
                            TobeHandled = false;
                            DeviceNamesCombo.Text = PreviousDevName;
                        }
                    }

                }
                else
                {
                    // Skips exactly one event, the one raised by switching the combo back above.
                    TobeHandled = true;
                }
            }
            catch (Exception ex)
            {
                if (POS4Net.Common.appendLog(ex.Message + ex.StackTrace + "@@ DeviceNamesCombo_SelectedIndexChanged @@ Configuration Utility"))
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                else
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Handler for the Help menu item and its F1 shortcut. A missing help file is also written
        /// to the log.
        /// </summary>
        private void configurationUtilityHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (File.Exists(this.ConfigHelpProvider.HelpNamespace))
                {
                    Help.ShowHelp(this, this.ConfigHelpProvider.HelpNamespace);
                }
                else
                {
                    if (POS4Net.Common.appendLog("Unable to open Help for configuration utility @@ configurationUtilityHelpToolStripMenuItem_Click @@ Configuration Utility"))
                        ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_HELP_FOUND + POS4Net.Common.ERR_LOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                    else
                        ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_HELP_FOUND + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                if (POS4Net.Common.appendLog(ex.Message + ex.StackTrace + "@@ configurationUtilityHelpToolStripMenuItem_Click @@ Configuration Utility"))
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                else
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rebuilds the port list: SELECT first, then the ports from getComports in the order
        /// returned, then HID1 last. Clearing the list also drops any marker item. It runs on each
        /// click of the port box, so the list follows ports that appear or disappear while the
        /// window is open.
        /// </summary>
        private void BindComPorts()
        {
            try
            {
                ArrayList ComportDetails = POS4Net.Common.getComports();
                ComboBox USBDeviceComboObj = (ComboBox)ConnectionSettings.Controls["USBDeviceCombo"];
                USBDeviceComboObj.Items.Clear();

                USBDeviceComboObj.Items.Add(objResMan.GetString("SELECT"));

                foreach (object Comport in ComportDetails)
                {
                    USBDeviceComboObj.Items.Add(Comport.ToString());
                }
                USBDeviceComboObj.Items.Add("HID1");
                USBDeviceComboObj.MaxDropDownItems = 3;
            }
            catch (Exception ex)
            {
                if (POS4Net.Common.appendLog(ex.Message + ex.StackTrace + "@@ BindComPorts @@ Configuration Utility"))
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                else
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
            }
        }

        private void InfiniteTimeoutCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void CommandTimeoutCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cmbAutoDisable_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Removes the marker item from the two timeout lists and the auto-detect list. The port
        /// list loses its marker when BindComPorts rebuilds it or the port box is clicked.
        /// </summary>
        public void RemoveImproperValuesFromDropdown()
        {
            try
            {
                if (InfiniteTimeoutCombo.Items.Contains(POS4Net.Common.ERR_IMPORPER_VALUE_SET))
                    InfiniteTimeoutCombo.Items.Remove(POS4Net.Common.ERR_IMPORPER_VALUE_SET);
                if (CommandTimeoutCombo.Items.Contains(POS4Net.Common.ERR_IMPORPER_VALUE_SET))
                    CommandTimeoutCombo.Items.Remove(POS4Net.Common.ERR_IMPORPER_VALUE_SET);
                if (ConnectionTypeCombo.Items.Contains(POS4Net.Common.ERR_IMPORPER_VALUE_SET))
                    ConnectionTypeCombo.Items.Remove(POS4Net.Common.ERR_IMPORPER_VALUE_SET);
            }
            catch (Exception ex)
            {
                if (POS4Net.Common.appendLog(ex.Message + ex.StackTrace + "@@ RemoveImproperValuesFromDropdown @@ Configuration Utility"))
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                else
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// True when any of the four controls shows the marker, meaning a stored value was refused
        /// and has not been replaced. Errors also return true, so callers do not save.
        /// </summary>
        public bool CheckforImproperValuesInDropDown()
        {
            try
            {
                if (ConnectionTypeCombo.Text == POS4Net.Common.ERR_IMPORPER_VALUE_SET || USBDeviceCombo.Text == POS4Net.Common.ERR_IMPORPER_VALUE_SET ||
                    CommandTimeoutCombo.Text == POS4Net.Common.ERR_IMPORPER_VALUE_SET || InfiniteTimeoutCombo.Text == POS4Net.Common.ERR_IMPORPER_VALUE_SET)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                if (POS4Net.Common.appendLog(ex.Message + ex.StackTrace + "@@ RemoveImproperValuesFromDropdown @@ Configuration Utility"))
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                else
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
            }
            return true;
        }

        private void ConfigurationUtility_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// True only in edit mode, with a real type and device selected and the controls differing
        /// from the stored settings; used before exiting to decide whether to ask. Errors give
        /// false, which lets the exit go ahead.
        /// </summary>
        public bool CheckSettingChangesBeforeExit()
        {
            try
            {
                if (EditRemoveRadio.Checked && DeviceTypeCombo.Text != SELECT && DeviceNamesCombo.Text != SELECT && DeviceNamesCombo.Text != POS4Net.Common.IDS_NO_DEVICE_EXISTS)
                {
                    return POS4Net.Common.isSettingsChanged(DeviceTypeCombo.Text, DeviceNamesCombo.Text, CommandTimeoutCombo.Text, InfiniteTimeoutCombo.Text, ConnectionTypeCombo.Text, USBDeviceCombo.Text.ToUpper(),this.WeightUnitCombo.Text);
                }



                return false;
            }
            catch (Exception ex)
            {
                if (POS4Net.Common.appendLog(ex.Message + ex.StackTrace + "@@ CheckSettingChangesBeforeExit @@ Configuration Utility"))
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                else
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                return false;
            }
        }

        private void DeviceNamesCombo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Puts the default timeout texts and auto detect "True" back when the placeholder is
        /// picked in edit mode. Setting "True" selects that item, and when the index changes,
        /// ConnectionTypeCombo_SelectedIndexChanged disables the port box.
        /// </summary>
        public void ResetDropdownForSelectInDeviceName()
        {
            try
            {
                CommandTimeoutCombo.Text =objResMan.GetString("TimeoutDefault");
                InfiniteTimeoutCombo.Text =objResMan.GetString("InfiniteTimeoutDefault");
                ConnectionTypeCombo.Text = "True";
                
            }
            catch (Exception ex)
            {
                if (POS4Net.Common.appendLog(ex.Message + ex.StackTrace + "@@ ResetDropdownForSelectInDeviceName @@ Configuration Utility"))
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                else
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the controls back for one device after validating them. The type and name are
        /// passed in because the caller may be saving the previously shown device. The checks run
        /// in this order: both timeouts present and in range, a port chosen unless auto detect has
        /// disabled the box, no marker items, and the port passing validateAvailablePorts. Then the
        /// device manager is updated, and finally the XML store. IsValueAltered and
        /// LaunchValidationUtility end true only when both stores were updated. When a timeout
        /// fails VerifyTimeOut, which shows its own message, neither flag is changed, so callers
        /// set them beforehand.
        /// </summary>
        public void SavingModifiedDeviceSettings(string DeviceType, string Devicename)
        {
            try
            {
                if (CommandTimeoutCombo.Text != "")
                {
                    if (InfiniteTimeoutCombo.Text != "")
                    {
                        if (VerifyTimeOut(CommandTimeoutCombo.Text, 1) && VerifyTimeOut(InfiniteTimeoutCombo.Text, 2))
                        {
                            if ((!USBDeviceCombo.Enabled) || (USBDeviceCombo.Enabled && USBDeviceCombo.SelectedIndex!=0 && USBDeviceCombo.Text.Trim()!=SELECT && USBDeviceCombo.Text.Trim()!=""))
                            {
                                if (CheckforImproperValuesInDropDown() == false)
                                {
                                    string WeightUnit;
                                    // Index 0, "English", is written as "0" and index 1, "Metric",
                                    // as "1"; no selection also writes "0".
                                    if (this.WeightUnitCombo.SelectedIndex == 0)
                                    {
                                        WeightUnit = "0";
                                    }
                                    else if (this.WeightUnitCombo.SelectedIndex == 1)
                                    {
                                        WeightUnit = "1";
                                    }
                                    else
                                    {
                                        WeightUnit = "0";
                                    }
                                    string USBDevicevalue="";
                                    // With auto detect on, the port box is disabled and COM1 is
                                    // stored, the same value AddDeviceButton_Click writes in that
                                    // case.
                                    if(!USBDeviceCombo.Enabled)
                                    {
                                        USBDevicevalue="COM1";
                                    }
                                    else
                                    {
                                        USBDevicevalue = USBDeviceCombo.Text.Trim().ToUpper();
                                    }
                                    // A true result shows MSG_DEV_ALREADY_CONFIG_AUTODETECT and
                                    // nothing is written.
                                    if (!POS4Net.Common.validateAvailablePorts(USBDevicevalue, Devicename, DeviceType))
                                    {
                                        if (POS4Net.Common.modifyingDeviceSettingInPOSDM(Devicename, DeviceType, ConnectionTypeCombo.Text, USBDevicevalue))
                                        {
                                            if (POS4Net.Common.modfyingDeviceSettingInXML(Devicename, DeviceType, InfiniteTimeoutCombo.Text, CommandTimeoutCombo.Text, ConnectionTypeCombo.Text, WeightUnit, USBDevicevalue))
                                            {
                                                // Set together with IsValueAltered, and only on full
                                                // success. After a Yes answer, ShowValidationUtility
                                                // launches the tool based on this flag.
                                                LaunchValidationUtility = true;
                                                ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_DEVICE_NAME + Devicename + POS4Net.Common.MSG_MODIFIED_SUCESS, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Information);
                                                IsValueAltered = true;
                                            }
                                            else
                                            {
                                                LaunchValidationUtility = false;
                                                ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_DEVICE_NAME + Devicename + POS4Net.Common.MSG_MODIFIED_NOT_SUCESS, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation);
                                                IsValueAltered = false;
                                            }
                                        }
                                        else
                                        {
                                            LaunchValidationUtility = false;
                                            ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_DEVICE_NAME + Devicename + POS4Net.Common.MSG_MODIFIED_NOT_SUCESS, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation);
                                            IsValueAltered = false;
                                        }

                                    }
                                    else
                                    {
                                        ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_DEV_ALREADY_CONFIG_AUTODETECT, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                                        IsValueAltered = false;
                                    }
                                }
                                else
                                {
                                    if (ConnectionTypeCombo.Text == POS4Net.Common.ERR_IMPORPER_VALUE_SET)
                                    {
                                        ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_INVALID_AUTODETECT, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation);
                                        ConnectionTypeCombo.Focus();
                                        IsValueAltered = false;
                                        LaunchValidationUtility = false;
                                    }
                                    else if (USBDeviceCombo.Text == POS4Net.Common.ERR_IMPORPER_VALUE_SET)
                                    {
                                        ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_SELECT_VALID_PORT, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation);
                                        USBDeviceCombo.Focus();
                                        IsValueAltered = false;
                                        LaunchValidationUtility = false;
                                    }
                                }
                            }
                            else
                            {
                                ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_SELECT_VALID_PORT, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation);
                                USBDeviceCombo.Focus();
                                IsValueAltered = false;
                                LaunchValidationUtility = false;
                            }
                        }
                    }
                    else
                    {
                        ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_VALID_MAX_TIMEOUT, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation);
                        InfiniteTimeoutCombo.Focus();
                        IsValueAltered = false;
                        LaunchValidationUtility = false;
                    }
                }
                else
                {
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_VALID_TIMEOUT, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation);
                    CommandTimeoutCombo.Focus();
                    IsValueAltered = false;
                    LaunchValidationUtility = false;
                }
            }
            catch (Exception ex)
            {   LaunchValidationUtility=false;
            // An exception also blocks the validation tool launch; IsValueAltered keeps whatever
            // value it had.
            if(POS4Net.Common.appendLog(ex.Message + ex.StackTrace + "@@ SavingModifiedDeviceSettings @@ Configuration Utility"))
                ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
            else
                ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Asks to save before the window closes when edit mode shows unsaved changes; the default
        /// answer is Cancel. Yes cancels this close, saves, and exits the application only if
        /// storage then matches the controls. Cancel keeps the window open. No, or having no
        /// changes, exits the application.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (IsClosing)
                return;
            IsClosing = true;
            try
            {
                if (CheckSettingChangesBeforeExit())
                {
                    DialogResult Result;
                    Result = ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(POS4Net.Common.MSG_DO_YOU_WANT_TO_SAVE_SETTINGS, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.YesNoCancel, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Exclamation, ValidationUtilityMessageBox.ConfigurationMessageDefaultAction.Button3);

                    if (Result == DialogResult.Yes)
                    {
                        // The close is cancelled before saving so that a failed save leaves the
                        // window open; Application.Exit below closes it when the save worked.
                        e.Cancel = true;
                        IsValueAltered = false;
                        SavingModifiedDeviceSettings(DeviceTypeCombo.Text, DeviceNamesCombo.Text);

                        if (!CheckSettingChangesBeforeExit())
                        {
                            Application.Exit();
                        }
                    }
                    else if (Result == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        Application.Exit();
                    }
                }
                else
                {
                    Application.Exit();
                }
            }
            catch (Exception ex)
            {
                if (POS4Net.Common.appendLog(ex.Message + ex.StackTrace + "@@ ConfigurationUtility_FormClosing @@ Configuration Utility"))
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                else
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
            }
            finally
            {
                // Cleared on every path so that a later close attempt is handled again.
                IsClosing = false;
            }
        }
        /// <summary>
        /// Like CheckSettingChangesBeforeExit, but without the edit-mode test, because it is used
        /// while the radio selection is already changing. The name must not be at index 0. Errors
        /// give false.
        /// </summary>
        private bool IsSettingsChangedOnRadioChanged()
        {
            try
            {
                if (DeviceTypeCombo.Text != SELECT && DeviceNamesCombo.Text != SELECT && DeviceNamesCombo.SelectedIndex!=0)
                {
                    return POS4Net.Common.isSettingsChanged(DeviceTypeCombo.Text, DeviceNamesCombo.Text, CommandTimeoutCombo.Text, InfiniteTimeoutCombo.Text, ConnectionTypeCombo.Text, USBDeviceCombo.Text.ToUpper(),this.WeightUnitCombo.Text);
                }
                return false;
            }
            catch (Exception ex)
            {
                if (POS4Net.Common.appendLog(ex.Message + ex.StackTrace + "@@ IsSettingsChangedOnRadioChanged @@ Configuration Utility"))
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                else
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Auto detect "True" sets the port box to SELECT, disables it and clears the invalid-port
        /// note. Any other text, the marker included, rebuilds the port list and enables the box
        /// with SELECT shown.
        /// </summary>
        private void ConnectionTypeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (ConnectionTypeCombo.Text == "True")
            {
                USBDeviceCombo.Text=SELECT;
                USBDeviceCombo.Enabled = false;
                lblInvalidPort.Text = "";
            }
            else
            {
                BindComPorts();
                USBDeviceCombo.Enabled = true;
                USBDeviceCombo.Text = SELECT;

            }
        }

        /// <summary>
        /// On every size change, the window is moved to the fixed screen position (200, 150).
        /// </summary>
        private void ConfigurationUtilityForm_SizeChanged(object sender, EventArgs e)
        {
            this.Location = new Point(200, 150);
        }

        private void USBDeviceCombo_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Removes a marker left over from loading, clears the invalid-port note and shows SELECT,
        /// then rebuilds the list so newly attached ports appear.
        /// </summary>
        private void USBDeviceCombo_Click(object sender, EventArgs e)
        {
            if (USBDeviceCombo.Items.Contains(POS4Net.Common.ERR_IMPORPER_VALUE_SET))
            {
                USBDeviceCombo.Items.Remove(POS4Net.Common.ERR_IMPORPER_VALUE_SET);
                lblInvalidPort.Text = "";
                USBDeviceCombo.SelectedText = SELECT;
                USBDeviceCombo.Text = SELECT;
            }
            BindComPorts();
        }

        /// <summary>
        /// Clicking the box removes its marker and selects index 0, the default timeout that
        /// ResetConnectionvalues added before the marker.
        /// </summary>
        private void CommandTimeoutCombo_Click(object sender, EventArgs e)
        {
            if (CommandTimeoutCombo.Items.Contains(POS4Net.Common.ERR_IMPORPER_VALUE_SET))
            {
                CommandTimeoutCombo.Items.Remove(POS4Net.Common.ERR_IMPORPER_VALUE_SET);
                CommandTimeoutCombo.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Same as CommandTimeoutCombo_Click, for the max timeout.
        /// </summary>
        private void InfiniteTimeoutCombo_Click(object sender, EventArgs e)
        {
            if (InfiniteTimeoutCombo.Items.Contains(POS4Net.Common.ERR_IMPORPER_VALUE_SET))
            {
                InfiniteTimeoutCombo.Items.Remove(POS4Net.Common.ERR_IMPORPER_VALUE_SET);
                InfiniteTimeoutCombo.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Every click drops the marker and selects index 0, "True", so the user starts from auto
        /// detect on before choosing.
        /// </summary>
        private void ConnectionTypeCombo_Click(object sender, EventArgs e)
        {
            if (ConnectionTypeCombo.Items.Contains(POS4Net.Common.ERR_IMPORPER_VALUE_SET))
                ConnectionTypeCombo.Items.Remove(POS4Net.Common.ERR_IMPORPER_VALUE_SET);
            ConnectionTypeCombo.SelectedIndex = 0;
        }

        private void DeviceFiles_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Lets through digits, '-' and backspace and blocks everything else. A negative value
        /// typed this way parses but fails the range check in VerifyTimeOut. The designer's
        /// MaxLength of 5 limits typed values to 99999.
        /// </summary>
        private void CommandTimeoutCombo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                Int32 Digit = 0;
                if (Int32.TryParse(e.KeyChar.ToString(), out Digit) || (e.KeyChar.ToString() == "-" || e.KeyChar == (char)Keys.Back))
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                if (POS4Net.Common.appendLog(ex.Message + ex.StackTrace + " @@ CommandTimeoutCombo_KeyPress @@ ConfigurationUtility"))
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                else
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same filter as CommandTimeoutCombo_KeyPress. The MaxLength of 10 set in
        /// InitializeComponent allows values up to 9999999999, which still parse as long and are
        /// bounded by VerifyTimeOut.
        /// </summary>
        private void InfiniteTimeoutCombo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                Int32 Digit = 0;
                if (Int32.TryParse(e.KeyChar.ToString(), out Digit) || (e.KeyChar.ToString() == "-" || e.KeyChar == (char)Keys.Back))
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                if (POS4Net.Common.appendLog(ex.Message + ex.StackTrace + " @@ InfiniteTimeoutCombo_KeyPress @@ ConfigurationUtility"))
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
                else
                    ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(ex.Message + POS4Net.Common.ERR_LOGGED_UNLOGGED, objResMan.GetString("Config_Utility"), ValidationUtilityMessageBox.ConfigurationMessageBoxButtons.OK, ValidationUtilityMessageBox.ConfigurationMessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A message whose id is NativeMethods.WM_SHOWME brings this window to the front. Every
        /// message, that one included, is still passed to the base handler.
        /// </summary>
        protected override void WndProc(ref Message msg)
        {
            if (msg.Msg == NativeMethods.WM_SHOWME)
            {
                BringApplicationWindowToFront();
            }
            base.WndProc(ref msg);
        }

        /// <summary>
        /// SetForegroundWindow asks Windows to activate the window, and a minimized window is
        /// restored. Switching TopMost on and then back to its previous value raises the window
        /// above the others without leaving it pinned on top.
        /// </summary>
        private void BringApplicationWindowToFront()
        {
            NativeMethods.SetForegroundWindow(Handle.ToInt32());

            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }

            bool top = TopMost;
            TopMost = true;
            TopMost = top;

            Activate();
            Focus();
        }

        /// <summary>
        /// Lets through only keys that keep the text a prefix of a port name: "COM" followed by
        /// digits whose first digit is 1 to 9, or "HID1". Tracing "COM12": empty text accepts C or
        /// H, "C" accepts O, "CO" accepts M, "COM" accepts 1 to 9, and "COM1" and "COM12" accept
        /// any digit. A six-character text accepts nothing more. "HID" accepts only 1, and "HID1"
        /// accepts nothing. Backspace always passes. The checks look at the whole text rather than
        /// the caret position, and letters are compared in upper case.
        /// </summary>
        private void USBDeviceCombo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                Int32 Digit = 0;
                char ch= char.ToUpper(e.KeyChar);
                if(e.KeyChar == (char)Keys.Back)
                {
                    e.Handled = false;
                }
                else if (int.TryParse(e.KeyChar.ToString(), out Digit) || e.KeyChar == (char)Keys.Back || ch=='C' || ch=='O' || ch=='M' || ch=='H' || ch=='I' || ch=='D')
                {
                    if ((USBDeviceCombo.Text == "") || (USBDeviceCombo.Text.Length == 0))
                    {
                        if (ch == 'C' || ch == 'H')
                        {
                            e.Handled = false;
                        }
                        else
                    e.Handled = true;
                    }
                    else if (USBDeviceCombo.Text.Length == 1)
                    {
                        if (ch == 'O' || ch == 'I')
                        {
                            if (USBDeviceCombo.Text.ToUpper() == "C" && ch == 'O')
                            {
                                e.Handled = false;
                            }
                            else if (USBDeviceCombo.Text.ToUpper() == "H" && ch == 'I')
                            {
                                e.Handled = false;
                            }
                            else
                                e.Handled = true;
                        }
                        else
                            e.Handled = true;
                    }
                    else if (USBDeviceCombo.Text.Length == 2)
                    {
                        if (ch == 'M' || ch == 'D')
                        {
                            if (USBDeviceCombo.Text.ToUpper() == "CO" && ch == 'M')
                            {
                                e.Handled = false;
                            }
                            else if (USBDeviceCombo.Text.ToUpper() == "HI" && ch == 'D')
                            {
                                e.Handled = false;
                            }
                            else
                                e.Handled = true;
                        }
                        else
                            e.Handled = true;

                    }
                    else if (USBDeviceCombo.Text.Length >= 3 && USBDeviceCombo.Text.Length <= 5)
                    {


                        if (USBDeviceCombo.Text.Length == 3 && USBDeviceCombo.Text.ToUpper() == "COM")
                        {
                            int r;
                            // "COM0" is refused, because the first digit after COM must be 1 to 9.
                            if (int.TryParse(e.KeyChar.ToString(), out r) && r >= 1 && r <= 9)
                            {
                                e.Handled = false;
                            }
                            else e.Handled = true;
                        }

                        else if (USBDeviceCombo.Text.Length == 3 && USBDeviceCombo.Text.ToUpper() == "HID")
                        {
                            int r;
                            if (int.TryParse(e.KeyChar.ToString(), out r) && r == 1)
                            {
                                e.Handled = false;
                            }
                            else e.Handled = true;

                        }
                        else if (USBDeviceCombo.Text.Length >= 4 && USBDeviceCombo.Text.ToUpper().Substring(0, 3) == "COM")
                        {
                            int r;
                            if (int.TryParse(e.KeyChar.ToString(), out r) )
                            {
                                e.Handled = false;
                            }
                            else e.Handled = true;
                        }
                        else
                            e.Handled = true;

                        
                    }
                    else if (e.KeyChar == (char)Keys.Back)
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
                else
                {
                    e.Handled = true;
                }
               
            }
            catch (Exception)
            {
            }
        }
    }
}

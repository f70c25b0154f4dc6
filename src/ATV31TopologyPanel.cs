/*
 * Provides a WinForms topology panel where the user picks one of two drive models with radio
 * buttons, then a firmware version, reference, supply voltage and power (plus an option board for
 * the 312 model) from combo boxes. BuildLayout loads a reference filter configuration into a
 * ReferenceFilterUtility and fills the combos from it. In topology modification it preselects the
 * values stored in the kernel's parameter model. User selections go through Reference_Filter,
 * which narrows the other combos, and SetNotifierImages recolours the status icons and sets the
 * OK-button state attribute. Pressing OK writes the choices into the temporary topology
 * attributes, while the option board combo is kept in sync with the model through the inherited
 * Linker.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using GUIDeviceLibrary.TopologyPanel;
using KernelInterfaces.Architecture;
using ParametersManager.Common;
using DD.SysDev.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ArchitectureLayer.Architecture;

namespace ATV31TopologyPanel
{
    /// <summary>
    /// kernel, Linker, currentTopologyMode, systemDevice, the OK/Cancel/Help buttons and
    /// panelTopologyActions are not declared here, so they come from TopologyPanel. The panel holds
    /// one group box per drive model, and DisplayDrive shows only the group whose radio button is
    /// checked, so every method branches on rdbAtv31/rdbAtv312 to pick which set of combos to read
    /// or fill.
    /// </summary>
    public class ATV31TopologyPanel : TopologyPanel
    {

         /// <summary>
         /// Sentinel item text. NotificationLinkedDataHasChanged drops items equal to it when
         /// copying a linked list into a combo, CleanATV312ModelTopology adds and selects it to
         /// blank the option board, and OnTopologySettingsModified compares the lower-cased
         /// reference text against it to decide which radio button to force.
         /// </summary>
         private const string INVARIANT_EMPTY_ITEM = "empty";

        /// <summary>
        /// Model keys substituted for the {0} placeholder in the path templates below;
        /// GetCurrentModel returns one of these two values.
        /// </summary>
        private const string DRIVE_ATV31 = "DriveAtv31";
        private const string DRIVE_ATV312 = "DriveAtv312";

        /// <summary>
        /// Prefix naming the system device module's parameter model. Each path built on it appends
        /// a MDL/CFG/PRM/ATB chain and is resolved through ElementPath.GetAttribute with the
        /// kernel; the variants ending in "|PPT#SupportedValues" address the list of allowed values
        /// instead of the chosen value.
        /// </summary>
        private const string TOPOLOGY_PROVIDER_PATH = "ATV31#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|";

        /// <summary>
        /// Identification parameter of a model's temporary configuration; String.Format fills both
        /// {0} placeholders with the same model key.
        /// </summary>
        private const string PATH_TMP_IDENTIFICATION = "ATV31#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#{0}_Temp|PRM#{0}_Identification|";

        /// <summary>
        /// The plain reference attribute pair. The _52IE55 and _51IE54 pairs below hold the
        /// reference separately for those firmware families, and InitializeModifyTopology and
        /// SetUserSelectedValueToModel choose among the three by comparing the selected version
        /// string.
        /// </summary>
        private const string REFERENCE_ITEMS_PATH = TOPOLOGY_PROVIDER_PATH + "MDL#Topology|CFG#{0}_Temp|PRM#{0}_Identification|ATB#{0}_Reference|PPT#SupportedValues";
        private const string REFERENCE_SELECTED_ITEM_PATH = TOPOLOGY_PROVIDER_PATH + "MDL#Topology|CFG#{0}_Temp|PRM#{0}_Identification|ATB#{0}_Reference";

        private const string REFERENCE_ITEMS_PATH_52IE55 = TOPOLOGY_PROVIDER_PATH + "MDL#Topology|CFG#{0}_Temp|PRM#{0}_Identification|ATB#{0}_Reference_52IE55|PPT#SupportedValues";
        private const string REFERENCE_SELECTED_ITEM_PATH_52IE55 = TOPOLOGY_PROVIDER_PATH + "MDL#Topology|CFG#{0}_Temp|PRM#{0}_Identification|ATB#{0}_Reference_52IE55";

        private const string REFERENCE_ITEMS_PATH_51IE54 = TOPOLOGY_PROVIDER_PATH + "MDL#Topology|CFG#{0}_Temp|PRM#{0}_Identification|ATB#{0}_Reference_51IE54|PPT#SupportedValues";
        private const string REFERENCE_SELECTED_ITEM_PATH_51IE54 = TOPOLOGY_PROVIDER_PATH + "MDL#Topology|CFG#{0}_Temp|PRM#{0}_Identification|ATB#{0}_Reference_51IE54";

        /// <summary>
        /// Firmware version attribute of the temporary configuration; SetFirmwareForModifyTopology
        /// reads it and SetUserSelectedValueToModel writes the selected version into it.
        /// </summary>
        private const string FIRMWARE_VERSION_ITEMS_PATH = TOPOLOGY_PROVIDER_PATH + "MDL#Topology|CFG#{0}_Temp|PRM#{0}_Identification|ATB#{0}_Version|PPT#SupportedValues";
        private const string FIRMWARE_VERSION_SELECTED_ITEM_PATH = TOPOLOGY_PROVIDER_PATH + "MDL#Topology|CFG#{0}_Temp|PRM#{0}_Identification|ATB#{0}_Version";

        private const string OPTION_BOARD_ITEMS_PATH = TOPOLOGY_PROVIDER_PATH + "MDL#Topology|CFG#{0}_Temp|PRM#{0}_Identification|ATB#{0}_OptionBoard|PPT#SupportedValues";
        /// <summary>
        /// Unlike the other templates, this one nests under System_Temp and a separate option board
        /// configuration, and the model key appears only in the middle configuration segment.
        /// LinkATV31TopologyInterface passes it with OPTION_BOARD_ITEMS_PATH to LinksComboBox so
        /// the option board combo is bound both ways through the Linker.
        /// </summary>
        private const string OPTION_BOARD_SELECTED_ITEM_PATH = TOPOLOGY_PROVIDER_PATH + "MDL#Topology|CFG#System_Temp|CFG#{0}_Temp|CFG#Atv312OB_Temp|PRM#Atv312OB_Identification|ATB#Atv312OB_Name";

        /// <summary>
        /// Chosen supply voltage; SetUserSelectedValueToModel writes the voltage combo's text here
        /// once a reference is selected.
        /// </summary>
        private const string SUPPLY_SELECTED_ITEM_VOLTAGE_PATH = TOPOLOGY_PROVIDER_PATH + "MDL#Topology|CFG#{0}_Temp|PRM#{0}_Identification|ATB#{0}_Voltage";
        private const string SUPPLY_VOLTAGE_ITEM_PATH = TOPOLOGY_PROVIDER_PATH + "MDL#Topology|CFG#{0}_Temp|PRM#{0}_Identification|ATB#{0}_Voltage|PPT#SupportedValues";

        /// <summary>
        /// Chosen power; written the same way as the voltage from the power combo's text.
        /// </summary>
        private const string POWER_SELECTED_ITEM_PATH = TOPOLOGY_PROVIDER_PATH + "MDL#Topology|CFG#{0}_Temp|PRM#{0}_Identification|ATB#{0}_Power";
        private const string POWER_ITEM_PATH = TOPOLOGY_PROVIDER_PATH + "MDL#Topology|CFG#{0}_Temp|PRM#{0}_Identification|ATB#{0}_Power|PPT#SupportedValues";

        //Assign to "IDENTIFIER_COMBO_ITEMS" path for combo box item
        private const string IDENTIFIER_COMBO_ITEMS = "Items";

        //Assign to "IDENTIFIER_COMBO_SELECTED_ITEM" path for combo selected item
        private const string IDENTIFIER_COMBO_SELECTED_ITEM = "SelectedItem";

        private const string cFunctionManagerBrickPath = "ATV31#FunctionModule#FunctionModule.DD.UserFunctions";
        /// <summary>
        /// Extra-data parameter manager of the system device module, fetched in BuildLayout; only
        /// used to resolve topologyBtnState.
        /// </summary>
        private ParametersManagerBrick envPm;
        /// <summary>
        /// Boolean attribute that controls the OK button. SetNotifierImages writes true only when
        /// no selected mandatory combo of the checked model shows "All..", while
        /// BuildLayoutForObserver and the end of InitializeModifyTopology write false.
        /// </summary>
        private IAttribute topologyBtnState;
        /// <summary>
        /// Path relative to envPm, not to the topology provider prefix, so it is resolved with
        /// envPm.GetElement rather than ElementPath.
        /// </summary>
        private string topology_btn_Ok_State = "MDL#Environment|CFG#ApplicativeStates|PRM#Topology_OK_Button_State|ATB#value";

        // String setting OS to be applied to Firmware Variable
        private const string FIRMWARE_VERSION_TO_BE_DISPLAY_ATB = "MDL#Environment|CFG#FirmwareVersionTobeDisplay|PRM#Firmware_Version_Tobe_Display|ATB#value";

        /// <summary>
        /// Created in BuildLayout before LinkATV31TopologyInterface runs, because loading and every
        /// later filter call go through it; it also exposes FirmWareReferenceInfoMapping, whose
        /// DefaultSelectedFirmWare picks the initial version.
        /// </summary>
        private ReferenceFilterUtility referenceFilterUtility;
        /// <summary>
        /// These lists are filled by reference inside
        /// referenceFilterUtility.PopulateReferenceDependancies and then bound as combo
        /// DataSources, so a combo shows the list instance the utility produced for the last
        /// firmware requested.
        /// </summary>
        List<string> voltageList31;
        List<string> voltageList312;

        List<string> powerList31;
        List<string> powerList312;

        /// <summary>
        /// Recreated on every PoplulateFirmwareVersions call and filled by the utility before being
        /// bound to the version combos.
        /// </summary>
        List<string> firmWareVersionsATV31;
        List<string> firmWareVersionsATV312;

        /// <summary>
        /// Reference entries per model for the current firmware; only the checked model's list is
        /// bound to its reference combo in PopulateReferenceDependancies.
        /// </summary>
        List<ReferenceInfo> refInfoListAtv31;
        List<ReferenceInfo> refInfoListAtv312;

        /// <summary>
        /// Relative data path; LoadReferenceInforamtion turns it into an absolute path with
        /// kernel.GetFullAbsoluteDataPath and, when the data folder is zipped, extracts it first.
        /// </summary>
        const string _ReferenceFilterConfigurationFilePath = @"data\TopologyFiles\ReferenceFilterConfiguration";

        /// <summary>
        /// Sentinel text that marks an unfiltered or unset choice. A combo showing it gets a red
        /// icon and blocks the OK state in SetNotifierImages, and choosing it in voltage, power,
        /// reference or version combos resets filtering through ReInitializeComboBoxs or a
        /// repopulation. Filtered voltage and power lists put it at index 0, which is why several
        /// methods select index 1.
        /// </summary>
        private const string DEFAULT_ALL = "All..";
        /// <summary>
        /// Two-element result of ExtractFileToIsoLatedStorage: element 0 is the path that gets
        /// loaded and element 1 is the file DestroyLayout deletes. DestroyLayout sets it to null
        /// afterwards so a second call skips the deletion.
        /// </summary>
        private string[] tempConfigFilePath = new string[2];
        private ReferenceInfo _referenceInfoDefault;
        /// <summary>
        /// Lazily created placeholder whose reference, power and voltage all read "All..";
        /// assigning null makes the next get build a fresh one.
        /// </summary>
        public ReferenceInfo ReferenceInfoDefault
        {
            get
            {
                if (_referenceInfoDefault == null)
                {
                    _referenceInfoDefault = new ReferenceInfo() { Reference = DEFAULT_ALL, Power = DEFAULT_ALL, Voltage = DEFAULT_ALL };
                }
                return _referenceInfoDefault;
            }
            set { _referenceInfoDefault = value; }
        }

        //For identifying current model to be displayed during modify topology
        private const string ATV31_DEVICE_MODULE_TO_LOAD = "MDL#Topology|CFG#System_Current|CFG#DriveAtv31_Current|ATB#DeviceModuleToLoad";
        /// <summary>
        /// Relative paths like the one above are resolved through a parameters manager's
        /// GetAttribute rather than ElementPath; GetCurrentModel reads the ATV31 one of these.
        /// </summary>
        private const string ATV312_DEVICE_MODULE_TO_LOAD = "MDL#Topology|CFG#System_Current|CFG#DriveAtv312_Current|ATB#DeviceModuleToLoad";
        private const string ATV31_STANDARD_DEVICE_MODULE_TO_LOAD = "MDL#Topology|CFG#System_New|CFG#DriveAtv31_New|ATB#DeviceModuleToLoad";

        //OptionBoard associated with current drive atv312
        private const string CURRENT_OPTION_BOARD_ITEM_PATH = "ATV31#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#System_Current|CFG#{0}_Current|CFG#Atv312OB_Current|PRM#Atv312OB_Identification|ATB#Atv312OB_Name";

        //Holds the current value for Reference while doing modify topology
        private ReferenceInfo currentReferenceValue = null;
        /// <summary>
        /// Snapshot taken by SetInforamtionForModifyTopology at the end of modification setup.
        /// CheckForPartialFactorySetting compares selections against it and restores these values
        /// when the user answers Yes; a snapshot field keeps its earlier value if the matching
        /// combo had no selection.
        /// </summary>
        private string currentPowerValue = string.Empty;
        private string currentVoltageValue = string.Empty;
        /// <summary>
        /// Stored as the option board combo's text but typed object; CheckForPartialFactorySetting
        /// compares it with the combo's SelectedItem using object !=, that is by reference.
        /// </summary>
        private object currentOptionBoardValue = null;

        //Flag used to handle partial factory settings message pop-repeated
        private bool isPartialFactoryMsgShown = false;

        /// <summary>
        /// Passed to TopologyDataChanged subscribers. It starts true and OnTopologySettingsModified
        /// sets it false on the first change outside new-topology mode; nothing in this class sets
        /// it back to true.
        /// </summary>
        private bool isTopologyCanbeApplied = true;

        /// <summary>
        /// Set the Firmware for modify topology if stored is exist. 
        /// </summary>
        private void SetFirmwareForModifyTopology()
        {
            // Reads the stored firmware version of the checked model and, when it is non-empty and
            // present in that model's version combo, selects it and repopulates the reference,
            // voltage and power lists for it. Setting SelectedItem from code does not raise
            // SelectionChangeCommitted, so Reference_Filter does not run here. If the attribute is
            // missing, empty or not offered, the combos keep the default firmware chosen in
            // LoadReferenceInforamtion.
            IAttribute attribute = null;
            if (rdbAtv31.Checked)
            {
                //Set the Firmware for modify topology if stored is exist. 
                attribute = ElementPath.GetAttribute(String.Format(FIRMWARE_VERSION_SELECTED_ITEM_PATH, DRIVE_ATV31), kernel);
                if (attribute != null && attribute.AsString() != string.Empty && cmbAtv31Version.Items.Contains(attribute.AsObject()))
                {
                    cmbAtv31Version.SelectedItem = attribute.AsString();
                    PopulateReferenceDependancies(cmbAtv31Version.SelectedItem.ToString());
                }
            }
            else if (rdbAtv312.Checked)
            {
                attribute = ElementPath.GetAttribute(String.Format(FIRMWARE_VERSION_SELECTED_ITEM_PATH, DRIVE_ATV312), kernel);
                if (attribute != null && attribute.AsString() != string.Empty && cmbAtv312Version.Items.Contains(attribute.AsObject()))
                {
                    // The ATV312 branch assigns the attribute's object value, while the ATV31
                    // branch assigns its string; both were checked against the combo's items
                    // through AsObject.
                    cmbAtv312Version.SelectedItem = attribute.AsObject();
                    PopulateReferenceDependancies(cmbAtv312Version.SelectedItem.ToString());
                }
            }

        }

        /// <summary>
        /// Set the drive specific parameter for modify topology
        /// </summary>
        private void InitializeModifyTopology()
        {
            // Selects the stored reference, voltage, power and option board of the current drive.
            // It has to run after SetFirmwareForModifyTopology because it searches the reference
            // combo items that the firmware repopulation produced.
            IAttribute modelReference = null;
            ReferenceInfo refInfo = null;
            IAttribute atv312CurrentOptionBoard = null;
            string firmWareValue = string.Empty;
            // For the 312 model the reference attribute depends on the firmware family: "V5.2IE55"
            // uses the _52IE55 attribute, "V5.1IE54", "V5.1IE56" and "V5.1IE57" use _51IE54, and
            // any other version uses the plain one. With no version selected, modelReference stays
            // null and no reference, voltage or power is preselected.
            if (rdbAtv312.Checked)
            {
                if (cmbAtv312Version.SelectedItem != null)
                {
                    firmWareValue = cmbAtv312Version.SelectedItem.ToString();
                }
                if (firmWareValue != string.Empty)
                {
                    if (firmWareValue == "V5.2IE55")
                    {
                        modelReference = ElementPath.GetAttribute(String.Format(REFERENCE_SELECTED_ITEM_PATH_52IE55, DRIVE_ATV312), kernel);
                    }
                    else if (firmWareValue == "V5.1IE54" || firmWareValue == "V5.1IE56" || firmWareValue == "V5.1IE57")
                    {
                        modelReference = ElementPath.GetAttribute(String.Format(REFERENCE_SELECTED_ITEM_PATH_51IE54, DRIVE_ATV312), kernel);
                    }
                    else
                    {
                        modelReference = ElementPath.GetAttribute(String.Format(REFERENCE_SELECTED_ITEM_PATH, DRIVE_ATV312), kernel);
                    }
                }
                //Modify topology for Atv312 will handle option board also
                atv312CurrentOptionBoard = ElementPath.GetAttribute(String.Format(CURRENT_OPTION_BOARD_ITEM_PATH, DRIVE_ATV312), kernel);
                // The stored board is only selected when its text is already an item of the option
                // board combo, that is, one the Linker copied in from the supported values.
                if (atv312CurrentOptionBoard != null)
                {
                    string value = atv312CurrentOptionBoard.AsString();
                    if (!string.IsNullOrEmpty(value) && cmbAtv312OptionBoard.Items.Contains(value))
                    {
                        cmbAtv312OptionBoard.SelectedItem = value;
                    }
                }
            }
            else if (rdbAtv31.Checked)
            {
                modelReference = ElementPath.GetAttribute(String.Format(REFERENCE_SELECTED_ITEM_PATH, DRIVE_ATV31), kernel);
            }

            // Linear search of the reference combo for the entry whose Reference text equals the
            // stored value; the loop casts each item with as and reads it directly, so every item
            // is expected to be a ReferenceInfo. The first match wins.
            if (modelReference != null)
            {
                if (rdbAtv31.Checked)
                {
                    foreach (object item in cmbAtv31Reference.Items)
                    {
                        ReferenceInfo itemReference = item as ReferenceInfo;
                        if (itemReference.Reference == modelReference.AsString())
                        {
                            refInfo = itemReference;
                            break;
                        }
                    }
                    if (refInfo != null && cmbAtv31Reference.Items.Contains(refInfo))
                    {
                        cmbAtv31Reference.SelectedItem = refInfo;
                    }
                }
                else if (rdbAtv312.Checked)
                {
                    foreach (object item in cmbAtv312Reference.Items)
                    {
                        ReferenceInfo itemReference = item as ReferenceInfo;
                        if (itemReference.Reference == modelReference.AsString())
                        {
                            refInfo = itemReference;
                            break;
                        }
                    }
                    if (refInfo != null && cmbAtv312Reference.Items.Contains(refInfo))
                    {
                        cmbAtv312Reference.SelectedItem = refInfo;
                    }
                }
            }
            //To set the Voltage and Power filter for modify topology
            if (refInfo != null)
            {
                List<List<string>> filterList = GetFilterForSelectedReference(refInfo);
                if (rdbAtv31.Checked)
                {
                    cmbAtv31Voltage.DataSource = null;
                    cmbAtv31Voltage.DataSource = filterList[0];
                    cmbAtv31Power.DataSource = null;
                    cmbAtv31Power.DataSource = filterList[1];
                    //Index 1 as index 0 is the default All..
                    cmbAtv31Voltage.SelectedIndex = 1;
                    cmbAtv31Power.SelectedIndex = 1;
                }
                else if (rdbAtv312.Checked)
                {
                    cmbAtv312Voltage.DataSource = null;
                    cmbAtv312Voltage.DataSource = filterList[0];
                    cmbAtv312Power.DataSource = null;
                    cmbAtv312Power.DataSource = filterList[1];
                    //Index 1 as index 0 is the default All..
                    cmbAtv312Voltage.SelectedIndex = 1;
                    cmbAtv312Power.SelectedIndex = 1;
                }
            }
            // Recolours the icons for the preselected values and writes the OK state, which the
            // next line then overrides with false.
            SetNotifierImages();
            //For enabling apply button in modify topology
            topologyBtnState.ChangeFrom(this, false);
        }

        /// <summary>
        /// Set the information for modify topology & used during partial factory setting
        /// </summary>
        private void SetInforamtionForModifyTopology()
        {
            // Copies the checked model's current reference object, voltage text, power text and
            // (for 312) option board text into the snapshot fields used by
            // CheckForPartialFactorySetting. It runs last in LinkATV31TopologyInterface, so the
            // snapshot reflects the stored topology rather than user edits.
            if (rdbAtv312.Checked)
            {
                if (cmbAtv312Reference.SelectedItem != null)
                {
                    ReferenceInfo selectedReference = cmbAtv312Reference.SelectedItem as ReferenceInfo;
                    if (selectedReference != null)
                    {
                        currentReferenceValue = selectedReference;
                    }
                }
                if (cmbAtv312Voltage.SelectedItem != null)
                {
                    currentVoltageValue = cmbAtv312Voltage.SelectedItem.ToString();
                }
                if (cmbAtv312Power.SelectedItem != null)
                {
                    currentPowerValue = cmbAtv312Power.SelectedItem.ToString();
                }
                if (cmbAtv312OptionBoard.SelectedItem != null)
                {
                    currentOptionBoardValue = cmbAtv312OptionBoard.SelectedItem.ToString();
                }
            }
            else if (rdbAtv31.Checked)
            {
                if (cmbAtv31Reference.SelectedItem != null)
                {
                    ReferenceInfo selectedReference = cmbAtv31Reference.SelectedItem as ReferenceInfo;
                    if (selectedReference != null)
                    {
                        currentReferenceValue = selectedReference;
                    }
                }
                if (cmbAtv31Voltage.SelectedItem != null)
                {
                    currentVoltageValue = cmbAtv31Voltage.SelectedItem.ToString();
                }
                if (cmbAtv31Power.SelectedItem != null)
                {
                    currentPowerValue = cmbAtv31Power.SelectedItem.ToString();
                }
            }
        }

        /// <summary>
        /// InitializeComponent wires the radio buttons' CheckedChanged handlers, so checking
        /// rdbAtv312 immediately runs DisplayDrive and hides the ATV31 group. The version combos
        /// are still empty at that point, so no repopulation is triggered.
        /// </summary>
        public ATV31TopologyPanel() 
        {
            
            InitializeComponent();
            //Forcing the Model 312 selection for default new topology
            rdbAtv312.Checked = true; 
        }
  
        /// <summary>
        /// This method is used to instantiate the topology panel
        /// </summary>
        /// <param name="context"></param>
        public override void BuildLayout(string context) 
        {
            // The base call runs first because the kernel used on the following lines is needed
            // for every path resolution in this panel.
            base.BuildLayout(context); //override method behaviour

            // The extra-data parameter model is addressed by the kernel's domain id followed by
            // the module and element names, and topologyBtnState must be resolved before any call
            // to SetNotifierImages or BuildLayoutForObserver writes to it.
            string path_Env = kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
            envPm = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(path_Env);
            topologyBtnState = (IAttribute)envPm.GetElement(topology_btn_Ok_State);

            // Observer-level users get read-only controls; this runs before the combos are filled,
            // and later SetNotifierImages calls still write the OK state.
            if (kernel.UserLevel == UserLevel.Observer)
            {
                BuildLayoutForObserver();
            }
            
            // The utility must exist before LinkATV31TopologyInterface, which loads the
            // configuration and fills the combos through it.
            referenceFilterUtility = new ReferenceFilterUtility();
            LinkATV31TopologyInterface(true);
        }

        /// <summary>
        /// This method is used to disable the Topology UI elements for observer
        /// </summary>
        private void BuildLayoutForObserver()
        {
            // Disables the 312 group's combos and both radio buttons and sets the OK state false;
            // the ATV31 group's combos are left enabled.
            cmbAtv312OptionBoard.Enabled = false;
            cmbAtv312Power.Enabled = false;
            cmbAtv312Reference.Enabled = false;
            cmbAtv312Version.Enabled = false;
            cmbAtv312Voltage.Enabled = false;
            rdbAtv31.Enabled = false;
            rdbAtv312.Enabled = false;
            topologyBtnState.ChangeFrom(this, false);
        }

        /// <summary>
        /// This method is used for fetching the reference information from reference filter xml
        /// </summary>
        private void LoadReferenceInforamtion()
        {
            // Loads the reference filter configuration and fills the combos from it: versions
            // first, then the reference, voltage and power lists for the configuration's default
            // firmware. Nothing is filled when LoadReferenceDependancies returns false. Any
            // exception is caught and discarded, so BuildLayout continues with whatever the combos
            // already held.
            try
            {

                string referenceFilterFullXmlPath = kernel.GetFullAbsoluteDataPath(null, _ReferenceFilterConfigurationFilePath);
                // A zipped data folder cannot be read in place, so the file is extracted to
                // isolated storage and the extracted copy at element 0 is loaded; DestroyLayout
                // later deletes element 1.
                if (kernel.FilesManager.DataFolderZipped)
                {
                    tempConfigFilePath = kernel.FilesManager.ExtractFileToIsoLatedStorage(referenceFilterFullXmlPath);
                    referenceFilterFullXmlPath = tempConfigFilePath[0];
                    Trace.WriteLine(" Reference Filter xml Path = " + referenceFilterFullXmlPath);
                }
                if (referenceFilterUtility.LoadReferenceDependancies(referenceFilterFullXmlPath))
                {
                    // Version combos are filled before the dependency lists so the reference combo
                    // is populated for DefaultSelectedFirmWare.
                    PoplulateFirmwareVersions();
                    this.PopulateReferenceDependancies(referenceFilterUtility.FirmWareReferenceInfoMapping.DefaultSelectedFirmWare);

                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This method is used to populate all the dropdown from reference filter xml based on firmware selected.
        /// </summary>
        /// <param name="selectedFirmware"></param>
        private void PopulateReferenceDependancies(string selectedFirmware)
        {
            // The utility replaces all six lists for the given firmware, for both models,
            // regardless of which radio is checked.
            referenceFilterUtility.PopulateReferenceDependancies(selectedFirmware, ref refInfoListAtv31,
                                                                                 ref refInfoListAtv312,
                                                                                 ref powerList31, ref powerList312,
                                                                                 ref voltageList31, ref voltageList312);    
                  

            // Only the checked model's reference combo is rebound, and its first entry is
            // selected; the other model's reference combo keeps its old list until its radio is
            // checked and a repopulation runs.
            if (rdbAtv31.Checked)
            {
                if (refInfoListAtv31 != null)
                {
                    cmbAtv31Reference.DataSource = refInfoListAtv31;
                    cmbAtv31Reference.DisplayMember = "Reference";
                    cmbAtv31Reference.SelectedIndex = 0;
                }
            }
            else if (rdbAtv312.Checked)
            {
                if (refInfoListAtv312 != null)
                {
                    cmbAtv312Reference.DataSource = refInfoListAtv312;
                    cmbAtv312Reference.DisplayMember = "Reference";
                    cmbAtv312Reference.SelectedIndex = 0;
                }
            }
            // Count is never negative, so each of these blocks runs whenever its list is non-null.
            // Both models' power and voltage combos are rebound, with DataSource cleared first so
            // that reassigning a list object refreshes the items, and the first entry is selected
            // when any exist.
            if (powerList31.Count >= 0)
            {
                cmbAtv31Power.DataSource = null;
                cmbAtv31Power.DataSource = powerList31;
                if (cmbAtv31Power.Items.Count > 0)
                {
                    cmbAtv31Power.SelectedIndex = 0;
                }
            }
            if (powerList312.Count >= 0)
            {
                cmbAtv312Power.DataSource = null;
                cmbAtv312Power.DataSource = powerList312;
                if (cmbAtv312Power.Items.Count > 0)
                {
                    cmbAtv312Power.SelectedIndex = 0;
                }
            }
            if (voltageList31.Count >= 0)
            {
                cmbAtv31Voltage.DataSource = null;
                cmbAtv31Voltage.DataSource = voltageList31;
                if (cmbAtv31Voltage.Items.Count > 0)
                {
                    cmbAtv31Voltage.SelectedIndex = 0;
                }
            }
            if (voltageList312.Count >= 0)
            {
                cmbAtv312Voltage.DataSource = null;
                cmbAtv312Voltage.DataSource = voltageList312;
                if (cmbAtv312Voltage.Items.Count > 0)
                {
                    cmbAtv312Voltage.SelectedIndex = 0;
                }
            }
            // Selections changed, so icons and the OK state are refreshed, and the partial factory
            // flag is cleared so the next user change in modification mode prompts again.
            SetNotifierImages();
            isPartialFactoryMsgShown = false;
        }
        
        //Display the red or green dropdown icon based on valid mandatory selections
         /// <summary>
        /// For changing the notification icon for combo boxs.
        /// </summary>
        private void SetNotifierImages()
        {
            // Checks the four mandatory combos of the checked model: power, voltage, reference and
            // version. Each combo with a selection gets a green arrow, or a red one when it shows
            // "All..", and any red one makes the OK state false. A combo with no selection keeps
            // its icon and does not block. The option board is not checked. For example, version
            // "V5.2IE55" with reference "All.." turns the reference icon red and writes false.
            bool btnState = true;
            if (rdbAtv312.Checked)
            {
                if (cmbAtv312Power.SelectedItem != null)
                {
                    if (cmbAtv312Power.SelectedItem.ToString() == DEFAULT_ALL)
                    {
                        picBoxATV312Power.Image = Properties.Resources.Dropdown_Arrow_red_3d;
                        btnState = false;
                    }
                    else
                        picBoxATV312Power.Image = Properties.Resources.Dropdown_Arrow_green_3d;
                }
                if (cmbAtv312Voltage.SelectedItem != null)
                {
                    if (cmbAtv312Voltage.SelectedItem.ToString() == DEFAULT_ALL)
                    {
                        picBoxATV312Voltage.Image = Properties.Resources.Dropdown_Arrow_red_3d;
                        btnState = false;
                    }
                    else
                        picBoxATV312Voltage.Image = Properties.Resources.Dropdown_Arrow_green_3d;
                }
                if (cmbAtv312Reference.SelectedItem != null)
                {
                    ReferenceInfo refInfo = cmbAtv312Reference.SelectedItem as ReferenceInfo;
                    if (refInfo != null && refInfo.Reference == DEFAULT_ALL)
                    {
                        picBoxATV312Reference.Image = Properties.Resources.Dropdown_Arrow_red_3d;
                        btnState = false;
                    }
                    else
                        picBoxATV312Reference.Image = Properties.Resources.Dropdown_Arrow_green_3d;
                }
                if (cmbAtv312Version.SelectedItem != null)
                {
                    if (cmbAtv312Version.SelectedItem.ToString() == DEFAULT_ALL)
                    {
                        picBoxATV312Version.Image = Properties.Resources.Dropdown_Arrow_red_3d;
                        btnState = false;
                    }
                    else
                        picBoxATV312Version.Image = Properties.Resources.Dropdown_Arrow_green_3d;
                }
            }
            else if (rdbAtv31.Checked)
            {

                if (cmbAtv31Power.SelectedItem != null)
                {
                    if (cmbAtv31Power.SelectedItem.ToString() == DEFAULT_ALL)
                    {
                        picBoxATV31Power.Image = Properties.Resources.Dropdown_Arrow_red_3d;
                        btnState = false;
                    }
                    else
                        picBoxATV31Power.Image = Properties.Resources.Dropdown_Arrow_green_3d;
                }
                if (cmbAtv31Voltage.SelectedItem != null)
                {
                    if (cmbAtv31Voltage.SelectedItem.ToString() == DEFAULT_ALL)
                    {
                        picBoxATV31Voltage.Image = Properties.Resources.Dropdown_Arrow_red_3d;
                        btnState = false;
                    }
                    else
                        picBoxATV31Voltage.Image = Properties.Resources.Dropdown_Arrow_green_3d;
                }
                if (cmbAtv31Reference.SelectedItem != null)
                {
                    ReferenceInfo refInfo = cmbAtv31Reference.SelectedItem as ReferenceInfo;
                    if (refInfo != null)
                    {
                        if (refInfo.Reference == DEFAULT_ALL)
                        {
                            picBoxATV31Reference.Image = Properties.Resources.Dropdown_Arrow_red_3d;
                            btnState = false;
                        }
                        else
                            picBoxATV31Reference.Image = Properties.Resources.Dropdown_Arrow_green_3d;
                    }
                }
                if (cmbAtv31Version.SelectedItem != null)
                {
                    if (cmbAtv31Version.SelectedItem.ToString() == DEFAULT_ALL)
                    {
                        picBoxATV31Version.Image = Properties.Resources.Dropdown_Arrow_red_3d;
                        btnState = false;
                    }
                    else
                        picBoxATV31Version.Image = Properties.Resources.Dropdown_Arrow_green_3d;
                }
            }
            // Written on every call, so this method is the main source of the OK button state.
            topologyBtnState.ChangeFrom(this, btnState);
        }

        /// <summary>
        /// Voltage and power mapping for the filtered references
        /// </summary>
        /// <param name="refInfoList31"></param>
        /// <param name="refInfoList312"></param>
        private void PopulateVolateAndPowerMappingList(List<ReferenceInfo> refInfoList31, List<ReferenceInfo> refInfoList312)
        {

        }

        /// <summary>
        /// This method is used for populating all the firmware versions.
        /// </summary>
        private void PoplulateFirmwareVersions()
        {
            // Both lists are recreated before the utility fills them, and a combo whose list comes
            // back empty keeps its previous items. When the configuration's default firmware is
            // among a model's versions it is selected, otherwise the first version is.
            firmWareVersionsATV31 = new List<string>();
            firmWareVersionsATV312 = new List<string>();
            referenceFilterUtility.PoplulateFirmwareVersions(ref firmWareVersionsATV31, ref firmWareVersionsATV312);
            if (firmWareVersionsATV31.Count > 0)
            {
                cmbAtv31Version.DataSource = null;
                cmbAtv31Version.DataSource = firmWareVersionsATV31;
                if (cmbAtv31Version.Items.Contains(referenceFilterUtility.FirmWareReferenceInfoMapping.DefaultSelectedFirmWare))
                {
                    cmbAtv31Version.SelectedItem = referenceFilterUtility.FirmWareReferenceInfoMapping.DefaultSelectedFirmWare;
                }
                else
                {
                    cmbAtv31Version.SelectedIndex = 0;
                }                
            }
            if (firmWareVersionsATV312.Count > 0)
            {
                cmbAtv312Version.DataSource = null;
                cmbAtv312Version.DataSource = firmWareVersionsATV312;
                if (cmbAtv312Version.Items.Contains(referenceFilterUtility.FirmWareReferenceInfoMapping.DefaultSelectedFirmWare))
                {
                    cmbAtv312Version.SelectedItem = referenceFilterUtility.FirmWareReferenceInfoMapping.DefaultSelectedFirmWare;
                }
                else
                {
                    cmbAtv312Version.SelectedIndex = 0;
                }                
            }
        }
        /// <summary>
        /// This method is used for populating the firmware to be displayed in SoftSwith struccture after reference filtering
        /// </summary>
        private void SetUserSelectedValueToModel()
        {
            //Have to handle firmware version setting for switching from ATV31 to ATV312 etc
            SystemDeviceBrick sysDeviceBrick = kernel.ElementsProvider.GetElement<SystemDeviceBrick>(kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice");
            // Writes the checked model's selections into the parameter model, and nothing is
            // written when the system device brick or the firmware mapping is missing. The version
            // goes both to the display attribute in the extra-data manager and to the topology's
            // version attribute. Reference, voltage and power are written only when a
            // ReferenceInfo is selected, and each write is skipped when its attribute cannot be
            // resolved.
            if (sysDeviceBrick != null && referenceFilterUtility.FirmWareReferenceInfoMapping != null)
            {

                if (rdbAtv312.Checked)
                {
                    IAttribute modelFirmware = sysDeviceBrick.ExtraDataParametersManager.GetAttribute(FIRMWARE_VERSION_TO_BE_DISPLAY_ATB);
                    IAttribute attributeFirmware = ElementPath.GetAttribute(String.Format(FIRMWARE_VERSION_SELECTED_ITEM_PATH, DRIVE_ATV312), kernel);
                    if (cmbAtv312Version.SelectedItem != null)
                    {
                        if (modelFirmware != null)
                        {
                            modelFirmware.ChangeFrom(this, cmbAtv312Version.SelectedItem.ToString());
                        }
                        if (attributeFirmware != null)
                        {
                            attributeFirmware.ChangeFrom(this, cmbAtv312Version.SelectedItem.ToString());
                        }
                    }
                    if (cmbAtv312Reference.SelectedItem != null)
                    {
                        ReferenceInfo refInfo = cmbAtv312Reference.SelectedItem as ReferenceInfo;
                        if (refInfo != null)
                        {
                            IAttribute attribute = null;
                            // The family is read back from the version attribute just written, so
                            // the reference goes to the same attribute variant that
                            // InitializeModifyTopology reads for this version.
                            if (attributeFirmware.AsString() == "V5.2IE55")
                            {
                                attribute = ElementPath.GetAttribute(String.Format(REFERENCE_SELECTED_ITEM_PATH_52IE55, DRIVE_ATV312), kernel);
                                if (attribute != null)
                                {
                                    attribute.ChangeFrom(this, refInfo.Reference);
                                }
                            }
                            else if (attributeFirmware.AsString() == "V5.1IE54"
                                    || attributeFirmware.AsString() == "V5.1IE56"
                                    || attributeFirmware.AsString() == "V5.1IE57")
                            {
                                attribute = ElementPath.GetAttribute(String.Format(REFERENCE_SELECTED_ITEM_PATH_51IE54, DRIVE_ATV312), kernel);
                                if (attribute != null)
                                {
                                    attribute.ChangeFrom(this, refInfo.Reference);
                                }
                            }
                            else
                            {
                                attribute = ElementPath.GetAttribute(String.Format(REFERENCE_SELECTED_ITEM_PATH, DRIVE_ATV312), kernel);
                                if (attribute != null)
                                {
                                    attribute.ChangeFrom(this, refInfo.Reference);
                                }
                            }
                            IAttribute attributeVoltage = ElementPath.GetAttribute(String.Format(SUPPLY_SELECTED_ITEM_VOLTAGE_PATH, DRIVE_ATV312), kernel);
                            if (attributeVoltage != null)
                            {
                                if (cmbAtv312Voltage.SelectedItem != null)
                                {
                                    attributeVoltage.ChangeFrom(this, cmbAtv312Voltage.SelectedItem.ToString());
                                }
                            }
                            IAttribute attributePower = ElementPath.GetAttribute(String.Format(POWER_SELECTED_ITEM_PATH, DRIVE_ATV312), kernel);
                            if (attributePower != null)
                            {
                                if (cmbAtv312Power.SelectedItem != null)
                                {
                                    attributePower.ChangeFrom(this, cmbAtv312Power.SelectedItem.ToString());
                                }
                            }
                        }
                    }
                }
                else if (rdbAtv31.Checked)
                {
                    IAttribute modelFirmware = sysDeviceBrick.ExtraDataParametersManager.GetAttribute(FIRMWARE_VERSION_TO_BE_DISPLAY_ATB);
                    IAttribute attributeFirmware = ElementPath.GetAttribute(String.Format(FIRMWARE_VERSION_SELECTED_ITEM_PATH, DRIVE_ATV31), kernel);
                    if (cmbAtv31Version.SelectedItem != null)
                    {
                        if (modelFirmware != null)
                        {
                            modelFirmware.ChangeFrom(this, cmbAtv31Version.SelectedItem.ToString());
                        }
                        if (attributeFirmware != null)
                        {
                            attributeFirmware.ChangeFrom(this, cmbAtv31Version.SelectedItem.ToString());
                        }
                    }
                    if (cmbAtv31Reference.SelectedItem != null)
                    {
                        ReferenceInfo refInfo = cmbAtv31Reference.SelectedItem as ReferenceInfo;
                        if (refInfo != null)
                        {
                            // The ATV31 model has a single reference attribute, so no firmware
                            // family check is made.
                            IAttribute attribute = null;
                                attribute = ElementPath.GetAttribute(String.Format(REFERENCE_SELECTED_ITEM_PATH, DRIVE_ATV31), kernel);
                                if (attribute != null)
                                {
                                    attribute.ChangeFrom(this, refInfo.Reference);
                                }

                            IAttribute attributeVoltage = ElementPath.GetAttribute(String.Format(SUPPLY_SELECTED_ITEM_VOLTAGE_PATH, DRIVE_ATV31), kernel);
                            if (attributeVoltage != null)
                            {
                                if (cmbAtv31Voltage.SelectedItem != null)
                                {
                                    attributeVoltage.ChangeFrom(this, cmbAtv31Voltage.SelectedItem.ToString());
                                }
                            }
                            IAttribute attributePower = ElementPath.GetAttribute(String.Format(POWER_SELECTED_ITEM_PATH, DRIVE_ATV31), kernel);
                            if (attributePower != null)
                            {
                                if (cmbAtv31Power.SelectedItem != null)
                                {
                                    attributePower.ChangeFrom(this, cmbAtv31Power.SelectedItem.ToString());
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method is used for cleaning up the layout upon button release
        /// </summary>
        public override void Unload()
        {
            // Unlinking runs before base.Unload so the option board handler is detached and its
            // links removed while the Linker is still available.
            LinkATV31TopologyInterface(false);
            base.Unload();
        }

        private string GetCurrentModel()
        {           
                // A DeviceModuleToLoad value in the ATV31 current configuration other than exactly
                // "{}" identifies the ATV31 model, and "{}" means the 312 model. The chained call
                // expects the brick and the attribute to resolve.
                if (kernel.ElementsProvider.GetElement<SystemDeviceBrick>(kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice").ParametersManager.GetAttribute(ATV31_DEVICE_MODULE_TO_LOAD).AsString() != "{}")
                    return DRIVE_ATV31;
                else 
                    return DRIVE_ATV312;
        }

        public override void DestroyLayout()
        {
            // Deletes the file extracted by LoadReferenceInforamtion (element 1 of the array) only
            // when the data folder is zipped, then nulls the array so a repeated call does
            // nothing.
            if (kernel != null && kernel.FilesManager.DataFolderZipped && tempConfigFilePath != null && tempConfigFilePath.Length != 0)
            {
                kernel.FilesManager.DeleteIsolatedStorageFile(tempConfigFilePath[1]);
                tempConfigFilePath = null;
            }

            base.DestroyLayout();
        }

        /// <summary>
        /// Link path: load the reference configuration, then bind the option board combo to the
        /// model. Unlink path: only unbind the option board. In modification mode the drive is
        /// forced from the stored model and the drive choice and version combos are locked. The
        /// three setup calls must run in this order: the firmware is set first because it
        /// repopulates the lists, the stored reference, voltage, power and board are then picked
        /// from those lists, and the snapshot is taken last.
        /// </summary>
        private void LinkATV31TopologyInterface(bool linkState)
        {
            //Load reference information to be displayed in combo box in all versions of firmware
            if (linkState)
            {
                LoadReferenceInforamtion();
            }
            LinksComboBox(linkState, cmbAtv312OptionBoard, String.Format(OPTION_BOARD_ITEMS_PATH, DRIVE_ATV312), String.Format(OPTION_BOARD_SELECTED_ITEM_PATH, DRIVE_ATV312));

            //Identification of the drive during modify topology
            if (linkState == true && currentTopologyMode == TopologyControl.TopologyEditionMode.TopologyModification)
            {
                // Checking a radio button raises CheckedChanged and runs DisplayDrive, which
                // switches the visible group before the stored values are applied.
                String currentModel = GetCurrentModel();

                //Forcing the Model 31 or 312 selection for modify topology
                if ( currentModel == DRIVE_ATV31 )
                {
                    rdbAtv31.Checked = true;
                }
                else
                {
                    rdbAtv312.Checked = true;
                }
                grbChooseDrive.Enabled = false;
                cmbAtv31Version.Enabled = false;
                cmbAtv312Version.Enabled = false;
                SetFirmwareForModifyTopology();
                InitializeModifyTopology();
                SetInforamtionForModifyTopology();
            }
        }

        /// <summary>
        /// Link or unlink a control from the GUI core
        /// </summary>
        /// <param name="linkState"></param>
        private void LinksComboBox(bool linkState, ComboBox comboBox, string itemsToLink, string selectedItemToLink)
        {
            // Two link keys per combo, one for its item list and one for its selected item.
            // Because ComboBoxIdentifier is a struct, keys rebuilt here on unlink compare equal
            // field by field to the ones registered on link.
            ComboBoxIdentifier comboItemsId = new ComboBoxIdentifier(comboBox, IDENTIFIER_COMBO_ITEMS);
            ComboBoxIdentifier comboSelectedItemId = new ComboBoxIdentifier(comboBox, IDENTIFIER_COMBO_SELECTED_ITEM);

            if (linkState)
            {
                // The handler pushes user changes to the model. Removing it with a new delegate
                // works because delegates for the same method and target are equal.
                comboBox.SelectedIndexChanged += new EventHandler(OnComboSelectedIndexChanged);

                // Notice that labels don't have to be registered with Link() function
                // since nobody will modify them.
                Linker.RegisterLink(comboItemsId, itemsToLink);
                Linker.RegisterLink(comboSelectedItemId, selectedItemToLink);

                // Selecting the first item raises SelectedIndexChanged, so the just-attached
                // handler writes that item back to the model.
                if (comboBox.Items.Count > 0)
                {
                    comboBox.SelectedIndex = 0;
                }
            }
            else
            {
                comboBox.SelectedIndexChanged -= new EventHandler(OnComboSelectedIndexChanged);
                if (Linker != null)
                {
                    Linker.UnRegisterLink(comboItemsId);
                    Linker.UnRegisterLink(comboSelectedItemId);
                }
            }
        }

        // This method is called when user set a new value for the current combo
        private void OnComboSelectedIndexChanged(object sender, EventArgs e)
        {
            // Only combos passed to LinksComboBox get this handler, which here is the option board
            // combo. The selected item's text is written to the linked model attribute, and the
            // panel then reports a topology change. An index of -1, as after Items.Clear in
            // NotificationLinkedDataHasChanged, writes nothing.
            ComboBox comboBox = (ComboBox)sender;
            ComboBoxIdentifier comboSelectedItemId = new ComboBoxIdentifier(comboBox, IDENTIFIER_COMBO_SELECTED_ITEM);
            if (comboBox.SelectedIndex != -1)
            {
                string newValue = comboBox.Items[comboBox.SelectedIndex].ToString();

                // When user modify a value in a GUI control, it have to change the corresponding item in the model
                Linker.ChangeModelData(comboSelectedItemId, newValue);
                OnTopologySettingsModified(null, null);
            }
        }

        /// <summary>
        /// This method is called by the GUI core to notify modification about linked items (see Link function)
        /// </summary>
        /// <param name="objectId"></param>
        /// <param name="newValue"></param>
        public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            // Labels are updated directly from the notified value.
            if (objectId is Label)
            {
                (objectId as Label).Text = newValue.ToString();
            }

            if (objectId is ComboBoxIdentifier)
            {
                ComboBoxIdentifier comboId = (ComboBoxIdentifier)objectId;
                if (comboId.Control is ComboBox)
                {
                    ComboBox combobox = (ComboBox)comboId.Control;

                    // Replaces the combo's items with the notified list: each entry passes through
                    // CustomizeComboItem, and the sentinel "empty" and duplicates are skipped. For
                    // example, ["empty", "A", "A", "B"] gives the items A and B. Clearing the
                    // items first leaves the index at -1, which OnComboSelectedIndexChanged
                    // ignores.
                    if (comboId.PropertyName == IDENTIFIER_COMBO_ITEMS)
                    {
                        ArrayList items = new ArrayList((IList)newValue);
                        combobox.Items.Clear();
                        for (int i = 0; i < items.Count; i++)
                        {
                            items[i] = CustomizeComboItem(false, combobox, items[i].ToString());
                        }

                        foreach (object condition in items)
                        {
                            if ((condition.ToString() != INVARIANT_EMPTY_ITEM) && (!combobox.Items.Contains(condition.ToString())))
                            {
                                combobox.Items.Add(condition.ToString());
                            }
                        }
                    }
                    else if (comboId.PropertyName == IDENTIFIER_COMBO_SELECTED_ITEM)
                    {
                        // Update the combo selected item
                        combobox.SelectedItem = CustomizeComboItem(false, combobox, newValue.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Returns the item to add to the combobox items.
        /// </summary>
        /// <param name="reset">if true, we have to reset the combo break</param>
        /// <param name="comboBox">combo for which we have to change the behaviour</param>
        /// <param name="item">item we have to apply behaviour</param>
        /// <returns>the item id to add to the combobox items</returns>
        private string CustomizeComboItem(bool reset, ComboBox comboBox, string item)
        {
            // Returns the item unchanged; reset and comboBox have no effect.
            return item;
        }

        /// <summary>
        /// Raised by OnTopologySettingsModified with isTopologyCanbeApplied as its argument.
        /// </summary>
        public override event TopologyDataChangedDelegate TopologyDataChanged;

        /// <summary>
        /// This method is called when topology data have been modified. The event is fired to notify the hosting GUI.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTopologySettingsModified(object sender, EventArgs e)
        {
            //For forcing the selection of Atv312/Atv31 based on selected drive if user changes combobox value in modify topology page
            if (currentTopologyMode != TopologyControl.TopologyEditionMode.NewTopology)
            {
                // Outside new-topology mode any change blocks applying the topology. The drive
                // radio is chosen from the ATV31 reference combo's text: empty text or "empty" in
                // any letter case selects 312, anything else selects ATV31. The drive choice and
                // version combos stay locked.
                isTopologyCanbeApplied = false;
                if (cmbAtv31Reference.Text.ToLower() == INVARIANT_EMPTY_ITEM || cmbAtv31Reference.Text == string.Empty)
                {
                    rdbAtv312.Checked = true;

                }
                else
                {
                    rdbAtv31.Checked = true;
                }

                grbChooseDrive.Enabled = false;
                cmbAtv31Version.Enabled = false;
                cmbAtv312Version.Enabled = false;
            }

            
            // The event is raised in every mode, but only when a handler is attached.
            if (TopologyDataChanged != null)
            {
                TopologyDataChanged(isTopologyCanbeApplied);
            }
        }

        private void rdbAtv31_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons route to DisplayDrive; checking one unchecks the other, so each
            // switch raises two CheckedChanged events.
            DisplayDrive();
        }

        private void rdbAtv312_CheckedChanged(object sender, EventArgs e)
        {
            DisplayDrive();
        }

        //Changes for drive selection made to get proper reference instead of all for corresponding firmware
        private void DisplayDrive()
        {
            // Only the group matching the checked radio is visible, which is the group whose
            // controls the other methods read.
            grbDriveAtv31.Visible = rdbAtv31.Checked;//From 31 model control values will be accessed
            grbDriveAtv312.Visible = rdbAtv312.Checked;//From 312 model control values will be accessed

            // When either version combo shows "All..", the lists are repopulated for all firmware
            // so the newly shown model's reference combo is filled; both conditions can hold, in
            // which case the repopulation runs twice.
            if(cmbAtv31Version.SelectedItem != null && cmbAtv31Version.SelectedItem.ToString() == DEFAULT_ALL)
            {
                PopulateReferenceDependancies(DEFAULT_ALL);
            }

            if(cmbAtv312Version.SelectedItem != null && cmbAtv312Version.SelectedItem.ToString() == DEFAULT_ALL)
            {
                PopulateReferenceDependancies(DEFAULT_ALL);
            }
        }

        //No option board for ATV31
        protected override void ClickingButtonOK()
        {
            #region Set User selected values to model
            // The selections are written first, because the copies below read the family-specific
            // reference attributes that this call fills.
            SetUserSelectedValueToModel();
            #endregion

            // For the family-specific firmware versions the reference stored in the _52IE55 or
            // _51IE54 attribute is copied into the plain reference attribute, so the plain
            // attribute always holds the chosen reference. These paths carry no provider prefix
            // because they are resolved directly on the system device's parameters manager. The
            // test uses the 312 version combo whichever radio is checked.
            if (cmbAtv312Version.SelectedItem != null && cmbAtv312Version.SelectedItem.ToString() == "V5.2IE55")
            {
                 IParametersManagerPort parametersManagerPort = ((SystemDeviceBrick)systemDevice).parametersManager;
                 parametersManagerPort.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#DriveAtv312_Temp|PRM#DriveAtv312_Identification|ATB#DriveAtv312_Reference").ChangeFrom(this, parametersManagerPort.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#DriveAtv312_Temp|PRM#DriveAtv312_Identification|ATB#DriveAtv312_Reference_52IE55").AsString());
            }

            if (cmbAtv312Version.SelectedItem != null && (cmbAtv312Version.SelectedItem.ToString() == "V5.1IE56" || cmbAtv312Version.SelectedItem.ToString() == "V5.1IE54" || cmbAtv312Version.SelectedItem.ToString() == "V5.1IE57"))
            {
                 IParametersManagerPort parametersManagerPort = ((SystemDeviceBrick)systemDevice).parametersManager;
                 parametersManagerPort.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#DriveAtv312_Temp|PRM#DriveAtv312_Identification|ATB#DriveAtv312_Reference").ChangeFrom(this, parametersManagerPort.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#DriveAtv312_Temp|PRM#DriveAtv312_Identification|ATB#DriveAtv312_Reference_51IE54").AsString());
            }
            
            // Selecting the ATV31 model blanks the 312 option board so the stored topology carries
            // no board for a drive that has none.
            if (rdbAtv31.Checked)
            {
                CleanATV312ModelTopology();
            }
            else
            {
                CleanATV31ModelTopology();
            }
            
        }

        /// <summary>
        /// This method is called when user clicked on cancel button
        /// </summary>
        protected override void ClickingButtonCancel()
        {
            // Cancel only cleans up when a new topology was being built; in modification mode the
            // stored values are left as they are.
            if (currentTopologyMode == TopologyControl.TopologyEditionMode.NewTopology)
            {
                CleanATV312ModelTopology();
                CleanATV31ModelTopology();
            }
        }

        /// <summary>
        /// This method is used to resolve an issue where Atv312 Model topology have an option board parameter which doesn't exist in ATV31 Model
        /// </summary>
        private void CleanATV312ModelTopology()
        {
            // Adds the "empty" sentinel if needed and selects it. The index change raises
            // OnComboSelectedIndexChanged, which writes "empty" to the linked option board
            // attribute in the model.
            if (!cmbAtv312OptionBoard.Items.Contains(INVARIANT_EMPTY_ITEM))
            {
                cmbAtv312OptionBoard.Items.Add(INVARIANT_EMPTY_ITEM);
            }
            cmbAtv312OptionBoard.SelectedIndex = cmbAtv312OptionBoard.Items.IndexOf(INVARIANT_EMPTY_ITEM);
        }

        private void CleanATV31ModelTopology()
        {
        }

        private void Firm_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        #region Partial factory settings

        /// <summary>
        /// This method is called during modify topology, to pick the drive specific data ( Reference,  Voltage,  Power and  Option board) if there is no partial factory setting found
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Modify_Topology(object sender, EventArgs e)
        {
            // Runs the partial factory check for a ComboBox sender in modification mode, unless
            // the user already declined the warning.
            if (currentTopologyMode == TopologyControl.TopologyEditionMode.TopologyModification)
            {
                ComboBox component = sender as ComboBox;
                if (isPartialFactoryMsgShown == false && component !=null)
                {
                    CheckForPartialFactorySetting(component);
                }
            }
        }

        /// <summary>
        /// This method displaying the warning message for the partial factory setting and reseting the reference & voltage & power to the last fetched values
        /// </summary>
        /// <param name="cmbBox"></param>
        private void CheckForPartialFactorySetting(ComboBox cmbBox)
        {
            // The option board combo is compared with the saved board and every other combo with
            // the saved reference object. For voltage, power and version combos the selection is
            // therefore compared with a ReferenceInfo, so any selection other than "All.." counts
            // as changed.
            object currentValue = string.Empty;
            if (cmbBox.Name == "cmbAtv312OptionBoard")
            {
                currentValue = currentOptionBoardValue;
            }
            else
            {
                currentValue = currentReferenceValue;
            }
            // A changed selection other than "All.." raises the warning. On Yes, the saved
            // reference, voltage and power are restored where the combos still contain them, and
            // for the 312 model the saved board as well, and the flag stays false so the next
            // change prompts again. On No, the flag is set true, the new selection is kept, and
            // later prompts are suppressed. An unchanged, empty or "All.." selection clears the
            // flag.
            if (cmbBox.SelectedItem != null && cmbBox.SelectedItem != currentValue && cmbBox.SelectedItem.ToString() != DEFAULT_ALL)
            {
                if (isPartialFactoryMsgShown == false)
                {
                    IList<string> arguments = new List<string>();
                    string strMessage = Properties.Resources.PARTIAL_FACTORY_SETTINGS + "\r\n\r\n" +
                             Properties.Resources.PARTIAL_FACTORY_SETTINGS_QES;
                    arguments.Add(strMessage);
                    if ((ModalResultType)PartialFactorySettingSafetyWarning.ShowModal(kernel, arguments) == ModalResultType.Yes)
                    {
                        if (currentReferenceValue != null)
                        {
                            if (rdbAtv31.Checked)
                            {
                                if (cmbAtv31Reference.Items.Contains(currentReferenceValue))
                                {
                                    cmbAtv31Reference.SelectedItem = currentReferenceValue;
                                }
                                if (cmbAtv31Voltage.Items.Contains(currentVoltageValue))
                                {
                                    cmbAtv31Voltage.SelectedItem = currentVoltageValue;
                                }
                                if (cmbAtv31Power.Items.Contains(currentPowerValue))
                                {
                                    cmbAtv31Power.SelectedItem = currentPowerValue;
                                }
                            }
                            else
                            {
                                if (cmbAtv312Reference.Items.Contains(currentReferenceValue))
                                {
                                    cmbAtv312Reference.SelectedItem = currentReferenceValue;
                                }
                                if (cmbAtv312Voltage.Items.Contains(currentVoltageValue))
                                {
                                    cmbAtv312Voltage.SelectedItem = currentVoltageValue;
                                }
                                if (cmbAtv312Power.Items.Contains(currentPowerValue))
                                {
                                    cmbAtv312Power.SelectedItem = currentPowerValue;
                                }
                            }
                        }
                        if (currentOptionBoardValue != null)
                        {
                            if (!rdbAtv31.Checked)
                            {
                                cmbAtv312OptionBoard.SelectedItem = currentOptionBoardValue;
                            }
                        }
                        isPartialFactoryMsgShown = false;
                    }
                    else
                    {
                        isPartialFactoryMsgShown = true; 
                    }
                }
            }
            else
            {
                isPartialFactoryMsgShown = false;
            }
        }
        
        /// <summary>
        /// This method is used to Apply Filter if firmware is set to corresponding Reference        
        /// </summary>
        /// <param name="selectedFirmWareVersion">selected firmware version</param>
        private void SetFilterForFirmwareVersion(string selectedFirmWareVersion)
        {
            // "All.." resets everything: the version lists are refilled and the other combos
            // rebuilt from them.
            if (selectedFirmWareVersion == DEFAULT_ALL)
            {
                PoplulateFirmwareVersions();
                ReInitializeComboBoxs();
                return;
            }
            ReferenceInfo selectedReference = null;
            if (rdbAtv31.Checked)
            {
                if (cmbAtv31Reference.SelectedItem != null)
                {
                    selectedReference = cmbAtv31Reference.SelectedItem as ReferenceInfo;
                }
            }
            else if (rdbAtv312.Checked)
            {
                if (cmbAtv312Reference.SelectedItem != null)
                {
                    selectedReference = cmbAtv312Reference.SelectedItem as ReferenceInfo;
                }
            }
            // Nothing happens without a selected reference. A reference of "All.." simply
            // repopulates for the chosen version. Otherwise the mapping is scanned for the
            // version. When an entry with exactly this version contains the reference, the scan
            // continues to later entries. When it lacks the reference, the lists are rebuilt for
            // the version and the scan stops. If no entry matches, the lists stay as they are.
            if (selectedReference != null)
            {
                if (selectedReference.Reference == DEFAULT_ALL)
                {
                    PopulateReferenceDependancies(selectedFirmWareVersion);
                    return;
                }
                foreach (FirmWareReferenceInfo firmWareRefInfo in referenceFilterUtility.FirmWareReferenceInfoMapping.FirmWareReferenceInfoCollObj)
                {
                    if (firmWareRefInfo.FirmWareVersion == selectedFirmWareVersion)
                    {
                        if (firmWareRefInfo.ReferenceInfoCollection.Contains(selectedReference))
                        {
                            continue;
                        }
                        else
                        {
                            PopulateReferenceDependancies(selectedFirmWareVersion);
                            break;
                        }
                    }
                    else
                    {
                        // Grouped entries hold several versions separated by "|". The selected
                        // version matches when it is one of them. A match ends the search either
                        // way, with a rebuild only when the reference is absent.
                        if (firmWareRefInfo.FirmWareVersion.Contains("|") && Array.IndexOf(firmWareRefInfo.FirmWareVersion.Split('|'), selectedFirmWareVersion) >= 0)
                        {
                            if (firmWareRefInfo.ReferenceInfoCollection.Contains(selectedReference))
                            {
                                break;
                            }
                            else
                            {
                                PopulateReferenceDependancies(selectedFirmWareVersion);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method is used to populate all the supported values in other combobox based on the reference value selected.
        /// </summary>
        /// <param name="refInfo">ReferenceInfo</param>
        private void ApplyFilterForReference(ReferenceInfo refInfo, bool is312Drive)
        {
            // For a concrete reference, voltage and power become ["All..", value] with index 1
            // selected, so both show the reference's own values. A third list is present only when
            // the version combo must change. When it is bound, more than two versions select the
            // first one, otherwise index 1 is selected, which needs at least two items. A
            // reference of "All.." resets the combos instead.
            if (is312Drive)
            {
                if (refInfo.Reference != DEFAULT_ALL)
                {
                    List<List<string>> filterList = GetFilterForSelectedReference(refInfo);
                    cmbAtv312Voltage.DataSource = null;
                    if (filterList[0] != null)
                    {
                        cmbAtv312Voltage.DataSource = filterList[0];
                    }
                    cmbAtv312Power.DataSource = null;
                    if (filterList[1] != null)
                    {
                        cmbAtv312Power.DataSource = filterList[1];
                    }
                    cmbAtv312Voltage.SelectedIndex = 1;
                    cmbAtv312Power.SelectedIndex = 1;
                    if (filterList.Count > 2 && filterList[2] != null)
                    {
                        cmbAtv312Version.DataSource = null;
                        cmbAtv312Version.DataSource = filterList[2];
                        if (cmbAtv312Version.Items.Count > 2)
                        {
                            cmbAtv312Version.SelectedIndex = 0;
                        }
                        else
                        {
                            cmbAtv312Version.SelectedIndex = 1;
                        }
                    }
                }
                else
                {
                    ReInitializeComboBoxs();
                }
            }
            else
            {
                if (refInfo.Reference != DEFAULT_ALL)
                {
                    List<List<string>> filterList = GetFilterForSelectedReference(refInfo);
                    cmbAtv31Voltage.DataSource = null;
                    if (filterList[0] != null)
                    {
                        cmbAtv31Voltage.DataSource = filterList[0];
                    }
                    cmbAtv31Power.DataSource = null;
                    if (filterList[1] != null)
                    {
                        cmbAtv31Power.DataSource = filterList[1];
                    }
                    cmbAtv31Voltage.SelectedIndex = 1;
                    cmbAtv31Power.SelectedIndex = 1;
                    if (filterList.Count > 2 && filterList[2] != null)
                    {
                        cmbAtv31Version.DataSource = null;
                        cmbAtv31Version.DataSource = filterList[2];
                        if (cmbAtv31Version.Items.Count > 2)
                        {
                            cmbAtv31Version.SelectedIndex = 0;
                        }
                        else
                        {
                            cmbAtv31Version.SelectedIndex = 1;
                        }
                    }
                }
                else
                {
                    ReInitializeComboBoxs();
                }
            }
        }

        /// <summary>
        /// This method is used to check for filter applicable event.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void Reference_Filter(object sender, EventArgs e)
        {
            // Runs for user-committed changes of the version, reference, voltage and power combos
            // and when the option board drop-down closes. In modification mode, while prompts are
            // not suppressed, the partial factory check runs first. If the flag is still false
            // afterwards, because the user answered Yes or nothing changed, filtering is skipped.
            // Filtering therefore applies outside modification mode, or after the user declined
            // the warning. The option board matches none of the names below, so only the check and
            // the icon refresh run for it.
            ComboBox comboBox = sender as ComboBox;
            bool comboSelection = false;
            //this method will be call only if user change the combobox value manually
            if (currentTopologyMode == TopologyControl.TopologyEditionMode.TopologyModification && isPartialFactoryMsgShown == false && comboBox !=null)
            {
                CheckForPartialFactorySetting(comboBox);
                if (isPartialFactoryMsgShown == false)
                {
                    comboSelection = true;
                }
            }
            if (comboSelection == false)
            {
                #region Reference Filter

                // A version change goes to SetFilterForFirmwareVersion with the version text.
                if ((comboBox != null) && (comboBox.Name == "cmbAtv312Version" || comboBox.Name == "cmbAtv31Version"))
                {
                    if (comboBox.SelectedItem != null)
                    {
                        //comboBox items are the child class object.
                        SetFilterForFirmwareVersion(comboBox.SelectedItem.ToString());
                    }
                }
                // A reference change narrows the voltage, power and version combos of the matching
                // model; the boolean tells ApplyFilterForReference which group to fill.
                if ((comboBox != null) && comboBox.Name == "cmbAtv312Reference")
                {
                    ReferenceInfo refValue = comboBox.SelectedItem as ReferenceInfo;
                    if (refValue != null)
                    {
                        ApplyFilterForReference(refValue, true);
                    }
                }
                else if ((comboBox != null) && comboBox.Name == "cmbAtv31Reference")
                {
                    ReferenceInfo refValue = comboBox.SelectedItem as ReferenceInfo;
                    if (refValue != null)
                    {
                        ApplyFilterForReference(refValue, false);
                    }
                }

                #endregion Reference Filter

                #region Voltage and Power Filter

                // Voltage and power changes narrow the other combos to references that fit, and
                // choosing "All.." rebuilds the combos from the selected version.
                if ((comboBox != null) && comboBox.Name == "cmbAtv312Voltage")
                {
                    if (comboBox.SelectedItem != null)
                    {

                        String voltage = comboBox.SelectedItem.ToString();
                        if (voltage != DEFAULT_ALL)
                        {
                            SetFilterForVoltage(voltage);
                        }
                        else
                        {
                            ReInitializeComboBoxs();
                        }

                    }
                }
                else if ((comboBox != null) && comboBox.Name == "cmbAtv312Power")
                {
                    if (comboBox.SelectedItem != null)
                    {

                        String power = comboBox.SelectedItem.ToString();
                        if (power != DEFAULT_ALL)
                        {
                            SetFilterForPower(power);
                        }
                        else
                        {
                            ReInitializeComboBoxs();
                        }
                    }
                }
                else if ((comboBox != null) && comboBox.Name == "cmbAtv31Voltage")
                {
                    if (comboBox.SelectedItem != null)
                    {

                        String voltage = comboBox.SelectedItem.ToString();
                        if (voltage != DEFAULT_ALL)
                        {
                            SetFilterForVoltage(voltage);
                        }
                        else
                        {
                            ReInitializeComboBoxs();
                        }

                    }
                }
                else if ((comboBox != null) && comboBox.Name == "cmbAtv31Power")
                {
                    if (comboBox.SelectedItem != null)
                    {

                        String power = comboBox.SelectedItem.ToString();
                        if (power != DEFAULT_ALL)
                        {
                            SetFilterForPower(power);
                        }
                        else
                        {
                            ReInitializeComboBoxs();
                        }
                    }
                }
                #endregion Voltage and Power Filter
                // Icons and the OK state are refreshed after whichever filter ran.
                SetNotifierImages();
            }
        }
        /// <summary>
        /// This method is called when Voltage is selected.
        /// </summary>
        /// <param name="selectedVoltage">Selected voltage value</param>
        private void SetFilterForVoltage(string selectedVoltage)
        {
            // Fills the checked model's reference combo with the references the utility returns
            // for this voltage; it also receives the power combo. With exactly two items the
            // second is selected and its own firmware list is used, otherwise the first is
            // selected and the firmware list of the whole collection is used. The version combo is
            // rebound only when it shows "All.." or its version is missing from that list. Finally
            // the power combo is rebuilt from the distinct powers of the filtered references.
            List<ReferenceInfo> filteredReferenceInfoColl;
            ReferenceInfo selectedRef = null;
            List<string> refFirmwareList = null;
            if (rdbAtv312.Checked)
            {
                filteredReferenceInfoColl = referenceFilterUtility.GetFilteredReferenceForSelectedVoltage(selectedVoltage, DRIVE_ATV312, cmbAtv312Power);
                cmbAtv312Reference.DataSource = null;
                cmbAtv312Reference.DataSource = filteredReferenceInfoColl;
                cmbAtv312Reference.DisplayMember = "Reference";
                if (cmbAtv312Reference.Items.Count == 2)
                {
                    cmbAtv312Reference.SelectedIndex = 1;
                    selectedRef = cmbAtv312Reference.SelectedItem as ReferenceInfo;
                    if (selectedRef != null)
                    {
                        refFirmwareList = referenceFilterUtility.GetFirmWareListForReference(selectedRef);
                    }
                }
                else
                {
                    cmbAtv312Reference.SelectedIndex = 0;
                    refFirmwareList = referenceFilterUtility.GetFirmWareListForReference(filteredReferenceInfoColl);
                }

                if (refFirmwareList != null)
                {
                    // A concrete version that the filtered references still support is kept.
                    // Otherwise the combo is rebound to the supported versions and, when exactly
                    // two are listed, the second is selected. When it shows "All.." the list is
                    // rebound without choosing an index.
                    if (cmbAtv312Version.SelectedItem.ToString() != DEFAULT_ALL)
                    {
                        if (!refFirmwareList.Contains(cmbAtv312Version.SelectedItem.ToString()))
                        {
                            cmbAtv312Version.DataSource = null;
                            cmbAtv312Version.DataSource = refFirmwareList;
                            if (cmbAtv312Version.Items.Count == 2)
                            {
                                cmbAtv312Version.SelectedIndex = 1;
                            }
                            else
                            {
                                cmbAtv312Version.SelectedIndex = 0;
                            }
                        }
                    }
                    else
                    {
                        cmbAtv312Version.DataSource = null;
                        cmbAtv312Version.DataSource = refFirmwareList;
                    }
                }
                // DataSource must be cleared before Items can be edited by hand. Duplicate powers
                // collapse, so powers A, A, B give two items and the second, B, is selected; any
                // other count selects the first item.
                cmbAtv312Power.DataSource = null;
                cmbAtv312Power.Items.Clear();
                foreach (ReferenceInfo filterReference in filteredReferenceInfoColl)
                {
                    if (!cmbAtv312Power.Items.Contains(filterReference.Power))
                    {
                        cmbAtv312Power.Items.Add(filterReference.Power);
                    }
                }
                if (cmbAtv312Power.Items.Count == 2)
                {
                    cmbAtv312Power.SelectedIndex = 1;
                }
                else
                {
                    cmbAtv312Power.SelectedIndex = 0;
                }
            }

            // Uses a second if rather than else if; only one radio button of the group can be
            // checked, so at most one branch runs.
            if (rdbAtv31.Checked)
            {
                filteredReferenceInfoColl = referenceFilterUtility.GetFilteredReferenceForSelectedVoltage(selectedVoltage, DRIVE_ATV31, cmbAtv31Power);
                cmbAtv31Reference.DataSource = null;
                cmbAtv31Reference.DataSource = filteredReferenceInfoColl;
                cmbAtv31Reference.DisplayMember = "Reference";
                if (cmbAtv31Reference.Items.Count == 2)
                {
                    cmbAtv31Reference.SelectedIndex = 1;
                    selectedRef = cmbAtv31Reference.SelectedItem as ReferenceInfo;
                    if (selectedRef != null)
                    {
                        refFirmwareList = referenceFilterUtility.GetFirmWareListForReference(selectedRef);
                    }
                }
                else
                {
                    cmbAtv31Reference.SelectedIndex = 0;
                    refFirmwareList = referenceFilterUtility.GetFirmWareListForReference(filteredReferenceInfoColl);
                }
                if (refFirmwareList != null)
                {
                    if (cmbAtv31Version.SelectedItem.ToString() != DEFAULT_ALL)
                    {
                        if (!refFirmwareList.Contains(cmbAtv31Version.SelectedItem.ToString()))
                        {
                            cmbAtv31Version.DataSource = null;
                            cmbAtv31Version.DataSource = refFirmwareList;
                            if (cmbAtv31Version.Items.Count == 2)
                            {
                                cmbAtv31Version.SelectedIndex = 1;
                            }
                            else
                            {
                                cmbAtv31Version.SelectedIndex = 0;
                            }
                        }
                    }
                    else
                    {
                        cmbAtv31Version.DataSource = null;
                        cmbAtv31Version.DataSource = refFirmwareList;
                    }
                }
                cmbAtv31Power.DataSource = null;
                cmbAtv31Power.Items.Clear();
                foreach (ReferenceInfo filterReference in filteredReferenceInfoColl)
                {
                    if (!cmbAtv31Power.Items.Contains(filterReference.Power))
                    {
                        cmbAtv31Power.Items.Add(filterReference.Power);
                    }
                }
                if (cmbAtv31Power.Items.Count == 2)
                {
                    cmbAtv31Power.SelectedIndex = 1;
                }
                else
                {
                    cmbAtv31Power.SelectedIndex = 0;
                }
            }


        }

        /// <summary>
        /// This method is called when power is selected.
        /// </summary>
        /// <param name="selectedPower">selected power value</param>
        private void SetFilterForPower(string selectedPower)
        {
            // Mirror of SetFilterForVoltage with the roles of the power and voltage combos
            // swapped: references are filtered by power and the voltage combo is rebuilt from
            // their distinct voltages.
            List<ReferenceInfo> filteredReferenceInfoColl;
            ReferenceInfo selectedRef = null;
            List<string> refFirmwareList = null;
            if (rdbAtv312.Checked)
            {
                filteredReferenceInfoColl = referenceFilterUtility.GetFilteredReferenceForSelectedPower(selectedPower, DRIVE_ATV312, cmbAtv312Voltage);
                cmbAtv312Reference.DataSource = null;
                cmbAtv312Reference.DataSource = filteredReferenceInfoColl;
                cmbAtv312Reference.DisplayMember = "Reference";
                if (cmbAtv312Reference.Items.Count == 2)
                {
                    cmbAtv312Reference.SelectedIndex = 1;
                    selectedRef = cmbAtv312Reference.SelectedItem as ReferenceInfo;
                    // Unlike the voltage filter, the selected item is passed on without a null
                    // check.
                    refFirmwareList = referenceFilterUtility.GetFirmWareListForReference(selectedRef);
                }
                else
                {
                    cmbAtv312Reference.SelectedIndex = 0;
                    refFirmwareList = referenceFilterUtility.GetFirmWareListForReference(filteredReferenceInfoColl);
                }
                if (refFirmwareList != null)
                {
                    if (cmbAtv312Version.SelectedItem.ToString() != DEFAULT_ALL)
                    {
                        if (!refFirmwareList.Contains(cmbAtv312Version.SelectedItem.ToString()))
                        {
                            cmbAtv312Version.DataSource = null;
                            cmbAtv312Version.DataSource = refFirmwareList;
                            if (cmbAtv312Version.Items.Count == 2)
                            {
                                cmbAtv312Version.SelectedIndex = 1;
                            }
                            else
                            {
                                cmbAtv312Version.SelectedIndex = 0;
                            }
                        }
                    }
                    else
                    {
                        cmbAtv312Version.DataSource = null;
                        cmbAtv312Version.DataSource = refFirmwareList;
                    }
                }
                cmbAtv312Voltage.DataSource = null;
                cmbAtv312Voltage.Items.Clear();
                foreach (ReferenceInfo filterReference in filteredReferenceInfoColl)
                {
                    if (!cmbAtv312Voltage.Items.Contains(filterReference.Voltage))
                    {
                        cmbAtv312Voltage.Items.Add(filterReference.Voltage);
                    }
                }
                if (cmbAtv312Voltage.Items.Count == 2)
                {
                    cmbAtv312Voltage.SelectedIndex = 1;
                }
                else
                {
                    cmbAtv312Voltage.SelectedIndex = 0;
                }
            }
            else if (rdbAtv31.Checked)
            {
                filteredReferenceInfoColl = referenceFilterUtility.GetFilteredReferenceForSelectedPower(selectedPower, DRIVE_ATV31, cmbAtv31Voltage);
                cmbAtv31Reference.DataSource = null;
                cmbAtv31Reference.DataSource = filteredReferenceInfoColl;
                cmbAtv31Reference.DisplayMember = "Reference";
                if (cmbAtv31Reference.Items.Count == 2)
                {
                    cmbAtv31Reference.SelectedIndex = 1;
                    selectedRef = cmbAtv31Reference.SelectedItem as ReferenceInfo;
                    refFirmwareList = referenceFilterUtility.GetFirmWareListForReference(selectedRef);
                }
                else
                {
                    cmbAtv31Reference.SelectedIndex = 0;
                    refFirmwareList = referenceFilterUtility.GetFirmWareListForReference(filteredReferenceInfoColl);
                }
                if (refFirmwareList != null)
                {
                    if (cmbAtv31Version.SelectedItem.ToString() != DEFAULT_ALL)
                    {
                        if (!refFirmwareList.Contains(cmbAtv31Version.SelectedItem.ToString()))
                        {
                            cmbAtv31Version.DataSource = null;
                            cmbAtv31Version.DataSource = refFirmwareList;
                            if (cmbAtv31Version.Items.Count == 2)
                            {
                                cmbAtv31Version.SelectedIndex = 1;
                            }
                            else
                            {
                                cmbAtv31Version.SelectedIndex = 0;
                            }
                        }
                    }
                    else
                    {
                        cmbAtv31Version.DataSource = null;
                        cmbAtv31Version.DataSource = refFirmwareList;
                    }
                }
                cmbAtv31Voltage.DataSource = null;
                cmbAtv31Voltage.Items.Clear();
                foreach (ReferenceInfo filterReference in filteredReferenceInfoColl)
                {
                    if (!cmbAtv31Voltage.Items.Contains(filterReference.Voltage))
                    {
                        cmbAtv31Voltage.Items.Add(filterReference.Voltage);
                    }
                }
                if (cmbAtv31Voltage.Items.Count == 2)
                {
                    cmbAtv31Voltage.SelectedIndex = 1;
                }
                else
                {
                    cmbAtv31Voltage.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Builds the voltage, power and firmware lists for the selected reference.
        /// </summary>
        /// <param name="refInfo"></param>
        /// <returns></returns>
        private List<List<string>> GetFilterForSelectedReference(ReferenceInfo refInfo)
        {
            // Always builds index 0 as ["All..", refInfo.Voltage] and index 1 as ["All..",
            // refInfo.Power]. The Contains checks run on empty lists, so "All.." is always added
            // first. A third list, the reference's supported firmware, is added when the version
            // combo shows "All..", or when the selected version is not among them. When the
            // selected version is supported there is no third list, which callers detect with
            // Count > 2 and then leave the version combo alone.
            List<List<string>> filterList = new List<List<string>>();
            List<string> voltageList = new List<string>();
            List<string> powerList = new List<string>();
            List<string> firmwareList = new List<string>();
            if (!voltageList.Contains(DEFAULT_ALL))
            {
                voltageList.Add(DEFAULT_ALL);
            }
            voltageList.Add(refInfo.Voltage);
            filterList.Add(voltageList);
            if (!powerList.Contains(DEFAULT_ALL))
            {
                powerList.Add(DEFAULT_ALL);
            }
            powerList.Add(refInfo.Power);
            filterList.Add(powerList);
            ComboBox cmbFirmWareVersion = null;
            if (rdbAtv31.Checked)
            {
                cmbFirmWareVersion = cmbAtv31Version;
            }
            else
            {
                cmbFirmWareVersion = cmbAtv312Version;
            }
            if (cmbFirmWareVersion != null)
            {
                if (cmbFirmWareVersion.SelectedItem.ToString() == DEFAULT_ALL)
                {
                    foreach (string firmware in referenceFilterUtility.GetFirmWareListForReference(refInfo))
                    {
                        firmwareList.Add(firmware);
                    }
                    filterList.Add(firmwareList);
                }
                else
                {
                    if (cmbFirmWareVersion.SelectedItem != null)
                    {
                        string selectedFirmware = cmbFirmWareVersion.SelectedItem.ToString();
                        List<string> firmwareColl = referenceFilterUtility.GetFirmWareListForReference(refInfo);
                        if (!firmwareColl.Contains(selectedFirmware))
                        {
                            filterList.Add(firmwareColl);
                        }
                    }
                }
            }
            return filterList;
        }

        /// <summary>
        /// This method is used to re initialize the ComboBoxs.
        /// </summary>
        private void ReInitializeComboBoxs()
        {
            // Outside modification the version combos are refilled, which restores the default
            // firmware selection; in modification they stay locked on the stored version. The
            // reference, voltage and power lists are then rebuilt for the checked model's version.
            if (currentTopologyMode != TopologyControl.TopologyEditionMode.TopologyModification)
            {
                PoplulateFirmwareVersions();
            }
            if (rdbAtv31.Checked)
            {
                if (cmbAtv31Version.SelectedItem != null)
                {
                    PopulateReferenceDependancies(cmbAtv31Version.SelectedItem.ToString());
                }
            }
            else if (rdbAtv312.Checked)
            {
                if (cmbAtv312Version.SelectedItem != null)
                {
                    PopulateReferenceDependancies(cmbAtv312Version.SelectedItem.ToString());
                }
            }
        }
        #endregion Partial factory settings

        private void psButtonHelp_Click(object sender, EventArgs e)
        {
            // The panel's Tag, when set, is the help key passed to ShowHelp.
            if (this.Tag != null)
            {
                this.ShowHelp(this.Tag.ToString());
            }
        }

        /// <summary>
        /// Link key passed to the Linker: a control plus the name of the bound property ("Items" or
        /// "SelectedItem"). As a struct it uses field-by-field equality, so keys built in
        /// OnComboSelectedIndexChanged and on unlink match the registered ones without being
        /// stored.
        /// </summary>
        struct ComboBoxIdentifier
        {
            Control control;
            string propertyName;
            public ComboBoxIdentifier(Control control, string propertyName)
            {
                this.control = control;
                this.propertyName = propertyName;
            }
            public Control Control
            {
                get { return control; }
            }
            public string PropertyName
            {
                get { return propertyName; }
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Container for components that need disposal; Dispose releases it only when disposing is
        /// true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private GroupBox grbDriveAtv31;
        private Label lblAtv31Voltage;
        private ComboBox cmbAtv31Reference;
        private Label lblAtv31Reference;
        private Label lblAtv31NominalPower;
        private ComboBox cmbAtv31Version;
        private Label lblAtv31Version;
        private PictureBox pbAtv31;
        private GroupBox grbChooseDrive;
        private RadioButton rdbAtv312;
        private RadioButton rdbAtv31;
        private PictureBox pbAtv312;
        private GroupBox grbDriveAtv312;
        private Label lblAtv312Version;
        private ComboBox cmbAtv312Version;
        private Label lblAtv312NominalPower;
        private Label lblAtv312Voltage;
        private ComboBox cmbAtv312Reference;
        private Label lblAtv312Reference;
        private ComboBox cmbAtv312OptionBoard;
        private Label lblAtv312OptionBoard;
        private Label lblAtv31CanOpenMsg;
        private ComboBox cmbAtv31Power;
        private ComboBox cmbAtv31Voltage;
        private ComboBox cmbAtv312Power;
        private ComboBox cmbAtv312Voltage;
        /// <summary>
        /// Status arrows next to each mandatory combo; SetNotifierImages switches them between the
        /// red and green drop-down images.
        /// </summary>
        private PictureBox picBoxATV312Reference;
        private PictureBox picBoxATV312Version;
        private PictureBox picBoxATV312Power;
        private PictureBox picBoxATV312Voltage;
        private PictureBox picBoxATV31Power;
        private PictureBox picBoxATV31Voltage;
        private PictureBox picBoxATV31Version;
        private PictureBox picBoxATV31Reference;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on explicit disposal, and the base class then
            // releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates both drive groups and the drive chooser and applies layout from the resources.
        /// Reference_Filter is wired to SelectionChangeCommitted of the version, reference, voltage
        /// and power combos, which fires only for user changes and not for assignments from code,
        /// and to the option board's DropDownClosed. The radio buttons' CheckedChanged events lead
        /// to DisplayDrive, the help button's Click to psButtonHelp_Click, and the 312 version
        /// combo's SelectedIndexChanged to Firm_SelectedIndexChanged.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ATV31TopologyPanel));
            grbDriveAtv31 = new GroupBox();
            picBoxATV31Power = new PictureBox();
            picBoxATV31Voltage = new PictureBox();
            picBoxATV31Version = new PictureBox();
            picBoxATV31Reference = new PictureBox();
            cmbAtv31Power = new ComboBox();
            cmbAtv31Voltage = new ComboBox();
            pbAtv31 = new PictureBox();
            lblAtv31Version = new Label();
            cmbAtv31Version = new ComboBox();
            lblAtv31NominalPower = new Label();
            lblAtv31Voltage = new Label();
            cmbAtv31Reference = new ComboBox();
            lblAtv31Reference = new Label();
            lblAtv31CanOpenMsg = new Label();
            grbChooseDrive = new GroupBox();
            rdbAtv312 = new RadioButton();
            rdbAtv31 = new RadioButton();
            pbAtv312 = new PictureBox();
            grbDriveAtv312 = new GroupBox();
            picBoxATV312Power = new PictureBox();
            picBoxATV312Voltage = new PictureBox();
            picBoxATV312Version = new PictureBox();
            picBoxATV312Reference = new PictureBox();
            cmbAtv312Power = new ComboBox();
            cmbAtv312Voltage = new ComboBox();
            cmbAtv312OptionBoard = new ComboBox();
            lblAtv312OptionBoard = new Label();
            lblAtv312Version = new Label();
            cmbAtv312Version = new ComboBox();
            lblAtv312NominalPower = new Label();
            lblAtv312Voltage = new Label();
            cmbAtv312Reference = new ComboBox();
            lblAtv312Reference = new Label();
            panelTopologyActions.SuspendLayout();
            grbDriveAtv31.SuspendLayout();
            ((ISupportInitialize)picBoxATV31Power).BeginInit();
            ((ISupportInitialize)picBoxATV31Voltage).BeginInit();
            ((ISupportInitialize)picBoxATV31Version).BeginInit();
            ((ISupportInitialize)picBoxATV31Reference).BeginInit();
            ((ISupportInitialize)pbAtv31).BeginInit();
            grbChooseDrive.SuspendLayout();
            ((ISupportInitialize)pbAtv312).BeginInit();
            grbDriveAtv312.SuspendLayout();
            ((ISupportInitialize)picBoxATV312Power).BeginInit();
            ((ISupportInitialize)picBoxATV312Voltage).BeginInit();
            ((ISupportInitialize)picBoxATV312Version).BeginInit();
            ((ISupportInitialize)picBoxATV312Reference).BeginInit();
            SuspendLayout();
            // 
            // panelTopologyActions
            // 
            resources.ApplyResources(panelTopologyActions, "panelTopologyActions");
            // 
            // psButtonHelp
            // 
            psButtonHelp.EVTClick.ActionType = default(GUILibraryInterfaces.Common.ActionType);
            psButtonHelp.EVTClick.SynchronousServiceId = "";
            resources.ApplyResources(psButtonHelp, "psButtonHelp");
            psButtonHelp.PSBitmap.AttributeName = "";
            psButtonHelp.PSBitmap.AttributeType = "";
            psButtonHelp.PSBitmap.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            psButtonHelp.PSEnabled.AttributeName = "";
            psButtonHelp.PSEnabled.AttributeType = "";
            psButtonHelp.PSEnabled.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            psButtonHelp.PSLabel.AttributeName = "";
            psButtonHelp.PSLabel.AttributeType = "";
            psButtonHelp.PSLabel.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            psButtonHelp.PSToolTip.AttributeName = "";
            psButtonHelp.PSToolTip.AttributeType = "";
            psButtonHelp.PSToolTip.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            psButtonHelp.PSVisible.AttributeName = "";
            psButtonHelp.PSVisible.AttributeType = "";
            psButtonHelp.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            psButtonHelp.Click += new EventHandler(psButtonHelp_Click);
            // 
            // psButtonCancel
            // 
            psButtonCancel.EVTClick.ActionType = default(GUILibraryInterfaces.Common.ActionType);
            psButtonCancel.EVTClick.SynchronousServiceId = "";
            resources.ApplyResources(psButtonCancel, "psButtonCancel");
            psButtonCancel.PSBitmap.AttributeName = "";
            psButtonCancel.PSBitmap.AttributeType = "";
            psButtonCancel.PSBitmap.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            psButtonCancel.PSEnabled.AttributeName = "";
            psButtonCancel.PSEnabled.AttributeType = "";
            psButtonCancel.PSEnabled.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            psButtonCancel.PSLabel.AttributeName = "";
            psButtonCancel.PSLabel.AttributeType = "";
            psButtonCancel.PSLabel.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            psButtonCancel.PSToolTip.AttributeName = "";
            psButtonCancel.PSToolTip.AttributeType = "";
            psButtonCancel.PSToolTip.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            psButtonCancel.PSVisible.AttributeName = "";
            psButtonCancel.PSVisible.AttributeType = "";
            psButtonCancel.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            // 
            // psButtonOK
            // 
            psButtonOK.EVTClick.ActionType = default(GUILibraryInterfaces.Common.ActionType);
            psButtonOK.EVTClick.SynchronousServiceId = "";
            resources.ApplyResources(psButtonOK, "psButtonOK");
            psButtonOK.PSBitmap.AttributeName = "";
            psButtonOK.PSBitmap.AttributeType = "";
            psButtonOK.PSBitmap.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            psButtonOK.PSEnabled.AttributeName = "";
            psButtonOK.PSEnabled.AttributeType = "";
            psButtonOK.PSEnabled.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            psButtonOK.PSLabel.AttributeName = "";
            psButtonOK.PSLabel.AttributeType = "";
            psButtonOK.PSLabel.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            psButtonOK.PSToolTip.AttributeName = "";
            psButtonOK.PSToolTip.AttributeType = "";
            psButtonOK.PSToolTip.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            psButtonOK.PSVisible.AttributeName = "";
            psButtonOK.PSVisible.AttributeType = "";
            psButtonOK.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            // 
            // grbDriveAtv31
            // 
            grbDriveAtv31.Controls.Add(picBoxATV31Power);
            grbDriveAtv31.Controls.Add(picBoxATV31Voltage);
            grbDriveAtv31.Controls.Add(picBoxATV31Version);
            grbDriveAtv31.Controls.Add(picBoxATV31Reference);
            grbDriveAtv31.Controls.Add(cmbAtv31Power);
            grbDriveAtv31.Controls.Add(cmbAtv31Voltage);
            grbDriveAtv31.Controls.Add(pbAtv31);
            grbDriveAtv31.Controls.Add(lblAtv31Version);
            grbDriveAtv31.Controls.Add(cmbAtv31Version);
            grbDriveAtv31.Controls.Add(lblAtv31NominalPower);
            grbDriveAtv31.Controls.Add(lblAtv31Voltage);
            grbDriveAtv31.Controls.Add(cmbAtv31Reference);
            grbDriveAtv31.Controls.Add(lblAtv31Reference);
            grbDriveAtv31.Controls.Add(lblAtv31CanOpenMsg);
            resources.ApplyResources(grbDriveAtv31, "grbDriveAtv31");
            grbDriveAtv31.Name = "grbDriveAtv31";
            grbDriveAtv31.TabStop = false;
            // 
            // picBoxATV31Power
            // 
            resources.ApplyResources(picBoxATV31Power, "picBoxATV31Power");
            picBoxATV31Power.Name = "picBoxATV31Power";
            picBoxATV31Power.TabStop = false;
            // 
            // picBoxATV31Voltage
            // 
            resources.ApplyResources(picBoxATV31Voltage, "picBoxATV31Voltage");
            picBoxATV31Voltage.Name = "picBoxATV31Voltage";
            picBoxATV31Voltage.TabStop = false;
            // 
            // picBoxATV31Version
            // 
            resources.ApplyResources(picBoxATV31Version, "picBoxATV31Version");
            picBoxATV31Version.Name = "picBoxATV31Version";
            picBoxATV31Version.TabStop = false;
            // 
            // picBoxATV31Reference
            // 
            resources.ApplyResources(picBoxATV31Reference, "picBoxATV31Reference");
            picBoxATV31Reference.Name = "picBoxATV31Reference";
            picBoxATV31Reference.TabStop = false;
            // 
            // cmbAtv31Power
            // 
            cmbAtv31Power.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbAtv31Power.FormattingEnabled = true;
            resources.ApplyResources(cmbAtv31Power, "cmbAtv31Power");
            cmbAtv31Power.Name = "cmbAtv31Power";
            cmbAtv31Power.SelectionChangeCommitted += new EventHandler(Reference_Filter);
            // 
            // cmbAtv31Voltage
            // 
            cmbAtv31Voltage.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbAtv31Voltage.FormattingEnabled = true;
            resources.ApplyResources(cmbAtv31Voltage, "cmbAtv31Voltage");
            cmbAtv31Voltage.Name = "cmbAtv31Voltage";
            cmbAtv31Voltage.SelectionChangeCommitted += new EventHandler(Reference_Filter);
            // 
            // pbAtv31
            // 
            resources.ApplyResources(pbAtv31, "pbAtv31");
            pbAtv31.Name = "pbAtv31";
            pbAtv31.TabStop = false;
            // 
            // lblAtv31Version
            // 
            lblAtv31Version.BackColor = Color.PaleTurquoise;
            lblAtv31Version.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(lblAtv31Version, "lblAtv31Version");
            lblAtv31Version.MinimumSize = new Size(120, 20);
            lblAtv31Version.Name = "lblAtv31Version";
            // 
            // cmbAtv31Version
            // 
            cmbAtv31Version.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbAtv31Version.FormattingEnabled = true;
            resources.ApplyResources(cmbAtv31Version, "cmbAtv31Version");
            cmbAtv31Version.Name = "cmbAtv31Version";
            cmbAtv31Version.SelectionChangeCommitted += new EventHandler(Reference_Filter);
            // 
            // lblAtv31NominalPower
            // 
            lblAtv31NominalPower.BackColor = Color.PowderBlue;
            lblAtv31NominalPower.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(lblAtv31NominalPower, "lblAtv31NominalPower");
            lblAtv31NominalPower.MinimumSize = new Size(120, 20);
            lblAtv31NominalPower.Name = "lblAtv31NominalPower";
            // 
            // lblAtv31Voltage
            // 
            lblAtv31Voltage.BackColor = Color.LightBlue;
            lblAtv31Voltage.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(lblAtv31Voltage, "lblAtv31Voltage");
            lblAtv31Voltage.MinimumSize = new Size(120, 20);
            lblAtv31Voltage.Name = "lblAtv31Voltage";
            // 
            // cmbAtv31Reference
            // 
            cmbAtv31Reference.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbAtv31Reference.FormattingEnabled = true;
            resources.ApplyResources(cmbAtv31Reference, "cmbAtv31Reference");
            cmbAtv31Reference.MinimumSize = new Size(120, 0);
            cmbAtv31Reference.Name = "cmbAtv31Reference";
            cmbAtv31Reference.SelectionChangeCommitted += new EventHandler(Reference_Filter);
            // 
            // lblAtv31Reference
            // 
            lblAtv31Reference.BackColor = Color.LightSkyBlue;
            lblAtv31Reference.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(lblAtv31Reference, "lblAtv31Reference");
            lblAtv31Reference.MinimumSize = new Size(120, 20);
            lblAtv31Reference.Name = "lblAtv31Reference";
            // 
            // lblAtv31CanOpenMsg
            // 
            resources.ApplyResources(lblAtv31CanOpenMsg, "lblAtv31CanOpenMsg");
            lblAtv31CanOpenMsg.ForeColor = Color.Black;
            lblAtv31CanOpenMsg.Name = "lblAtv31CanOpenMsg";
            // 
            // grbChooseDrive
            // 
            grbChooseDrive.Controls.Add(rdbAtv312);
            grbChooseDrive.Controls.Add(rdbAtv31);
            resources.ApplyResources(grbChooseDrive, "grbChooseDrive");
            grbChooseDrive.Name = "grbChooseDrive";
            grbChooseDrive.TabStop = false;
            // 
            // rdbAtv312
            // 
            resources.ApplyResources(rdbAtv312, "rdbAtv312");
            rdbAtv312.Name = "rdbAtv312";
            rdbAtv312.TabStop = true;
            rdbAtv312.UseVisualStyleBackColor = true;
            rdbAtv312.CheckedChanged += new EventHandler(rdbAtv312_CheckedChanged);
            // 
            // rdbAtv31
            // 
            resources.ApplyResources(rdbAtv31, "rdbAtv31");
            rdbAtv31.Name = "rdbAtv31";
            rdbAtv31.TabStop = true;
            rdbAtv31.UseVisualStyleBackColor = true;
            rdbAtv31.CheckedChanged += new EventHandler(rdbAtv31_CheckedChanged);
            // 
            // pbAtv312
            // 
            resources.ApplyResources(pbAtv312, "pbAtv312");
            pbAtv312.Name = "pbAtv312";
            pbAtv312.TabStop = false;
            // 
            // grbDriveAtv312
            // 
            grbDriveAtv312.Controls.Add(picBoxATV312Power);
            grbDriveAtv312.Controls.Add(picBoxATV312Voltage);
            grbDriveAtv312.Controls.Add(picBoxATV312Version);
            grbDriveAtv312.Controls.Add(picBoxATV312Reference);
            grbDriveAtv312.Controls.Add(cmbAtv312Power);
            grbDriveAtv312.Controls.Add(cmbAtv312Voltage);
            grbDriveAtv312.Controls.Add(cmbAtv312OptionBoard);
            grbDriveAtv312.Controls.Add(lblAtv312OptionBoard);
            grbDriveAtv312.Controls.Add(lblAtv312Version);
            grbDriveAtv312.Controls.Add(cmbAtv312Version);
            grbDriveAtv312.Controls.Add(lblAtv312NominalPower);
            grbDriveAtv312.Controls.Add(lblAtv312Voltage);
            grbDriveAtv312.Controls.Add(cmbAtv312Reference);
            grbDriveAtv312.Controls.Add(lblAtv312Reference);
            grbDriveAtv312.Controls.Add(pbAtv312);
            resources.ApplyResources(grbDriveAtv312, "grbDriveAtv312");
            grbDriveAtv312.Name = "grbDriveAtv312";
            grbDriveAtv312.TabStop = false;
            // 
            // picBoxATV312Power
            // 
            resources.ApplyResources(picBoxATV312Power, "picBoxATV312Power");
            picBoxATV312Power.Name = "picBoxATV312Power";
            picBoxATV312Power.TabStop = false;
            // 
            // picBoxATV312Voltage
            // 
            resources.ApplyResources(picBoxATV312Voltage, "picBoxATV312Voltage");
            picBoxATV312Voltage.Name = "picBoxATV312Voltage";
            picBoxATV312Voltage.TabStop = false;
            // 
            // picBoxATV312Version
            // 
            resources.ApplyResources(picBoxATV312Version, "picBoxATV312Version");
            picBoxATV312Version.Name = "picBoxATV312Version";
            picBoxATV312Version.TabStop = false;
            // 
            // picBoxATV312Reference
            // 
            resources.ApplyResources(picBoxATV312Reference, "picBoxATV312Reference");
            picBoxATV312Reference.Name = "picBoxATV312Reference";
            picBoxATV312Reference.TabStop = false;
            // 
            // cmbAtv312Power
            // 
            cmbAtv312Power.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbAtv312Power.FormattingEnabled = true;
            resources.ApplyResources(cmbAtv312Power, "cmbAtv312Power");
            cmbAtv312Power.Name = "cmbAtv312Power";
            cmbAtv312Power.SelectionChangeCommitted += new EventHandler(Reference_Filter);
            // 
            // cmbAtv312Voltage
            // 
            cmbAtv312Voltage.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbAtv312Voltage.FormattingEnabled = true;
            resources.ApplyResources(cmbAtv312Voltage, "cmbAtv312Voltage");
            cmbAtv312Voltage.Name = "cmbAtv312Voltage";
            cmbAtv312Voltage.SelectionChangeCommitted += new EventHandler(Reference_Filter);
            // 
            // cmbAtv312OptionBoard
            // 
            cmbAtv312OptionBoard.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbAtv312OptionBoard.FormattingEnabled = true;
            resources.ApplyResources(cmbAtv312OptionBoard, "cmbAtv312OptionBoard");
            cmbAtv312OptionBoard.Name = "cmbAtv312OptionBoard";
            cmbAtv312OptionBoard.DropDownClosed += new EventHandler(Reference_Filter);
            // 
            // lblAtv312OptionBoard
            // 
            lblAtv312OptionBoard.BackColor = Color.LightBlue;
            lblAtv312OptionBoard.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(lblAtv312OptionBoard, "lblAtv312OptionBoard");
            lblAtv312OptionBoard.MinimumSize = new Size(120, 20);
            lblAtv312OptionBoard.Name = "lblAtv312OptionBoard";
            // 
            // lblAtv312Version
            // 
            lblAtv312Version.BackColor = Color.PaleTurquoise;
            lblAtv312Version.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(lblAtv312Version, "lblAtv312Version");
            lblAtv312Version.MinimumSize = new Size(120, 20);
            lblAtv312Version.Name = "lblAtv312Version";
            // 
            // cmbAtv312Version
            // 
            cmbAtv312Version.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbAtv312Version.FormattingEnabled = true;
            resources.ApplyResources(cmbAtv312Version, "cmbAtv312Version");
            cmbAtv312Version.Name = "cmbAtv312Version";
            cmbAtv312Version.SelectionChangeCommitted += new EventHandler(Reference_Filter);
            cmbAtv312Version.SelectedIndexChanged += new EventHandler(Firm_SelectedIndexChanged);
            // 
            // lblAtv312NominalPower
            // 
            lblAtv312NominalPower.BackColor = Color.PowderBlue;
            lblAtv312NominalPower.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(lblAtv312NominalPower, "lblAtv312NominalPower");
            lblAtv312NominalPower.MinimumSize = new Size(120, 20);
            lblAtv312NominalPower.Name = "lblAtv312NominalPower";
            // 
            // lblAtv312Voltage
            // 
            lblAtv312Voltage.BackColor = Color.LightBlue;
            lblAtv312Voltage.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(lblAtv312Voltage, "lblAtv312Voltage");
            lblAtv312Voltage.MinimumSize = new Size(120, 20);
            lblAtv312Voltage.Name = "lblAtv312Voltage";
            // 
            // cmbAtv312Reference
            // 
            cmbAtv312Reference.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbAtv312Reference.FormattingEnabled = true;
            resources.ApplyResources(cmbAtv312Reference, "cmbAtv312Reference");
            cmbAtv312Reference.MinimumSize = new Size(120, 0);
            cmbAtv312Reference.Name = "cmbAtv312Reference";
            cmbAtv312Reference.SelectionChangeCommitted += new EventHandler(Reference_Filter);
            // 
            // lblAtv312Reference
            // 
            lblAtv312Reference.BackColor = Color.LightSkyBlue;
            lblAtv312Reference.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(lblAtv312Reference, "lblAtv312Reference");
            lblAtv312Reference.MinimumSize = new Size(120, 20);
            lblAtv312Reference.Name = "lblAtv312Reference";
            // 
            // ATV31TopologyPanel
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(grbChooseDrive);
            Controls.Add(grbDriveAtv312);
            Controls.Add(grbDriveAtv31);
            Name = "ATV31TopologyPanel";
            PSBackColor.AttributeName = "";
            PSBackColor.AttributeType = "";
            PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            PSVisible.AttributeName = "";
            PSVisible.AttributeType = "";
            PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            PSWidgetIdentifer.AttributeName = "";
            PSWidgetIdentifer.AttributeType = "";
            PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            Controls.SetChildIndex(grbDriveAtv31, 0);
            Controls.SetChildIndex(grbDriveAtv312, 0);
            Controls.SetChildIndex(grbChooseDrive, 0);
            Controls.SetChildIndex(panelTopologyActions, 0);
            panelTopologyActions.ResumeLayout(false);
            grbDriveAtv31.ResumeLayout(false);
            grbDriveAtv31.PerformLayout();
            ((ISupportInitialize)picBoxATV31Power).EndInit();
            ((ISupportInitialize)picBoxATV31Voltage).EndInit();
            ((ISupportInitialize)picBoxATV31Version).EndInit();
            ((ISupportInitialize)picBoxATV31Reference).EndInit();
            ((ISupportInitialize)pbAtv31).EndInit();
            grbChooseDrive.ResumeLayout(false);
            ((ISupportInitialize)pbAtv312).EndInit();
            grbDriveAtv312.ResumeLayout(false);
            grbDriveAtv312.PerformLayout();
            ((ISupportInitialize)picBoxATV312Power).EndInit();
            ((ISupportInitialize)picBoxATV312Voltage).EndInit();
            ((ISupportInitialize)picBoxATV312Version).EndInit();
            ((ISupportInitialize)picBoxATV312Reference).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}

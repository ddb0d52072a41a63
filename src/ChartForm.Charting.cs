using System;
using System.Collections;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.Misc;

using Rallato.Strings;
using Rallato.Shared.Nondb;
using Rallato.Common;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Mouth;
using Rallato.Shared;
using Rallato.Controls.ClinicalNotes;
using Rallato.Controls;
using Rallato.Controls.ProgressNotes;
using Rallato.Controls.Tx;
using Rallato.Shared.Legacy;
using Rallato.Shared.Forms;
using Rallato.PORep;
using Rallato.Customizer;
using Rallato.Chart.DisplaySetup;
using Rallato.Chart.SelectForms;
using Pelnero.Tracing;

namespace Rallato.Chart
{
	/// <summary>
	/// ChartForm - main Chart UI
	/// </summary>
	public partial class ChartForm : System.Windows.Forms.Form,  ILayoutMananger, ICustomizable
	{
        /// <summary>
        /// Keeps a checkable entry in the View Toolbars submenu paired with each toolbar. The
        /// toolbar's Tag points at its StateButtonTool and the button's SharedProps.Tag points back
        /// at the toolbar, and every branch below relies on that link.
        /// </summary>
        private void ToolbarsManager_ToolbarModified(object sender, Infragistics.Win.UltraWinToolbars.ToolbarModifiedEventArgs e)
        {
            StateButtonTool btn = null;
            switch (e.ToolbarChangeType)
            {
                // Docking checks the paired button and floating unchecks it; a toolbar with no
                // paired button is left alone.
                case ToolbarChangeType.Docked:
                case ToolbarChangeType.Floated:
                    if (e.Toolbar.Tag != null && e.Toolbar.Tag is StateButtonTool)
                    {
                        if (e.ToolbarChangeType == ToolbarChangeType.Docked)
                            (e.Toolbar.Tag as StateButtonTool).Checked = true;
                        else
                            (e.Toolbar.Tag as StateButtonTool).Checked = false;
                    }
                    break;
                case ToolbarChangeType.ItemAdded:
                    // The button key is the toolbar text plus a fixed suffix, and the same key
                    // string is used again below to place the button in the submenu; it starts
                    // checked and has ShowInCustomizer set to false.
                    btn = new StateButtonTool(e.Toolbar.Text + "_TBSTATEBUTTON");
                    btn.SharedProps.Caption = e.Toolbar.Text;
                    btn.Checked = true;
                    btn.MenuDisplayStyle = StateButtonMenuDisplayStyle.UseCaption;
                    btn.SharedProps.ShowInCustomizer = false;
                    btn.SharedProps.Tag = e.Toolbar;
                    btn.SharedProps.Category = "Toolbars";
                    // The tool has to be registered in the manager's root Tools collection before
                    // AddTool or InsertTool can refer to it by key.
                    this.ToolbarsManager.Tools.Add(btn);
                    e.Toolbar.Tag = btn;

                    // The new entry is placed just before CustomizeToolbarsMenuItem so it sits
                    // above that item; when that item is not in the submenu (index -1) the entry
                    // is appended instead.
                    int nIndex = ((PopupMenuTool)this.ToolbarsManager.Tools["ViewToolbarsSubMenu"]).Tools.IndexOf("CustomizeToolbarsMenuItem");
                    if (nIndex == -1)
                        ((PopupMenuTool)this.ToolbarsManager.Tools["ViewToolbarsSubMenu"]).Tools.AddTool(e.Toolbar.Text + "_TBSTATEBUTTON");
                    else
                        ((PopupMenuTool)this.ToolbarsManager.Tools["ViewToolbarsSubMenu"]).Tools.InsertTool(nIndex, e.Toolbar.Text + "_TBSTATEBUTTON");

                    break;
                // The paired button is taken out of the submenu first and then out of the root
                // Tools collection; a toolbar without a paired button needs no cleanup.
                case ToolbarChangeType.ItemRemoved:
                    if (e.Toolbar.Tag != null && e.Toolbar.Tag is StateButtonTool)
                    {
                        btn = e.Toolbar.Tag as StateButtonTool;
                        ((PopupMenuTool)this.ToolbarsManager.Tools["ViewToolbarsSubMenu"]).Tools.Remove(btn);
                        this.ToolbarsManager.Tools.Remove(btn);
                    }
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the provider combo from scratch with one entry per active chart user's
        /// ProviderId, sorted ascending; ChartUseProvider later finds entries by comparing their
        /// display text with ProviderId.
        /// </summary>
        private void PopulateChartingProviderCombo()
        {
            ComboBoxTool providerCB = (ComboBoxTool)this.ToolbarsManager.Tools["ProviderComboToolbarItem"];
            providerCB.ValueList.ValueListItems.Clear();
            providerCB.ValueList.SortStyle = Infragistics.Win.ValueListSortStyle.Ascending;

            foreach (Provider provider in RallatoSysCache.Users.LoadByFilter(EUserFilter.ActiveChartUsers))
            {
                providerCB.ValueList.ValueListItems.Add(provider.ProviderId);
            }
        }

        /// <summary>
        /// The getter returns m_chartUseProvider as is. The setter ignores null, finds the combo
        /// entry whose text equals the new ProviderId and selects it, and calls Select on the
        /// current provider object only when the id differs. The loop stops at the first match, and
        /// if no entry matches, neither the combo nor the provider changes.
        /// </summary>
        private Provider ChartUseProvider
        {
            get { return m_chartUseProvider; }
            set 
            {
                if (value != null)
                {
                    ComboBoxTool provToolCB = (ComboBoxTool)this.ToolbarsManager.Tools["ProviderComboToolbarItem"];
                    foreach (ValueListItem listItem in provToolCB.ValueList.ValueListItems)
                    {
                        if (listItem.DisplayText == value.ProviderId)
                        {
                            provToolCB.SelectedItem = listItem;
                            if (value.ProviderId != m_chartUseProvider.ProviderId)
                                m_chartUseProvider.Select(value);

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false both when the tool is unchecked and when the key names a tool that is not
        /// a StateButtonTool.
        /// </summary>
        private bool MenuItemIsChecked(string key)
        {
            bool bChecked = false;
            if (this.ToolbarsManager.Tools[key] is StateButtonTool)
            {
                bChecked = (this.ToolbarsManager.Tools[key] as StateButtonTool).Checked;
            }
            return bChecked;
        }

        /// <summary>
        /// The two-argument form always keeps the ToolClick handler out, for callers that only set
        /// a check to match existing state.
        /// </summary>
        private void CheckMenuItem(string key, bool checkState)
        {
            CheckMenuItem(key, checkState, true);
        }

        /// <summary>
        /// With initializeOnly true, ultraToolbarsManager_ToolClick is detached while Checked
        /// changes and reattached afterwards, so any ToolClick raised by the change does not reach
        /// it. With false the handler can run as if the user had clicked. Keys that are not state
        /// buttons are ignored.
        /// </summary>
        private void CheckMenuItem(string key, bool checkState, bool initializeOnly)
        {
            if (this.ToolbarsManager.Tools[key] is StateButtonTool)
            {
                if (initializeOnly)
                {
                    this.ToolbarsManager.ToolClick -= new ToolClickEventHandler(this.ultraToolbarsManager_ToolClick);
                    (this.ToolbarsManager.Tools[key] as StateButtonTool).Checked = checkState;
                    this.ToolbarsManager.ToolClick += new ToolClickEventHandler(this.ultraToolbarsManager_ToolClick);
                }
                else
                {
                    (this.ToolbarsManager.Tools[key] as StateButtonTool).Checked = checkState;
                }
            }
        }

        /// <summary>
        /// Reads and writes the auto-charting state button. Setting it goes through CheckMenuItem
        /// without running the click handler; ResetAutoStateButtons then re-checks the remembered
        /// status button when the new value is true.
        /// </summary>
        internal bool AutoChartingStateOn
        {
            get { return MenuItemIsChecked(AUTO_STATE_BUTTON_KEY); }
            set
            {
                this.CheckMenuItem(AUTO_STATE_BUTTON_KEY, value);
                this.ResetAutoStateButtons();
            }
        }

        /// <summary>
        /// Re-checks the status button matching m_elastState, but only while auto charting is on;
        /// any other m_elastState value, or auto charting off, leaves the buttons unchanged.
        /// </summary>
        private void ResetAutoStateButtons()
        {
            if (this.AutoChartingStateOn)
            {
                switch (m_elastState)
                {
                    case EAutoStateButtons.Completed:
                        (this.ToolbarsManager.Tools[COMPLETED_STATE_BUTTON_KEY] as StateButtonTool).Checked = true;
                        break;
                    case EAutoStateButtons.Existing:
                        (this.ToolbarsManager.Tools[EXISTING_STATE_BUTTON_KEY] as StateButtonTool).Checked = true;
                        break;
                    case EAutoStateButtons.TreatementPlan:
                        (this.ToolbarsManager.Tools[TREATMENT_PLAN_STATE_BUTTON_KEY] as StateButtonTool).Checked = true;
                        break;
                    case EAutoStateButtons.ExistingOther:
                        (this.ToolbarsManager.Tools[EXISTING_OTHER_STATE_BUTTON_KEY] as StateButtonTool).Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Event-handler form of PostProcedures; the sender is not used.
        /// </summary>
        private void ProcessProceduresEvent(object sender, string[] adaCodes)
        {
            this.PostProcedures(adaCodes);
        }

        /// <summary>
        /// Whenever the patient is valid, the codes replace whatever is pending in the
        /// procedure-code combo. With auto charting on they are submitted straight away under the
        /// checked status button; with it off they stay in the combo until a later
        /// SubmitCachedProcCodeRequest. An invalid patient leaves the pending codes untouched.
        /// </summary>
        public void PostProcedures(string[] adaCodes)
        {
            if (this.m_selectedPatient.IsValid)
            {
                this.CachedProcCodes = adaCodes;
                if (this.AutoChartingStateOn)
                    this.SubmitCachedProcCodeRequest(this.GetCurrentlySelectedState());                
            }
        }

        /// <summary>
        /// Tests the status buttons in a fixed priority: treatment plan, completed, existing,
        /// existing other. The first checked one wins, so if two were checked, treatment plan would
        /// beat completed. With none checked the result is Undefined, which
        /// SubmitCachedProcCodeRequest treats as nothing to submit.
        /// </summary>
        private EChartStatus GetCurrentlySelectedState()
        {
            EChartStatus rallatoProcStatus = EChartStatus.Undefined;

            if ((this.ToolbarsManager.Tools[TREATMENT_PLAN_STATE_BUTTON_KEY] as StateButtonTool).Checked)
            {
                rallatoProcStatus = EChartStatus.TreatmentPlanned;
            }
            else if ((this.ToolbarsManager.Tools[COMPLETED_STATE_BUTTON_KEY] as StateButtonTool).Checked)
            {
                rallatoProcStatus = EChartStatus.Completed;
            }
            else if ((this.ToolbarsManager.Tools[EXISTING_STATE_BUTTON_KEY] as StateButtonTool).Checked)
            {
                rallatoProcStatus = EChartStatus.ExistingCurrent;
            }
            else if ((this.ToolbarsManager.Tools[EXISTING_OTHER_STATE_BUTTON_KEY] as StateButtonTool).Checked)
            {
                rallatoProcStatus = EChartStatus.ExistingOther;
            }
            return rallatoProcStatus;
        }

        /// <summary>
        /// Pending procedure codes are stored only in the ChartingProcedureCodes combo. The getter
        /// builds a new array from the entries' display text on every read, so each access gives a
        /// fresh array.
        /// </summary>
        private string[] CachedProcCodes
        {
            get
            {
                ArrayList procCodeList = new ArrayList();

                ComboBoxTool procCodeCombo = (ComboBoxTool)this.ToolbarsManager.Tools["ChartingProcedureCodes"];
                foreach (ValueListItem procCodeItem in procCodeCombo.ValueList.ValueListItems)
                {
                    procCodeList.Add(procCodeItem.DisplayText);
                }
                return (string[])procCodeList.ToArray(typeof(string));
            }
            set
            {

                ComboBoxTool procCodeCombo = (ComboBoxTool)this.ToolbarsManager.Tools["ChartingProcedureCodes"];
                // A new ValueList replaces the old one, and each code serves as both value and
                // display text. With at least one code the first is selected; with an empty array
                // the combo text is blanked. For example, setting two codes leaves two entries
                // with the first one shown.
                procCodeCombo.ValueList = new ValueList();

                foreach (string procCode in value)
                {
                    procCodeCombo.ValueList.ValueListItems.Add(procCode, procCode);
                }

                if (value.Length > 0)
                    procCodeCombo.SelectedIndex = 0;
                else
                    procCodeCombo.Text = "";
            }
        }

        /// <summary>
        /// Saves the note currently selected in the clinical notes control; nothing happens when
        /// the control or its selected note is null.
        /// </summary>
        private void ForceClinicalNoteSave()
        {
            if (this.clinicalNotesControl1 != null && this.clinicalNotesControl1.SelectedNote != null)
            {
                this.clinicalNotesControl1.SaveCurrentNote();
            }
        }

        /// <summary>
        /// Submits the pending codes under the given status. Nothing is posted unless the patient
        /// is valid, codes are pending, the status is defined and the user holds the permission for
        /// that status. The toggle-mode reset and icon refresh at the end run whichever way those
        /// checks go.
        /// </summary>
        private void SubmitCachedProcCodeRequest(EChartStatus esubmitStatus)
        {
            if (this.m_selectedPatient.IsValid && this.CachedProcCodes.Length > 0 && esubmitStatus != EChartStatus.Undefined)
            {
                // Ensure that any data in Clinical Notes is saved before posting the procedures.
                this.ForceClinicalNoteSave();

                Password.EPermission ePermission;

                // Planned and proposed statuses need the treatment-plan permission, existing
                // statuses need ModifyImportPatientInfo, and every other status, such as
                // Completed, needs PatientCharting.
                switch (esubmitStatus)
                {
                    case EChartStatus.TreatmentPlanned:
                    case EChartStatus.TreatmentPlannedByDefault:
                    case EChartStatus.TreatmentProposedByDefault:
                        ePermission = Password.EPermission.TxPlan;
                        break;
                    case EChartStatus.ExistingOther:
                    case EChartStatus.ExistingCurrent:
                        ePermission = Password.EPermission.ModifyImportPatientInfo;
                        break;
                    default:
                        ePermission = Password.EPermission.PatientCharting;
                        break;
                }

                if (Password.CheckRights(ePermission))
                {
                    // Clear out any notations selections.
                    ProgressNotes.ClearSelections();

                    // procList collects the codes that will become procedures. toggleExists flips
                    // once per toggle-existence code, so an odd count toggles the teeth and an
                    // even count cancels out. For three codes of which one has RemoveTooth equal
                    // to 2, toggleExists ends true and procList holds the other two.
                    ArrayList procList = new ArrayList();
                    bool toggleExists = false;

                    // The following procedures cause any selected teeth to 
                    // toggle existence.  Normally, these procedure codes are
                    // not included with the array of selected procedure codes.
                    // Remove any instances and toggle tooth existence when found.
                    foreach (string procCode in this.CachedProcCodes)
                    {
                        // A code not found in the lookup is reported in an error box and dropped,
                        // so it is neither posted nor kept pending; the loop goes on with the
                        // remaining codes.
                        ProcedureCodeRecord procRecord = RallatoSysCache.ProcedureCodes.LookUpByADACode(procCode);
                        if (procRecord != null)
                        {
                            if (procRecord.RemoveTooth == 2)
                            {
                                toggleExists = !toggleExists;
                            }
                            else
                            {
                                procList.Add(procCode);
                            }
                        }
                        else
                        {
                            string caption = StringMgr.RallatoGetString("PelneroDentalSystems", "Pelnero Dental Systems");
                            string message = StringMgr.RallatoGetString(StringMgr.Module.Chart, "InvalidProcedureCode", "\"{0}\" is not a valid procedure code.\nPlease enter a valid procedure code.");
                            string fullMessage = String.Format(message, procCode);
                            RallatoMessageBox.Show(fullMessage, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                    // Toggle tooth existence if necessary.
                    if (toggleExists)
                    {
                        // Dentition is toggled before the procedures are created.
                        // SelectedRallatoToothNumbers reads the dentition state, so the tooth
                        // numbers passed on already reflect the toggle.
                        foreach (Int16 i16Tooth in this.m_chartingControl.SelectedToothPositions)
                        {
                            // Each selected tooth is toggled separately. A failure shows a message
                            // and the loop carries on, so one message can appear per failing
                            // tooth.
                            if (!this.m_selectedPatient.Progress.Dentition.SetDentition(i16Tooth, Rallato.POAssist.Progress.EDentitionChangeRequest.Toggle))
                            {
                                string strMessageForUnsetDentition = StringMgr.RallatoGetString(StringMgr.Module.Chart, "UnableToChangeDentition", "Unable to change dentition state on one or more teeth.");
                                RallatoMessageBox.Show(strMessageForUnsetDentition);
                            }
                        }
                    }

                    // The pending list is cut down to the codes that remain, so the length check
                    // and CreateNewProcedures below see no toggle codes and no unknown codes.
                    this.CachedProcCodes = (string[])procList.ToArray(typeof(string));

                    // Only create procedures if there are some left after removing the TOGGLE EXISTENCE procedures.
                    if (this.CachedProcCodes.Length > 0)
                    {
                        // Must run before the selection is cleared below, because
                        // SelectedRallatoToothNumbers reads the current selection.
                        ProcedureAdder.CreateNewProcedures(this.CachedProcCodes, this.m_selectedPatient, this.m_chartUseProvider.ProviderId, this.SelectedRallatoToothNumbers, esubmitStatus);
                    }


                    // Clear selections after applying procedures.
                    this.m_chartingControl.SelectedToothPositions = new Int16[0];
                    // Both the tooth selection and the pending codes are emptied once posting has
                    // been attempted, so the same codes are not posted again on the next
                    // submission.
                    this.CachedProcCodes = new string[0];
                }
            }

            // Runs even when nothing was posted above.
            if (!this.AutoChartingStateOn)
            {
                // Set to normal toggle mode after applying procedures.
                (this.ToolbarsManager.Tools["ToggleStateButton"] as StateButtonTool).Checked = true;
            }

            // The icons are refreshed from bit 4 of the patient's icon status flags: a nonzero AND
            // with 4 passes true.
            ResetTreatmentPlanIcons(!((this.m_selectedPatient.GetPatientIconsStatus & 4L) == 0L));
        }

        /// <summary>
        /// True only for a non-null patient that reports itself valid.
        /// </summary>
        private bool ValidPatient
        {
            get { return this.m_selectedPatient != null && this.m_selectedPatient.IsValid; }
        }

        /// <summary>
        /// Maps each selected position to a tooth number using the dentition state on the paint
        /// filter's ToDate, then to its display string. Positions whose string is empty are
        /// skipped, so the result can be shorter than the selection; with no valid patient or no
        /// selection it is empty.
        /// </summary>
        private string[] SelectedTeeth
        {
            get
            {
                ArrayList teethList = new ArrayList();

                if (this.ValidPatient && this.m_chartingControl.SelectedToothPositions != null && this.m_chartingControl.SelectedToothPositions.Length > 0)
                {
                    foreach (Int16 posn in this.m_chartingControl.SelectedToothPositions)
                    {
                        ERallatoToothNumber ePosn = MouthFilter.RallatoToothNumber(posn, this.m_selectedPatient.Progress.Dentition.GetDentitionState(posn, this.m_chartPaintFilter.ToDate));
                        string strPosn = MouthFilter.GetToothString(ePosn);
                        if (strPosn.Length > 0)
                        {
                            teethList.Add(strPosn);
                        }
                    }
                }
                return (string[])teethList.ToArray(typeof(string));
            }
        }

        /// <summary>
        /// Same mapping as SelectedTeeth, but returns tooth numbers and keeps every position in
        /// order, so the result is as long as the selection; a null selection gives an empty array.
        /// </summary>
        private ERallatoToothNumber[] SelectedRallatoToothNumbers
        {
            get
            {
                ArrayList toothList = new ArrayList();

                if (this.m_chartingControl.SelectedToothPositions != null)
                {
                    foreach (Int16 posn in this.m_chartingControl.SelectedToothPositions)
                    {
                        ERallatoToothNumber ePosn = MouthFilter.RallatoToothNumber(posn, this.m_selectedPatient.Progress.Dentition.GetDentitionState(posn, this.m_chartPaintFilter.ToDate));
                        toothList.Add(ePosn);
                    }
                }
                return (ERallatoToothNumber[])toothList.ToArray(typeof(ERallatoToothNumber));
            }
        }

        /// <summary>
        /// Contents opens the form's help namespace, DentalTerms opens a file next to the
        /// executable, UsingHelp opens the WinHelp guide, and About launches HelpAboutForm with
        /// this form.
        /// </summary>
        private void LaunchHelp(EChartHelpType eType)
        {
            switch (eType)
            {
                case EChartHelpType.Contents:
                    {
                        WinHelp(this.Handle, this.m_helpProvider.HelpNamespace, WinHelpCommands.HELP_CONTENTS, 0);
                    }
                    break;
                case EChartHelpType.DentalTerms:
                    {
                        // The help path is joined by plain concatenation, so GetPelneroExePath
                        // must end with a separator.
                        WinHelp(this.Handle, RegFuncs.GetPelneroExePath() + "DTXTERMS.HLP", WinHelpCommands.HELP_CONTENTS, 800);
                    }
                    break;
                case EChartHelpType.UsingHelp:
                    {
                        WinHelp(this.Handle, "WINHELP.HLP", WinHelpCommands.HELP_CONTENTS, 0);
                    }
                    break;
                case EChartHelpType.About:
                    HelpAboutForm.Launch(this);
                    break;
                // PelneroProfessor and unlisted values open nothing.
                case EChartHelpType.PelneroProfessor:
                    break;
                default:
                    break;
            }
        }
        
        /// <summary>
        /// Creates the 3D engine once by loading the engine assembly and building an IChartEngine,
        /// passing this form and the flavor as parameters. Later calls return the cached instance,
        /// whatever flavor they pass. When creation yields null nothing is cached, so the next call
        /// tries again.
        /// </summary>
        private IChartEngine GetTeeth3dControl(EEngineFlavor eFlavor)
        {
            if (m_teeth3dControl == null)
            {
                // The file name is appended directly, so the EXEPATH value must end with a
                // separator; with no setting, the bare file name is used.
                String enginePath = RegFuncs.GetAppSettingsString("General", "EXEPATH", "");
                enginePath += "Rallato.Chart.Engine3D.dll";
                object[] parameters = new object[] { this, eFlavor };

                m_teeth3dControl = (IChartEngine)InstanceCreator.CreateObjectInstance(typeof(IChartEngine).ToString(), enginePath, parameters);
            }
            return m_teeth3dControl;
        }

        /// <summary>
        /// Switches m_chartingControl to the requested engine. Returns true, or false if an
        /// exception occurred, and asking for the mode already active does nothing and returns
        /// true. The wait cursor shows during the switch, and the previous cursor is restored on
        /// both paths.
        /// </summary>
        private bool SetChartingEngine(EEngineFlavor eengine)
        {
            bool bIsSuccess = true;
            Cursor curSt = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            Int16[] previousSelectedTeethPositions = null;

            try
            {
                // Do nothing if they are the same.
                if (this.m_chartingEngineMode != eengine)
                {
                    // Save previously selected tooth positions.
                    IChartEngine oldEngineForSelectedTeeth = this.m_chartingControl;

                    // Free-up teeth selection change event handlers 
                    if (this.m_chartingControl != null)
                    {
                        // Handlers come off the old engine before it is replaced, so it no longer
                        // drives this form. ChartingControl_SelectionChanged is removed only when
                        // its menu item is checked, which matches the condition under which it is
                        // attached below.
                        this.m_chartingControl.ToothRightClicked -= new ToothRightClickHandler(this.m_chartingControl_ToothRightClicked);
                        this.m_chartingControl.SelectionChanged -= new SelectionChangedHandler(this.EditSurfacePaintingHandlerForChartingControl_SelectionChanged);
                        if (MenuItemIsChecked("ViewProgNotesBySelectedTeethMenuItem"))
                        {
                            this.m_chartingControl.SelectionChanged -= new SelectionChangedHandler(this.ChartingControl_SelectionChanged);
                        }

                        // The image link is dropped here and reconnected by ConnectImage at the
                        // end of the switch.
                        DisconnectImage();
                    }

                    switch (eengine)
                    {
                        case EEngineFlavor.EngineFlavor2D:
                            {
                                if (this.m_teeth2dControl == null)
                                {
                                    // The 2D control is created on first use and kept for later
                                    // switches.
                                    this.m_teeth2dControl = new Engine2D.Rallato2DTeethControl();
                                }

                                this.m_chartingControl = this.m_teeth2dControl;

                                if (oldEngineForSelectedTeeth != null)
                                {
                                    // The selection is read from the old engine so it can be
                                    // applied to the new one after the switch.
                                    previousSelectedTeethPositions = oldEngineForSelectedTeeth.SelectedToothPositions;
                                }

                                // Selection is allowed only with a valid patient.
                                if (this.m_selectedPatient != null && this.m_selectedPatient.IsValid)
                                {
                                    this.m_chartingControl.SelectionEnabled = true;
                                }
                                else
                                {
                                    this.m_chartingControl.SelectionEnabled = false;
                                }

                                this.EnableGraphicViewMenuItems(true);
                            }
                            break;
                        case EEngineFlavor.EngineFlavor3D:
                            {
                                if (this.m_chartingEngineMode == EEngineFlavor.EngineFlavor2D)
                                {
                                    // Notation state is saved only when leaving 2D.
                                    this.SaveNotationState();
                                }

                                // If no 3D engine is obtained, the code falls back to the 2D
                                // control and checks the 2D menu item. It also sets eengine to 2D,
                                // so the mode recorded below matches the engine actually in use.
                                IChartEngine testChartingControl = GetTeeth3dControl(EEngineFlavor.EngineFlavor3D);
                                if (testChartingControl != null)
                                {
                                    this.m_chartingControl = testChartingControl;
                                    this.EnableGraphicViewMenuItems(false);
                                }
                                else
                                {
                                    RallatoMessageBox.Show("Unable to switch to 3D mode");
                                    this.m_chartingControl = this.m_teeth2dControl;
                                    this.EnableGraphicViewMenuItems(true);
                                    eengine = EEngineFlavor.EngineFlavor2D;
                                    this.CheckMenuItem("View2DTeethMenuItem", true);
                                }

                                if (oldEngineForSelectedTeeth != null)
                                {
                                    previousSelectedTeethPositions = oldEngineForSelectedTeeth.SelectedToothPositions;
                                }

                                if (this.m_selectedPatient != null && this.m_selectedPatient.IsValid)
                                {
                                    this.m_chartingControl.SelectionEnabled = true;
                                }
                                else
                                {
                                    this.m_chartingControl.SelectionEnabled = false;
                                }
                            }
                            break;
                        // Clinical 3D uses the same 3D engine instance with selection disabled and
                        // notations closed. The previous selection is not read in this case, so
                        // the new engine's selection is set to null below.
                        case EEngineFlavor.EngineClin3D:
                            {
                                if (this.m_chartingEngineMode == EEngineFlavor.EngineFlavor2D)
                                {
                                    this.SaveNotationState();
                                }

                                // The engine is requested with the 3D flavor; the clinical mode
                                // itself reaches the engine through EngineMode after the switch.
                                IChartEngine testChartingControl = GetTeeth3dControl(EEngineFlavor.EngineFlavor3D);
                                if (testChartingControl != null)
                                {
                                    this.m_chartingControl = testChartingControl;
                                    this.m_chartingControl.SelectionEnabled = false;
                                    this.EnableGraphicViewMenuItems(false);
                                    this.CloseNotations();
                                }
                                else
                                {
                                    string strMessage = StringMgr.RallatoGetString(StringMgr.Module.Chart, "UnableToSwitchTo3D", "Unable to switch to 3D mode");
                                    RallatoMessageBox.Show(strMessage);
                                    this.m_chartingControl = this.m_teeth2dControl;
                                    if (this.m_selectedPatient != null && this.m_selectedPatient.IsValid)
                                    {
                                        this.m_chartingControl.SelectionEnabled = true;
                                    }
                                    else
                                    {
                                        this.m_chartingControl.SelectionEnabled = false;
                                    }

                                    this.EnableGraphicViewMenuItems(true);
                                    eengine = EEngineFlavor.EngineFlavor2D;
                                    this.CheckMenuItem("View2DTeethMenuItem", true);
                                }

                            }
                            break;
                        // Any other value behaves like 2D but keeps the requested value as the
                        // recorded mode.
                        default:
                            {
                                if (this.m_teeth2dControl == null)
                                {
                                    this.m_teeth2dControl = new Engine2D.Rallato2DTeethControl();
                                }

                                this.m_chartingControl = this.m_teeth2dControl;

                                if (oldEngineForSelectedTeeth != null)
                                {
                                    previousSelectedTeethPositions = oldEngineForSelectedTeeth.SelectedToothPositions;
                                }

                                if (this.m_selectedPatient != null && this.m_selectedPatient.IsValid)
                                {
                                    this.m_chartingControl.SelectionEnabled = true;
                                }
                                else
                                {
                                    this.m_chartingControl.SelectionEnabled = false;
                                }

                                this.EnableGraphicViewMenuItems(true);
                            }
                            break;
                    }
                    // Setup notations by selected teeth menu item.
                    if (MenuItemIsChecked("ViewProgNotesBySelectedTeethMenuItem"))
                    {
                        // With view-by-selected-teeth on, the progress filter's tooth restriction
                        // is reset to null for the new engine.
                        this.m_chartingControl.SelectionChanged += new SelectionChangedHandler(this.ChartingControl_SelectionChanged);
                        m_progressFilter.ViewBySelectedTeeth = null;
                    }

                    // Setup surface painting.
                    this.m_chartingControl.SelectionChanged += new SelectionChangedHandler(this.EditSurfacePaintingHandlerForChartingControl_SelectionChanged);

                    this.m_chartingControl.ToothRightClicked += new ToothRightClickHandler(this.m_chartingControl_ToothRightClicked);

                    // Setting these items here because the 3D cases
                    // may fall back to 2D.
                    this.m_chartingEngineMode = eengine;
                    this.m_chartingControl.EngineMode = this.m_chartingEngineMode;

                    // The engine paints from the progress filter's mouth when paint-by-select is
                    // checked, and from the chart paint filter's mouth otherwise.
                    if (MenuItemIsChecked("PaintBySelectViewMenuItem"))
                    {
                        this.m_chartingControl.Mouth = this.m_progressFilter.MouthFilter;
                    }
                    else
                    {
                        this.m_chartingControl.Mouth = this.m_chartPaintFilter.MouthFilter;
                    }

                    // Restores the selection read from the old engine; it is null when there was
                    // no old engine, or for clinical 3D.
                    this.m_chartingControl.SelectedToothPositions = previousSelectedTeethPositions;

                    // Only when the engine object actually changes is the new control docked into
                    // the form and shown, and the old one hidden with its mouth cleared. Switching
                    // between the 3D flavors reuses one object, so nothing is reparented.
                    if (this.m_chartingControl != oldEngineForSelectedTeeth)
                    {
                        (this.m_chartingControl as UserControl).Parent = this;
                        (this.m_chartingControl as UserControl).Dock = DockStyle.Fill;
                        (this.m_chartingControl as UserControl).Show();

                        if (oldEngineForSelectedTeeth != null)
                        {
                            oldEngineForSelectedTeeth.Mouth = null;
                            (oldEngineForSelectedTeeth as UserControl).Hide();
                        }
                    }

                    this.SetSurfacePaintMenuItemEnabledState();
                    ConnectImage();
                }
            }
            catch (Exception ex)
            {
                // An exception ends the switch wherever it happened and is written only to the
                // console.
                Console.WriteLine("Error switching engines: {0}", ex.Message);
                bIsSuccess = false;
            }

            Cursor.Current = curSt;
            return bIsSuccess;
        }

        private void UpdatePerioPatient()
        {
            IntPtr pPToSelectIn = IntPtr.Zero;

            if (pPToSelectIn != IntPtr.Zero)
            {
                this.DoPerioMenuItem();
            }
        }

        /// <summary>
        /// On close, notations, patient-related menu items, the image and the clinical record are
        /// shut down. The current layout is saved as the startup layout unless
        /// performance-enhancing mode is on, and voice is closed when it exists.
        /// </summary>
        private void ChartForm_Closed(object sender, System.EventArgs e)
        {
            this.CloseNotations();
            SetPatientRelatedMenuItemState(false);
            this.CloseImage();
            this.CloseClinicalRecord();

            if (!_inPerformanceEnchaningMode)
            {
                this.m_layoutManager.SaveAsStartupLayout();
            }

            if (null != _vp)
            {
                _vp.CloseVoice();
            }
        }

        #region ICustomizable Members

        /// <summary>
        /// Returns false for every customization info.
        /// </summary>
        public bool SkipSave(CustomizationInfo CustInfo)
        {
            return false;
        }

        /// <summary>
        /// Restores saved settings from a CustomizerCollection. Form position, state, menu checks
        /// and options are applied only when the customization is not patient-specific; toolbar and
        /// dock layouts are applied in both cases. Each item is applied only if it was stored, so a
        /// missing item leaves the current setting unchanged.
        /// </summary>
        public void ApplyResourceSetting(CustomizationInfo CustInfo, Object savedSettings)
        {
            Pelnero.Tracing.RallatoTracer.StartTimer("ApplyResourceSetting");
            CustomizerCollection customList = (CustomizerCollection)savedSettings;

            if (CustInfo.Type != ECustomizationType.PatientCust)
            {
                customList.ApplyFormPosAndSize(CUST_FORMSIZENPOS_KEY, this);
                customList.ApplyFormState(CUST_FORMSTATE_KEY, this);

                Object chartVal = customList.GetItem(CUST_VIEWINVALIDCON_KEY);
                if (chartVal != null)
                {
                    EViewInvalidCondition eViewInvalidCon = (EViewInvalidCondition)chartVal;
                    this.m_progressFilter.ViewInvalidCondition = eViewInvalidCon;
                    // Any stored value other than ViewWithConditions or ViewWithExisting checks the
                    // do-not-view item.
                    if (eViewInvalidCon == EViewInvalidCondition.ViewWithConditions)
                    {
                        CheckMenuItem("SetupViewWithConditionsMenuItem", true);
                    }
                    else if (eViewInvalidCon == EViewInvalidCondition.ViewWithExisting)
                    {
                        CheckMenuItem("SetupViewWithExistingMenuItem", true);
                    }
                    else
                    {
                        CheckMenuItem("SetupDoNotViewCondDiagMenuItem", true);
                    }
                }

                chartVal = customList.GetItem(CUST_VIEWBYPNFILTER_KEY);
                if (chartVal != null)
                {
                    // These checks pass initializeOnly false, so ultraToolbarsManager_ToolClick
                    // runs for each one as it would on a click.
                    CheckMenuItem("PaintBySelectViewMenuItem", (bool)chartVal, false);
                }

                // The last auto state is restored before the auto-state button is checked, so it
                // is already in place when that check is handled.
                chartVal = customList.GetItem(CUST_LASTAUTOSTATE_KEY);
                if (chartVal != null)
                {
                    this.m_elastState = (EAutoStateButtons)chartVal;
                }

                chartVal = customList.GetItem(CUST_AUTOSTATE_KEY);
                if (chartVal != null)
                {
                    CheckMenuItem(AUTO_STATE_BUTTON_KEY, (bool)chartVal, false);
                }

                chartVal = customList.GetItem(CUST_ALLWAYS_VIEW_NOTATION);
                if (chartVal != null)
                {
                    CheckMenuItem("AlwaysViewChartNotationsMenuItem", (bool)chartVal, false);
                }

                chartVal = customList.GetItem(CUST_CHARTDISPLAY_KEY);
                // The display theme is applied only when the stored item really is a DisplayTheme.
                if (chartVal != null && chartVal is DisplayTheme)
                {
                    ((DisplayTheme)chartVal).ApplyRegistrySettings();
                }

                chartVal = customList.GetItem(CUST_VOICEVERIFY_KEY);
                if (chartVal != null)
                {
                    this.m_VerifyVoiceProcedurePost = (bool)chartVal;
                }

            }
            // The last argument is true only for customizations that are not patient-specific.
            customList.ApplyUltraToolbarManager(CUST_TOOLBAR_KEY, this.ToolbarsManager, (CustInfo.Type != ECustomizationType.PatientCust));
            customList.ApplyUltraDockManager(CUST_DOCKMGR_KEY, this.DockManager);

            Pelnero.Tracing.RallatoTracer.StopTimer("Time Spent in ChartForm.ApplyResourceSetting");
        }
        #endregion  // ICustomizable Members

	}
}

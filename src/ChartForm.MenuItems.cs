/*
 * Handles the chart window's menu commands and its patient lifecycle: picking, clearing and
 * starting with a patient, switching zoom views, opening docked panes, launching other programs,
 * and showing or hiding the chart notation overlay. Most handlers look up the three notation state
 * buttons (view, always view, edit) on the toolbar manager by key and pass them to OpenNotations.
 * OpenNotations first calls CloseNotations and then builds a new Notation over the charting
 * control, which happens only in the 2D engine and the whole-chart view. The single overlay lives
 * in m_chartNotation and every path shares it; CloseNotations saves its strokes when edit is
 * checked and then drops it. Every patient change writes the last visit date of the patient being
 * left, and the load handler ends by applying any patient id found on the command line.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelnero.Tracing;
using Rallato.Chart.Engine2D;
using Rallato.Common;
using Rallato.Controls;
using Rallato.Controls.Notation;
using Rallato.Controls.Tx;
using Rallato.Controls.ClinicalNotes;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.PORep;
using Rallato.PORep.Notation;
using Rallato.Shared;
using Rallato.Customizer;
using Rallato.Controls.ProgressNotes;
using Rallato.Shared.Forms;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;
using Rallato.Shared.Nondb.MemoryMap;
using Rallato.Strings;
using Guru;
using Infragistics.Win.UltraWinToolbars;
using Img.Image;


namespace Rallato.Chart {
    public partial class ChartForm : System.Windows.Forms.Form, ILayoutMananger, ICustomizable
    {
        /// <summary>
        /// Reads true only between the flag being set and cleared around SelectPatientForm.Launch
        /// in DoSelectPatMenuItem; at all other points this file leaves it false.
        /// </summary>
        public bool DoingPatientSelect
        {
            get
            {
                return _doingPatientSelect;
            }
        }

        #region Non-Public Methods

        /// <summary>
        /// Runs the patient picker and then rebuilds the chart state. A new valid patient gets
        /// status warnings, a cleared tooth selection, unchecked edit and view buttons, fresh
        /// progress items, reopened notations, picture and clinical record. If the same valid
        /// patient stays, the overlay removed before the picker is reopened when edit or always
        /// view is checked.
        /// </summary>
        private void DoSelectPatMenuItem() {
            // The three notation buttons are found by key and cast to StateButtonTool; the same
            // lookup recurs in most handlers below.
            int nIndex = this.ToolbarsManager.Tools.IndexOf("ViewChartNotationsMenuItem");
            StateButtonTool sbView = (StateButtonTool)this.ToolbarsManager.Tools[nIndex];
            nIndex = this.ToolbarsManager.Tools.IndexOf("AlwaysViewChartNotationsMenuItem");
            StateButtonTool sbAlways = (StateButtonTool)this.ToolbarsManager.Tools[nIndex];
            nIndex = this.ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
            StateButtonTool sbEdit = (StateButtonTool)this.ToolbarsManager.Tools[nIndex];

            if (sbEdit.Checked || sbAlways.Checked) {
                if (m_chartNotation != null && m_selectedPatient.IsValid) {
                    m_chartingControl.SelectionEnabled = true;
                    m_chartingControl.RightClickEnabled = true;
                    CloseNotations();
                    //Take off notations so the proper tooth is selected
                }
            }


            // Captured before the picker runs because Launch receives m_selectedPatient by ref. A
            // null current patient gives 0, which skips the last visit update below.
            int previousPatientId = 0;
            if (m_selectedPatient != null) {
                previousPatientId = m_selectedPatient.PatientId;
            }

            bool bWasPatSelected = false;
            _doingPatientSelect = true;
            SelectPatientForm.Launch(this, ref m_selectedPatient, ref bWasPatSelected,
                     Password.GetLoggedUserId(),
                EPelneroModule.Chart);
            _doingPatientSelect = false;

            // The patient that was open when the menu was chosen has its last visit date written
            // even if the picker was cancelled or the same patient was chosen again.
            if (previousPatientId != 0) {
                LegacyFuncs.UpdateLastVisitDate(previousPatientId);
            }

            // bWasPatSelected comes back from the picker; both branches also require IsValid, so a
            // cancelled pick with no valid patient changes nothing further.
            if (bWasPatSelected && m_selectedPatient.IsValid) {
                // Both status checks only warn: the patient still loads once the box is dismissed.
                if (m_selectedPatient.PatientStatus == EPatientStatus.NonPatient) {
                    string strError = StringMgr.RallatoGetString(StringMgr.Module.Chart,
                                             "NonPatientStatus",
                                             "Selected Patient has a Non-Patient Status");
                    string strWarning = StringMgr.RallatoGetString(StringMgr.Module.Chart, "Warning", "Warning");
                    RallatoMessageBox.Show(strError, strWarning);
                }

                if (m_selectedPatient.PatientStatus == EPatientStatus.Inactive) {
                    string strError = StringMgr.RallatoGetString(StringMgr.Module.Chart,
                                             "InactivePatientStatus",
                                             "Selected Patient has an Inactive Status");
                    string strWarning = StringMgr.RallatoGetString(StringMgr.Module.Chart, "Warning", "Warning");
                    RallatoMessageBox.Show(strError, strWarning);
                }

                // Null drops the previous patient's tooth selection; DoClearPatMenuItem uses an
                // empty array instead.
                m_chartingControl.SelectedToothPositions = null;

                // With edit and view unchecked, OpenNotations below can only take its always-view
                // branch. That branch shows the new patient's notations read-only, and only when
                // ChartNotationRecord.Load finds a record.
                sbEdit.Checked = false;
                sbView.Checked = false;

                // The clinical notes control gets the new patient's progress items whether or not
                // its pane is open.
                clinicalNotesControl1.PatientProgressItems = m_selectedPatient.Progress.Items;
                OpenNotations(sbEdit, sbView, sbAlways);

                UpdatePatientPicture();
                UpdateClinicalRecord();
            } else if (!bWasPatSelected && m_selectedPatient.IsValid) {
                // if the patient wasn't changed
                if (sbEdit.Checked || sbAlways.Checked) {
                    // OpenNotations then sets selection and right-click again to match whichever
                    // notation button is checked: off for edit, on for always view.
                    m_chartingControl.SelectionEnabled = false;
                    m_chartingControl.RightClickEnabled = false;
                    OpenNotations(sbEdit, sbView, sbAlways);
                }// end if our features are checked
            }// end if we didn't select a new patient
        }
        /// <summary>
        /// Closes the current patient. It empties the tooth selection, tears down notations and the
        /// picture, writes the last visit date, then clears the patient object and the name
        /// caption. CloseNotations runs while m_selectedPatient still holds the patient, because
        /// SaveNotations reads its IsValid and PatientId before Clear(true) resets it.
        /// </summary>
        private void DoClearPatMenuItem() {
            if (m_chartingControl != null) {
                m_chartingControl.SelectedToothPositions = new Int16[0];
            }

            int nIndex = this.ToolbarsManager.Tools.IndexOf("ViewChartNotationsMenuItem");
            StateButtonTool sbView = (StateButtonTool)this.ToolbarsManager.Tools[nIndex];
            nIndex = this.ToolbarsManager.Tools.IndexOf("AlwaysViewChartNotationsMenuItem");
            StateButtonTool sbAlways = (StateButtonTool)this.ToolbarsManager.Tools[nIndex];
            nIndex = this.ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
            StateButtonTool sbEdit = (StateButtonTool)this.ToolbarsManager.Tools[nIndex];

            if (sbEdit.Checked && m_chartNotation != null && m_selectedPatient.IsValid) {
                m_chartingControl.SelectionEnabled = true;
                m_chartingControl.RightClickEnabled = true;
            }

            CloseNotations();
            ClosePatientPicture();


            // A zero id means no patient was open, so no visit date is written.
            if (m_selectedPatient.PatientId != 0) {
                LegacyFuncs.UpdateLastVisitDate(m_selectedPatient.PatientId);
            }

            m_selectedPatient.Clear(true);
            // Caption and tooltip go back to the same values ChartForm_Load sets.
            this.ToolbarsManager.Tools["PatientNameToolbarItem"].SharedProps.Caption = "";
            this.ToolbarsManager.Tools["PatientNameToolbarItem"].SharedProps.ToolTipText = "Patient Name";
        }
        /// <summary>
        /// m_chartUseProvider is passed by ref, so the picker may replace it. Nothing else is
        /// refreshed here; the clinical notes control takes the provider the next time
        /// DoViewClinNotesWindowMenuItem runs.
        /// </summary>
        private void DoChangeProvMenuItem() {
            SelectProviderForm.Launch(ref m_chartUseProvider);
        }
        /// <summary>
        /// Needs the GenMisc_MoreInformation right; without it the command does nothing and shows
        /// no message.
        /// </summary>
        private void DoSwitchToMoreInformation() {
            if (Password.CheckRights(Password.EPermission.GenMisc_MoreInformation)) {
                MoreInformationForm.Launch(this, m_selectedPatient.PatientId, false);
            }
        }

        /// <summary>
        /// Clearing Closed reopens the pane if the user closed it, and Activate then brings it
        /// forward; the other pane commands below follow the same two steps.
        /// </summary>
        private void DoViewProgNotesWindowMenuItem() {
            DockManager.PaneFromKey(PROGRESSNOTESPANE_KEY).Closed = false;
            DockManager.PaneFromKey(PROGRESSNOTESPANE_KEY).Activate();
        }

        /// <summary>
        /// Joins the patient id, this window's handle and a trailing date switch: patient 42 with
        /// handle 1234 gives "/ID42 /CHND1234/DATE0".
        /// </summary>
        private void DoPerioMenuItem() {
            string cmdline =
                        "/ID" + m_selectedPatient.PatientId.ToString() +
                        " /CHND" + this.Handle.ToString() +
                        "/DATE0";
            LaunchPelneroFlagExit("Perio_Exited", "Perio.exe", cmdline);
        }

        /// <summary>
        /// The image pane is shown only for users with the GenMisc_Images right.
        /// </summary>
        private void DoViewImageWindowMenuItem() {
            // Don't allow for unsupported users
            if (Password.CheckRights(Password.EPermission.GenMisc_Images)) {
                DoShowImagePane();
            }
        }

        private void DoViewProcCodesMenuItem() {
            DockManager.PaneFromKey("ProcCodesPane").Closed = false;
            DockManager.PaneFromKey("ProcCodesPane").Activate();
        }

        private void DoViewProcButtonsMenuItem() {
            DockManager.PaneFromKey("ProcButtonsPane").Closed = false;
            DockManager.PaneFromKey("ProcButtonsPane").Activate();
        }

        /// <summary>
        /// Gated on GenMisc_ClinicalNotes. Between reopening and activating the pane it refreshes
        /// the control's progress items and provider, so the pane shows the current patient and
        /// provider even if it was closed when they changed.
        /// </summary>
        private void DoViewClinNotesWindowMenuItem() {
            if (Password.CheckRights(Password.EPermission.GenMisc_ClinicalNotes)) {
                DockManager.PaneFromKey(CLINICALNOTESPANE_KEY).Closed = false;
                clinicalNotesControl1.PatientProgressItems = m_selectedPatient.Progress.Items;
                clinicalNotesControl1.UseProvider = m_chartUseProvider;
                DockManager.PaneFromKey(CLINICALNOTESPANE_KEY).Activate();
            }
        }
        /// <summary>
        /// Any partial view drops the overlay and disables the notations submenu, because
        /// DisplayNotationsOnly and DisplayNotationsToolbar return early unless the view is Whole.
        /// The same three steps repeat in every zoom handler below except DoZoomAllMenuItem.
        /// </summary>
        private void DoUpperArchZoomMenuItem() {
            m_chartingControl.ChartView = EChartViewFlavor.UpperArch;
            CloseNotations();
            this.ToolbarsManager.Tools["ChartNotationsSubMenu"].SharedProps.Enabled = false;

        }
        private void DoLowerArchZoomMenuItem() {
            m_chartingControl.ChartView = EChartViewFlavor.LowerArch;
            CloseNotations();
            this.ToolbarsManager.Tools["ChartNotationsSubMenu"].SharedProps.Enabled = false;
        }
        private void DoULQuadZoomMenuItem() {
            m_chartingControl.ChartView = EChartViewFlavor.UpperLeftQuadrant;
            CloseNotations();
            this.ToolbarsManager.Tools["ChartNotationsSubMenu"].SharedProps.Enabled = false;
        }
        private void DoURQuadZoomMenuItem() {
            m_chartingControl.ChartView = EChartViewFlavor.UpperRightQuadrant;
            CloseNotations();
            this.ToolbarsManager.Tools["ChartNotationsSubMenu"].SharedProps.Enabled = false;
        }
        private void DoLLQuadZoomMenuItem() {
            m_chartingControl.ChartView = EChartViewFlavor.LowerLeftQuadrant;
            CloseNotations();
            this.ToolbarsManager.Tools["ChartNotationsSubMenu"].SharedProps.Enabled = false;
        }
        private void DoLRQuadZoomMenuItem() {
            m_chartingControl.ChartView = EChartViewFlavor.LowerRightQuadrant;
            CloseNotations();
            this.ToolbarsManager.Tools["ChartNotationsSubMenu"].SharedProps.Enabled = false;
        }
        /// <summary>
        /// Returning to the whole chart is the only zoom that re-enables the submenu, and only for
        /// a valid patient. ChartView must be Whole before OpenNotations runs, otherwise the
        /// notation display methods would return without building an overlay.
        /// </summary>
        private void DoZoomAllMenuItem() {
            this.ToolbarsManager.Tools["ChartNotationsSubMenu"].SharedProps.Enabled = m_selectedPatient.IsValid;

            int nIndex = this.ToolbarsManager.Tools.IndexOf("ViewChartNotationsMenuItem");
            StateButtonTool sbView = (StateButtonTool)this.ToolbarsManager.Tools[nIndex];
            nIndex = this.ToolbarsManager.Tools.IndexOf("AlwaysViewChartNotationsMenuItem");
            StateButtonTool sbAlways = (StateButtonTool)this.ToolbarsManager.Tools[nIndex];
            nIndex = this.ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
            StateButtonTool sbEdit = (StateButtonTool)this.ToolbarsManager.Tools[nIndex];
            this.ToolbarsManager.Tools["ChartNotationsSubMenu"].SharedProps.Enabled = m_selectedPatient.IsValid;
            m_chartingControl.ChartView = EChartViewFlavor.Whole;
            OpenNotations(sbEdit, sbView, sbAlways);
        }

        /// <summary>
        /// The left and right graphic chart arch views follow the same rule as the quadrant and
        /// arch zooms above.
        /// </summary>
        private void DoViewGraphicChartLeftZoom() {
            m_chartingControl.ChartView = EChartViewFlavor.RGCLeftArch;
            CloseNotations();
            this.ToolbarsManager.Tools["ChartNotationsSubMenu"].SharedProps.Enabled = false;
        }

        private void DoViewGraphicChartRightZoom() {
            m_chartingControl.ChartView = EChartViewFlavor.RGCRightArch;
            CloseNotations();
            this.ToolbarsManager.Tools["ChartNotationsSubMenu"].SharedProps.Enabled = false;
        }

        /// <summary>
        /// Without GenMisc_ChartSystem the filter keeps its current invalid-condition option and
        /// the request is dropped without a message.
        /// </summary>
        private void SetInvalidCondViewOption(EViewInvalidCondition eViewOption) {
            if (Password.CheckRights(Password.EPermission.GenMisc_ChartSystem)) {
                m_progressFilter.ViewInvalidCondition = eViewOption;
            }
        }

        /// <summary>
        /// Builds a read-only overlay in the whole-chart view. Any existing notation is unloaded
        /// and its toolbar closed before the replacement is made, so only one Notation exists at a
        /// time. The constructor call differs from DisplayNotationsToolbar's only in its last
        /// argument, and this path neither shows nor focuses the Notation.
        /// </summary>
        private void DisplayNotationsOnly() {
            if (m_chartingControl.ChartView != EChartViewFlavor.Whole)
                return;

            if (m_chartNotation != null) {
                m_chartNotation.UnloadStrokes();
                m_chartNotation.CloseToolbar(false);
                m_chartNotation = null;
            }

            m_chartNotation = new Notation(this, (Control)m_chartingControl, 0.65F, m_selectedPatient.PatientId, false);
        }

        /// <summary>
        /// Opens the editable overlay only in the 2D engine and only when the charting control's
        /// client area is over 100 pixels in both height and width. For example, a 640x80 chart
        /// fails the height test. On success selection and right-click are turned off, the old
        /// notation is replaced, and the new one is shown on top and focused.
        /// </summary>
        private void DisplayNotationsToolbar() {
            if (m_chartingControl.ChartView != EChartViewFlavor.Whole)
                return;

            if (m_chartingEngineMode == EEngineFlavor.EngineFlavor2D) {
                Size szGraphicChart = ((Rallato2DTeethControl)m_chartingControl).ClientSize;

                if (szGraphicChart.Height > 100) {
                    if ((((Rallato2DTeethControl)m_chartingControl).ClientSize.Width > 100)) {
                        m_chartingControl.SelectionEnabled = false;
                        m_chartingControl.RightClickEnabled = false;
                        if (m_chartNotation != null) {
                            m_chartNotation.UnloadStrokes();
                            m_chartNotation.CloseToolbar(false);
                            m_chartNotation = null;
                        }

                        m_chartNotation = new Notation(this, (Control)m_chartingControl, 0.65F, m_selectedPatient.PatientId, true);
                        m_chartNotation.Show();
                        m_chartNotation.TopMost = true;
                        m_chartNotation.SetFromNotation(false);
                        m_chartNotation.SetFocusToBoundControl();
                        return;
                    }
                }
            }

            // Reached in whole view when the overlay could not be opened, including any non-2D
            // engine. Edit is unchecked so the button does not show a mode that is not active.
            int nIndex = this.ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
            StateButtonTool sbEdit = (StateButtonTool)this.ToolbarsManager.Tools[nIndex];
            if (sbEdit.Checked) {
                sbEdit.Checked = false;
            }

            string strMessage = StringMgr.RallatoGetString(StringMgr.Module.Chart, "NotationsNotAvailable", "Chart Notations are not available when the graphic chart is too small to view.");
            string strCaption = StringMgr.RallatoGetString(@"PelneroDentalSystems", "Pelnero Dental Systems");
            RallatoMessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The clinical note is saved before the patient id goes to another program. If launching
        /// apptbook.exe fails, Appt.exe is tried with the same /ID argument; a failure for any
        /// other module gets no second attempt.
        /// </summary>
        private void SwitchToModule(string ModuleName) {
            ForceClinicalNoteSave();
            string cmdlin = "/ID" + m_selectedPatient.PatientId.ToString();
            if (!RallatoLauncherFuncs.LaunchPelneroApp(ModuleName, cmdlin) && ModuleName == "apptbook.exe")
                RallatoLauncherFuncs.LaunchPelneroApp("Appt.exe", cmdlin);
        }

        /// <summary>
        /// Switches to patientId without the picker; ChartForm_Load uses it for a command-line id.
        /// A different id first saves and closes notations while m_selectedPatient still holds the
        /// old patient, so strokes are stored under the old id. A zero id leaves the current
        /// patient selected. Otherwise the old patient's visit date is written, the new patient
        /// selected and notations reopened from the current button states.
        /// </summary>
        public void SetStartupPatient(int patientId) {
            RallatoTracer.StartTimer("SetStartupPatient");

            // save the notations if the patient is changing
            int nIndex = this.ToolbarsManager.Tools.IndexOf("ViewChartNotationsMenuItem");
            StateButtonTool sbView = (StateButtonTool)this.ToolbarsManager.Tools[nIndex];
            nIndex = this.ToolbarsManager.Tools.IndexOf("AlwaysViewChartNotationsMenuItem");
            StateButtonTool sbAlways = (StateButtonTool)this.ToolbarsManager.Tools[nIndex];
            nIndex = this.ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
            StateButtonTool sbEdit = (StateButtonTool)this.ToolbarsManager.Tools[nIndex];

            // For the same id nothing is closed here, though OpenNotations below still closes and
            // rebuilds the overlay.
            if (m_selectedPatient != null && m_selectedPatient.PatientId != patientId) {
                if (sbEdit != null) {
                    SaveNotations();
                }
                if (sbEdit != null || sbView != null || sbAlways != null) {
                    // Close current notation
                    CloseNotations();
                }
            }

            if (patientId != 0) {
                if (m_selectedPatient.PatientId != 0) {
                    LegacyFuncs.UpdateLastVisitDate(m_selectedPatient.PatientId);
                }
                m_selectedPatient.Select(patientId);

                OpenNotations(sbEdit, sbView, sbAlways);
            }
            RallatoTracer.StopTimer("Time Spent in SetStartupPatient");
        }

        /// <summary>
        /// Prepares the form for first display. It applies the layout (skipped in
        /// performance-enhancing mode), empties the proc code cache and toolbar captions, fills
        /// only the panes already open, and opens the image service. It also unchecks edit and
        /// publishes the window handle. Because edit is unchecked before SetStartupPatient runs, a
        /// command-line patient can never open the editing overlay at startup.
        /// </summary>
        private void ChartForm_Load(object sender, EventArgs e) {
            RallatoTracer.StartTimer("Load");

            if (!_inPerformanceEnchaningMode) {
                m_layoutManager.ApplyStarupLayout();
            }

            CachedProcCodes = new string[0];

            this.ToolbarsManager.Tools["PatientNameToolbarItem"].SharedProps.Caption = "";
            this.ToolbarsManager.Tools["PatientNameToolbarItem"].SharedProps.ToolTipText = "Patient Name";
            (this.ToolbarsManager.Tools["ProviderComboToolbarItem"] as ComboBoxTool).Text
                  = "";

            // Closed panes are not filled here; DoViewClinNotesWindowMenuItem fills the clinical
            // notes control when its pane is opened later.
            if (!DockManager.PaneFromKey(PRESENTERPANE_KEY).Closed) {
                ChartTxExplorerBar.SelectedPatient = m_selectedPatient;
            }
            if (!DockManager.PaneFromKey(CLINICALNOTESPANE_KEY).Closed) {
                clinicalNotesControl1.UseProvider = ChartUseProvider;
                clinicalNotesControl1.PatientProgressItems = m_selectedPatient.Progress.Items;
            }

            OpenImage();

            int nIndex = this.ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
            StateButtonTool sbEdit = (StateButtonTool)this.ToolbarsManager.Tools[nIndex];
            sbEdit.Checked = false;

            ShowImageItems(ImageIsInstalled);

            MMFactory mmf = MMFactory.Instance;
            // Reading Handle creates the native window if it does not exist yet; the value is
            // stored in the shared MMFactory instance under the "3dcharthandle" key.
            mmf.AddObject("3dcharthandle", this.Handle);

            int patientId = GetPatIdFromCommandLineArgs(System.Environment.GetCommandLineArgs());

            // Zero means no patient id was found, and the form opens with no patient.
            if (patientId != 0) {
                SetStartupPatient(patientId);
            }

            this.Activate();
            RallatoTracer.StopTimer("Time Spent in ChartForm.Load");

            if (_inPerformanceEnchaningMode) {
                // Closed once Load has returned, and enabled first: Mono ignores closing a disabled
                // form and fails closing a minimized one during its Load.
                this.BeginInvoke(new MethodInvoker(delegate { this.Enabled = true; this.Close(true); }));
            }
        }

        /// <summary>
        /// Tears down the overlay if one exists. With edit checked the strokes are saved for the
        /// current patient and the toolbar closed. Otherwise strokes are unloaded and the toolbar
        /// only marked as not displayed, with nothing saved. The field is then cleared and the form
        /// and its children repainted. With no overlay the call does nothing, so callers need no
        /// check of their own.
        /// </summary>
        private void CloseNotations() {
            if (m_chartNotation != null) {
                int nIndex = this.ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
                StateButtonTool sbEdit = (StateButtonTool)this.ToolbarsManager.Tools[nIndex];
                if (sbEdit.Checked == true) {
                    SaveNotations();
                    m_chartNotation.UnloadStrokes();
                    m_chartNotation.CloseToolbar(false);
                }
                else {
                    m_chartNotation.UnloadStrokes();
                    m_chartNotation.SetToolBarDisplayedStatus(false);
                }
                m_chartNotation = null;
                Invalidate(true);
            }
        }
        /// <summary>
        /// Writes strokes only when a valid patient and an overlay both exist. Strokes are keyed by
        /// the current PatientId, so callers must save before m_selectedPatient changes.
        /// </summary>
        public void SaveNotations() {
            if (m_selectedPatient != null && m_selectedPatient.IsValid) {
                if (m_chartNotation != null) {
                    m_chartNotation.SaveStrokes(m_selectedPatient.PatientId);
                }
            }
        }

        /// <summary>
        /// Closes any current overlay (saving it when edit is checked), then in the 2D engine picks
        /// one mode by priority: edit, then view, then always view. With view and always both
        /// checked, view wins and notations show whether or not a saved record exists. Always view
        /// needs edit unchecked and a successful ChartNotationRecord.Load. Other engines get no
        /// overlay.
        /// </summary>
        private void OpenNotations(StateButtonTool sbEdit, StateButtonTool sbView, StateButtonTool sbAlways) {
            CloseNotations();
            if (m_chartingEngineMode == EEngineFlavor.EngineFlavor2D) {
                if (sbEdit != null && sbEdit.Checked == true) {
                    m_chartingControl.SelectionEnabled = false;
                    m_chartingControl.RightClickEnabled = false;
                    // Edit mode starts with no teeth selected and an empty proc code cache, the
                    // same empty values ChartForm_Load sets.
                    m_chartingControl.SelectedToothPositions = new Int16[0];
                    CachedProcCodes = new string[0];
                    sbEdit.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
                    DisplayNotationsToolbar();
                } else if (sbView != null && sbView.Checked == true) {
                    m_chartingControl.SelectionEnabled = true;
                    m_chartingControl.RightClickEnabled = true;
                    sbView.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
                    DisplayNotationsOnly();
                } else if (sbAlways != null && sbAlways.Checked == true && sbEdit != null && sbEdit.Checked == false) {
                    ChartNotationRecord cnr = new ChartNotationRecord();
                    if (cnr.Load(m_selectedPatient.PatientId)) {
                        m_chartingControl.SelectionEnabled = true;
                        m_chartingControl.RightClickEnabled = true;
                        sbAlways.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
                        DisplayNotationsOnly();
                    }
                }
            }
        }

        /// <summary>
        /// Starts Guru with the current patient. Guru.dll must exist in the program directory and
        /// MVIsInstalled must return 1; a missing file, any other result or any exception shows the
        /// same install message. Patient data is sent only when MVStart succeeds and the patient id
        /// is positive. MVRestore runs whenever MVIsInstalled returned 1.
        /// </summary>
        private void LaunchGuruWithSelectedPatient() {
            try {
                bool boolGuruPresent = System.IO.File.Exists(RegFuncs.GetPelneroExePath() + @"Guru.dll");
                if (boolGuruPresent) {
                    int ret = Guru.GuruInterface.MVIsInstalled();
                    if (ret != 1) {
                        RallatoMessageBox.Show("Please install Guru", "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    } else {
                        GuruInterface.E_MV_ERROR err = GuruInterface.MVStart(IntPtr.Zero, null, 0);
                        if ((err == GuruInterface.E_MV_ERROR.MV_SUCCESS) && (m_selectedPatient != null) && m_selectedPatient.PatientId > 0) {
                            GuruInterface.MVPatientData pd = new GuruInterface.MVPatientData();
                            pd.LastName = m_selectedPatient.LastName;
                            pd.FirstName = m_selectedPatient.FirstName;
                            pd.MiddleName = m_selectedPatient.MiddleName;
                            pd.ID = m_selectedPatient.PatientId.ToString();
                            pd.Directory = RegFuncs.GetPelneroExePath() + @"Show\Temp\PATED\";
                            GuruInterface.MVSendPatient(pd);
                        }
                        GuruInterface.MVRestore();
                    }
                } else {
                    RallatoMessageBox.Show("Please install Guru", "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            } catch (System.Exception) {
                RallatoMessageBox.Show("Please install Guru", "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion


        #region Image Methods

        /// <summary>
        /// Recomputes enablement of the image menu items. bImageIsInitialized is true when either
        /// RallatoImage.Service.ImageIsUninitialized or ImageIsInitialized is true. The pane,
        /// toggle and setup items need only that flag; the patient-specific acquire, view and
        /// switch items also need a valid patient.
        /// </summary>
        private void SetImageRelatedMenuItemState() {
            bool bImageIsInitialized = RallatoImage.Service.ImageIsUninitialized || ImageIsInitialized;
            bool bValidStuff = bImageIsInitialized && m_selectedPatient.IsValid;
            bool bImageSelected = (m_ImagesSelected > 0);
            bool bToothSelected = (SelectedTeeth.Length > 0);

            SetImageRelatedMenuIcons();

            this.ToolbarsManager.Tools[VIEW_IMAGE_WINDOW_MENU_ITEM_KEY].SharedProps.Enabled = bImageIsInitialized;
            this.ToolbarsManager.Tools["ImageSubMenu"].SharedProps.Enabled = bValidStuff;
            this.ToolbarsManager.Tools["ImageAquireIntraoralMenuItem"].SharedProps.Enabled = bValidStuff;
            this.ToolbarsManager.Tools["ImageAquireXrayBySensorMenuItem"].SharedProps.Enabled = bValidStuff;
            this.ToolbarsManager.Tools["ImageAquireXrayByScannerMenuItem"].SharedProps.Enabled = bValidStuff;
            this.ToolbarsManager.Tools["ImageViewBySelectTeethMenuItem"].SharedProps.Enabled = bValidStuff;
            // Assigning teeth needs a valid patient, at least one selected image and at least one
            // selected tooth. With two images and no teeth selected it stays disabled while the
            // other patient items are enabled.
            this.ToolbarsManager.Tools["ImageAssignTeethToImagesMenuItem"].SharedProps.Enabled = !bValidStuff ? false : (bToothSelected && bImageSelected);
            this.ToolbarsManager.Tools["ImageToggleImagePaneMenuItem"].SharedProps.Enabled = bImageIsInitialized;
            this.ToolbarsManager.Tools["ImageSwitchToSubMenuItem"].SharedProps.Enabled = bValidStuff;
            this.ToolbarsManager.Tools["ImageSwitchEasyIntraoralMenuItem"].SharedProps.Enabled = bValidStuff;
            this.ToolbarsManager.Tools["ImageSwitchAdvIntraoralMenuItem"].SharedProps.Enabled = bValidStuff;
            this.ToolbarsManager.Tools["ImageSwitchCosmeticMenuItem"].SharedProps.Enabled = bValidStuff;
            this.ToolbarsManager.Tools["ImageSwitchVideoConfMenuItem"].SharedProps.Enabled = bValidStuff;
            this.ToolbarsManager.Tools["ImageSwitchMoviesMenuItem"].SharedProps.Enabled = bValidStuff;
            this.ToolbarsManager.Tools["ImageSwitchPatEdMenuItem"].SharedProps.Enabled = bValidStuff;
            this.ToolbarsManager.Tools["ImageSwitchSlideShowMenuItem"].SharedProps.Enabled = bValidStuff;
            this.ToolbarsManager.Tools["ImageSwitchDigitalXrayMenuItem"].SharedProps.Enabled = bValidStuff;
            this.ToolbarsManager.Tools["SetupImageMenuItem"].SharedProps.Enabled = bImageIsInitialized;
        }
        #endregion
    }
}

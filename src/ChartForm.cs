/*
 * Builds and wires the main chart window and handles the image service it hosts. Construction can
 * run hidden and minimized, or as a normal form. Either way InitializeChartForm connects one
 * shared Patient object to the progress notes, the paint filter and, later, the image service. It
 * also routes procedure events from the code list and the buttons to one handler and configures
 * toolbar tools by region, installed files and settings. When another launch of the program passes
 * a patient id, that id is parsed and made the current patient unless a modal dialog is open. The
 * image service is connected lazily, the first time imaging is requested, and the connection
 * supplies the window message id that WndProc watches for image refreshes.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;

using Pelnero.Tracing;

using Rallato.Shared;
using Rallato.Shared.Nondb;
using Rallato.Shared.Legacy;
using Rallato.Common;
using Rallato.POAssist;
using Rallato.PORep;
using Rallato.POAssist.Progress;

using Rallato.Controls;
using Rallato.Controls.ClinicalNotes;
using Rallato.Controls.ProgressNotes;
using Rallato.Controls.ProcButtons;
using Rallato.Controls.ProcCodeList;
using Rallato.Controls.Notation;
using Rallato.Controls.Tx;

using Rallato.Customizer;
using Rallato.Strings;

using Img.Control;
using Img.Image;

using Pelnero.SingleInstance;

namespace Rallato.Chart
{
	/// <summary>
	/// Main chart form containing:
	/// - Chart 2D and 3D,
	/// - Progress notes
	/// - Procedure buttons and procedure code list
	/// - Tx - Tx Plan, Treatment in Progress, and Completed Treatment tabs
	/// - Clinical Notes
	/// </summary>
	public partial class ChartForm : Form, ILayoutMananger, ICustomizable
	{
		private const string MainHelp = "Chart.chm";
		private const string DTXTERMShelp = "DTXTERMS.chm";
		private const int MINIMUM_WIDTH = 100;
		private const int MINIMUM_HEIGHT = 100;

		private const string CUST_VIEWBYPNFILTER_KEY = "VBYPF";
		private const string CUST_LASTAUTOSTATE_KEY = "LAutoS";
		private const string CUST_AUTOSTATE_KEY = "AutoS";
		private const string CUST_TOOLBAR_KEY = "TBM1.0";
		private const string CUST_FORMSIZENPOS_KEY = "SPS";
		private const string CUST_FORMSTATE_KEY = "SPS_STATE";
		private const string CUST_DOCKMGR_KEY = "UDM";
		private const string CUST_VIEWINVALIDCON_KEY = "ViewInvCond_1.0";
		private const string CUST_LAYOUT_TAGIDENTIFIER = "CustomizationLayoutTag";
		private const string CUST_ALLWAYS_VIEW_NOTATION = "AVN";


		private const string VIEW_PRESENTERPANE_KEY = "ViewPresenterWindowMenuItem";
		private const string CLINICALRECORD_KEY = "ClinicalRecordKey";

		/// <summary>
		/// Keys of tools in ToolbarsManager.Tools; each must match a tool defined on the toolbars
		/// manager, as the quadrant zoom keys do when their captions are relabelled for FDI
		/// numbering.
		/// </summary>
		internal const string SELECT_PAT_MENU_ITEM_KEY = "SelectPatMenuItem";
		internal const string CLEAR_PAT_MENU_ITEM_KEY = "ClearPatMenuItem";
		internal const string SWITCH_TO_MORE_INFORMATION_KEY = "SwitchToMoreInformation";
		internal const string CHANGE_PROV_MENU_ITEM_KEY = "ChangeProvMenuItem";
		internal const string PRINT_PROG_NOTES_WITH_CHART_MENU_ITEM_KEY = "PrintProgNotesWithChartMenuItem";
		internal const string PERIO_MENU_ITEM_KEY = "PerioMenuItem";
		internal const string VIEW_CLIN_NOTES_WINDOW_MENU_ITEM_KEY = "ViewClinNotesWindowMenuItem";
		internal const string VIEW_PROG_NOTES_WINDOW_MENU_ITEM_KEY = "ViewProgNotesWindowMenuItem";
		internal const string VIEW_IMAGE_WINDOW_MENU_ITEM_KEY = "ViewImageWindowMenuItem";
		internal const string VIEW_PROC_BTNS_WINDOW_MENU_ITEM_KEY = "ViewProcBtnsWindowMenuItem";
		internal const string VIEW_PROC_CODES_WINDOW_MENU_ITEM_KEY = "ViewProcCodesWindowMenuItem";
		internal const string ZOOM_ALL_MENU_ITEM_KEY = "ZoomAllMenuItem";
		internal const string UL_QUAD_ZOOM_MENU_ITEM_KEY = "ULQuadZoomMenuItem";
		internal const string LL_QUAD_ZOOM_MENU_ITEM_KEY = "LLQuadZoomMenuItem";
		internal const string UR_QUAD_ZOOM_MENU_ITEM_KEY = "URQuadZoomMenuItem";
		internal const string LR_QUAD_ZOOM_MENU_ITEM_KEY = "LRQuadZoomMenuItem";
		internal const string UPPER_ARCH_ZOOM_MENU_ITEM_KEY = "UpperArchZoomMenuItem";
		internal const string LOWER_ARCH_ZOOM_MENU_ITEM_KEY = "LowerArchZoomMenuItem";
		internal const string VIEW_GRAPHIC_CHART_LEFT_ZOOM_KEY = "ViewGraphicChartLeftZoom";
		internal const string VIEW_GRAPHIC_CHART_RIGHT_ZOOM_KEY = "ViewGraphicChartRightZoom";
		internal const string AUTO_STATE_BUTTON_KEY = "AutoStateButton";
		internal const string EXISTING_OTHER_STATE_BUTTON_KEY = "ExistingOtherStateButton";
		internal const string EXISTING_STATE_BUTTON_KEY = "ExistingStateButton";
		internal const string TREATMENT_PLAN_STATE_BUTTON_KEY = "TreatmentPlanStateButton";
		internal const string COMPLETED_STATE_BUTTON_KEY = "CompletedStateButton";
		internal const string SWITCH_TO_DOC_CENTER_KEY = "SwitchToDocCenterMenuItem";

		private const string PRESENTERPANE_KEY = "PresenterPane";
		private const string CLINICALNOTESPANE_KEY = "ClinicalNotesPane";
		private const string IMAGEPANE_KEY = "ImagePane";
		private const string PROGRESSNOTESPANE_KEY = "ProgressNotesPane";
		private const string CUST_CHARTDISPLAY_KEY = "CDispPref";
		private const string CUST_VOICEVERIFY_KEY = "CVoiceVerifyPref";

		/// <summary>
		/// Win32 system-command message and its minimize command, both checked in WndProc;
		/// ShowMinimized is the nCmdShow value WndProc passes to ShowWindow when a minimize command
		/// arrives.
		/// </summary>
		private const int WM_SYSCOMMAND = 0x0112;
		private const int SC_MINIMIZE = 0xF020;
		private const int ShowMinimized = 2;
		private const int RALLATO_CLREC_DESTROY = 3126;

		#region SHOW APP WINDOW STUFF
		[DllImport("user32.dll", CallingConvention = CallingConvention.Winapi)]
		public static extern IntPtr GetActiveWindow();


		[DllImport("user32.dll")]
		private static extern bool SetForegroundWindow(IntPtr hWnd);


		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern int GetWindowText(IntPtr hWnd, out STRINGBUFFER lpString, int nMaxCount);

		[DllImport("user32.dll", EntryPoint = "ShowWindow")]
		private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);


		[DllImport("user32.dll")]
		private static extern IntPtr GetLastActivePopup(IntPtr hWnd);

		[DllImport("user32.dll")]
		private static extern bool WinHelp(IntPtr hWndMain, string lpszHelp, uint uCommand, uint dwData);

		[DllImport("user32.dll")]
		static extern IntPtr FindWindow(String className, String windowName);

		[DllImport("User32.dll", EntryPoint = "SendMessageW", CallingConvention = CallingConvention.Winapi)]
		private static extern int SendMessage(IntPtr hwnd, int wMsg, int wparam, int lparam);

		[DllImport("gdi32.dll")]
		private static extern bool BitBlt(
			IntPtr hdcDest,		// Destination device context
			int nXDest,			// Destination X-coordinate
			int nYDest,			// Destination Y-coordinate
			int nWidth,			// Width
			int nHeight,		// Height
			IntPtr hdcSrc,		// Source device context
			int nXSrc,			// Source X-coordinate
			int nYSrc,			// Source Y-coordinate
			int dwRop			// Raster operation
			);
		#endregion SHOW APP WINDOW STUFF

		#region ChartForm Members
		/// <summary>
		/// The one Patient instance this form works with: ProgressNotes receives it, the paint
		/// filter is built from its progress items, and ConnectImage hands it to the image service.
		/// </summary>
		internal Patient m_selectedPatient = new Patient();
		private Rallato.Customizer.LayoutManager m_layoutManager;
		private HelpProvider m_helpProvider = new HelpProvider();
		
		private EEngineFlavor m_chartingEngineMode;

		/// <summary>
		/// The charting engine in use; ConnectImage gives this instance to the image service and
		/// hooks its SelectionChanged event, so the engine must be set before imaging is first
		/// opened.
		/// </summary>
		private IChartEngine m_chartingControl;
		/// <summary>
		/// Filter over the patient's progress items for chart painting, kept apart from
		/// m_progressFilter, which belongs to the ProgressNotes control and drives the filter menu
		/// items.
		/// </summary>
		private ProgressFilter m_chartPaintFilter;
		private EAutoStateButtons m_elastState = EAutoStateButtons.TreatementPlan;

		private ProgressFilter m_progressFilter;

		private IChartEngine m_teeth3dControl;
		internal IChartEngine m_teeth2dControl;

		private Notation m_chartNotation;

		private int m_notationState;

		private int m_ImageCount;
		private int m_ImagesSelected;
		/// <summary>
		/// Window message id taken from the image service in ConnectImage; WndProc compares every
		/// incoming message against it.
		/// </summary>
		private int m_ImgRefreshMsg;


		private Provider m_chartUseProvider = new Provider();
		private bool m_SettingStateButtonProgramatically;

		private string m_customizationKey = "Startup";

		private RallatoImageList m_ImagesSmall = new RallatoImageList();
		private RallatoImageList m_ImagesLarge = new RallatoImageList();
		private RallatoImageList m_ImgIndicators = new RallatoImageList();

		private bool m_ProcedureCodeListingBox_FirstKeyPressed = false;
		private int m_DefaultCaseNoteRecordID;
		private int m_DefaultCaseExpDateIndex;


		private bool m_SkipCloseVerify = false;
		private bool m_VerifyVoiceProcedurePost = true;

		private bool _doingPatientSelect;
		private ERallatoToothNumber m_RightClickedTooth;

		#endregion

		#region Member variables
		internal Rallato.Controls.ProgressNotes.ProgressNotes ProgressNotes;
		private Rallato.Controls.ProcCodeList.ProcCodeList ProcCodeList;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ToolbarsManager;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ChartForm_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ChartForm_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ChartForm_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ChartForm_Toolbars_Dock_Area_Bottom;
		private Rallato.Controls.Tx.TxExplorerBar ChartTxExplorerBar;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.IContainer components;
		private Infragistics.Win.UltraWinDock.UltraDockManager DockManager;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow4;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow3;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow6;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow8;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea2;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea4;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea11;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea12;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea5;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea3;
		private Infragistics.Win.UltraWinDock.UnpinnedTabArea _ChartFormUnpinnedTabAreaLeft;
		private Infragistics.Win.UltraWinDock.UnpinnedTabArea _ChartFormUnpinnedTabAreaTop;
		private Infragistics.Win.UltraWinDock.UnpinnedTabArea _ChartFormUnpinnedTabAreaBottom;
		private Infragistics.Win.UltraWinDock.UnpinnedTabArea _ChartFormUnpinnedTabAreaRight;
		private Infragistics.Win.UltraWinDock.AutoHideControl _ChartFormAutoHideControl;
		internal Rallato.Controls.ClinicalNotes.ClinicalNotesControl clinicalNotesControl1;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow2;
		internal Img.Control.ImagePane ImagePane;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea6;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea10;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea7;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea14;
		internal Rallato.Controls.ProcButtons.ProcButtons ProcButtons;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea8;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow7;
		#endregion Member variables

		#region InitChartForm

		/// <summary>
		/// Construct ChartForm AS hidden form for MFC performance improvements.
		/// </summary>
		/// <param name="inPerformanceEnchaningMode">Must be true</param>
		public ChartForm(bool inPerformanceEnchaningMode)
		{
			// Stored before anything else, because InitializeChartForm reads it to decide whether
			// to subscribe to the single-instance handoff.
			_inPerformanceEnchaningMode = inPerformanceEnchaningMode;

			//Before we do any painting, hide the form through various means
			Visible = false;
			Enabled = false;
			ShowInTaskbar = false;
			WindowState = FormWindowState.Minimized;

			// Hiding, disabling and minimizing happen before InitializeChartForm, so the form
			// stays out of sight and out of the taskbar while its controls are built.
			InitializeChartForm();
		}

		/// <summary>
		/// Leaves _inPerformanceEnchaningMode false, so the form is created visible and does
		/// subscribe to the next-instance handoff.
		/// </summary>
		public ChartForm()
		{
			InitializeChartForm();
		}

		/// <summary>
		/// Field initializers run before any constructor body, so this false default never
		/// overwrites the value the hidden-mode constructor assigns.
		/// </summary>
		private bool _inPerformanceEnchaningMode = false;
		private void InitializeChartForm()
		{
			//----------- Tracing ---------------------------------------------
			Pelnero.Tracing.RallatoTracer.StartTimer("Constructor");
			// Runs before InitializeComponent, so every control built afterwards sees FDI
			// numbering for a non-USA practice; the change is made on the cached practice object
			// and so holds for all of its readers.
			if (RallatoSysCache.Practice.BusinessRegion != EBusinessRuleRegion.USA)
			{
				RallatoSysCache.Practice.ToothNumberingSystem = EToothNumberingSystem.FDI;
			}
			//----------- Tracing ---------------------------------------------
			RallatoTracer.StartTimer("Initialize");
			InitializeComponent();
			RallatoTracer.StopTimer("Time Spent in ChartForm InitializeComponent");

			InitializeVoice();

			RallatoTracer.StartTimer("LayoutManager");
			// Created after InitializeComponent, because the layout manager is given this form
			// together with its finished controls.
			m_layoutManager = new Rallato.Customizer.LayoutManager(this, Password.GetLoggedUserId(), "Chart", RESERVED_LAYOUT_NAMES);
			RallatoTracer.StopTimer("Time spent in ChartForm's LayoutManager");
			// The file name is appended straight onto the returned path, so that path has to end
			// with a directory separator.
			m_helpProvider.HelpNamespace = RegFuncs.GetPelneroExePath() + "Chart.hlp";

			//Patient must be set before any other properties,
			//must be set before performing customization
			m_selectedPatient.InfoChangedEvent += new InfoChanged(this.OnPatientInfoChanged);
			// create EVENTHANDLER for provider InfoChanged EVENT
			m_chartUseProvider.InfoChangedEvent += new InfoChanged(this.chartUseProvider_InfoChangedEvent);

			//Setup event handlers for ProceduresButton click events
			ProcCodeList.ProcessProceduresEvent += new ProcessProcedures(ProcessProceduresEvent);
			
			// The procedure code list and the procedure buttons both raise into the same handler,
			// so procedures are processed in one place whichever control was used.
			ProcButtons.ProcessProceduresEvent += new ProcessProcedures(ProcessProceduresEvent);

			//Setup select et for progress notes
			ProgressNotes.SelectedPatient = m_selectedPatient;
			// The filter is read from ProgressNotes after its patient and flavor are set.
			// Modifications to it then reach Filter_FilterModifiedEvent.
			ProgressNotes.Flavor = ProgressNotes.EProgressFlavor.Options;
			m_progressFilter = ProgressNotes.Filter;
			m_progressFilter.FilterModifiedEvent += new FilterModified(this.Filter_FilterModifiedEvent);

			ChartTxExplorerBar.ParentModule = EPelneroModule.Chart;

			//Create ProgressFilter for the paint data
			m_chartPaintFilter = new ProgressFilter(m_selectedPatient.Progress.Items);

			//This is needed to have the chart initialized in the same way as with FGChart ActiveX control
			m_chartPaintFilter.SetToDefaultChartingState();
			// The menu items mirror the progress notes filter, not the separate paint filter
			// created just above.
			SetProgressFilterMenuItems(m_progressFilter);

			//Setup other progress note events
			ProgressNotes.ShowReferralStateChanged += new ProgressNotes.ShowReferralState(this.ShowReferralStateEvent);
			ProgressNotes.CheckForTPProcedureChanged += new ProgressNotes.CheckForTPProcedure(this.CheckForTPProcedureEvent);

			// setup provider combo box linkage 
			Infragistics.Win.UltraWinToolbars.UltraToolbar view_tb;
			StateButtonTool view_btn;

			string[] view_tb_names = { 
				"Pelnero Modules" , 
				"Chart Module", 
				"Chart Layouts",  
				"Charting" ,
				"Patient Information",
				"Image"
			};
			string[] view_btn_names = {
										  "ViewModulesToolbarMenuItem" ,
										  "ViewChartModuleToolbar" , 
										  "ViewLayoutsToolbarMenuItem" , 
										  "ViewChartingToolbarMenuItem" , 
										  "ViewPatInfoToolbarMenuItem" , 
										  "ViewImageToolbarMenuItem" 
									  };

			// Pairs a toolbar and its view button by index, so both arrays must stay the same
			// length and order. Each named tool must be a StateButtonTool. Each object gets the
			// other as its Tag, and the button's checked state starts from the toolbar's
			// visibility.
			for (int i = 0; i < view_tb_names.Length; ++i)
			{
				view_tb = ToolbarsManager.Toolbars[view_tb_names[i]];
				view_btn = ToolbarsManager.Tools[view_btn_names[i]] as StateButtonTool;

				view_tb.Tag = view_btn;
				view_btn.SharedProps.Tag = view_tb;
				view_btn.Checked = view_tb.Visible;
			}

			//The provider combo box "Chart Provider" is disabled until a patient is selected.
			ToolbarsManager.Tools["ProviderComboToolbarItem"].SharedProps.Enabled = false;

			//populate chart provider combo
			PopulateChartingProviderCombo();

			((ComboBoxTool)ToolbarsManager.Tools["ProviderComboToolbarItem"]).ToolValueChanged += new ToolEventHandler(ChartForm_ToolValueChanged);

			((ComboBoxTool)ToolbarsManager.Tools["ProviderComboToolbarItem"]).AfterToolCloseup += new ToolDropdownEventHandler(ChartForm_AfterToolCloseup);

			((ComboBoxTool)ToolbarsManager.Tools["ChartingProcedureCodes"]).AfterToolCloseup += new ToolDropdownEventHandler(ChartProcs_AfterToolCloseup);
			((ComboBoxTool)ToolbarsManager.Tools["ChartingProcedureCodes"]).ToolKeyPress += new ToolKeyPressEventHandler(ChartForm_ToolKeyPress);
			((ComboBoxTool)ToolbarsManager.Tools["ChartingProcedureCodes"]).AfterToolExitEditMode += new AfterToolExitEditModeEventHandler(ChartForm_AfterToolExitEditMode);
			((TextBoxTool)ToolbarsManager.Tools["ChartingProcedureCodes"]).CharacterCasing = CharacterCasing.Upper;
			((TextBoxTool)ToolbarsManager.Tools["ChartingProcedureCodes"]).MaxLength = 9;

			// The clinical record tool starts disabled. It is also hidden if either file is
			// missing from the process's current directory, because File.Exists resolves relative
			// names against that directory.
			ToolbarsManager.Tools[CLINICALRECORD_KEY].SharedProps.Enabled = false;
			if ((!File.Exists("clstart.exe")) || (!File.Exists("clrecord.dll")))
			{
				ToolbarsManager.Tools[CLINICALRECORD_KEY].SharedProps.Visible = false;

			}

			// The 2D engine is the starting engine, and its menu item is checked to match.
			SetChartingEngine(Rallato.Shared.EEngineFlavor.EngineFlavor2D);
			CheckMenuItem("View2DTeethMenuItem", true);

			//------------------------------------------------------------------
			// Patient Education
			//------------------------------------------------------------------
			SetupPatientEducation();

			//------------------------------------------------------------------
			// Image
			//------------------------------------------------------------------
			//----------- Tracing ---------------------------------------------
			RallatoTracer.StartTimer("Loading Toolbar images");
			//----------- Tracing ---------------------------------------------
			ResourceManager rm_small = new ResourceManager("Rallato.Chart.ToggleImagesSmall", Assembly.GetExecutingAssembly());
			m_ImagesSmall.Load(rm_small, Color.Silver);
			ResourceManager rm_large = new ResourceManager("Rallato.Chart.ToggleImagesLarge", Assembly.GetExecutingAssembly());
			m_ImagesLarge.Load(rm_large, Color.Silver);
			ResourceManager rm_indicators = new ResourceManager("Rallato.Chart.ImgIndicators", Assembly.GetExecutingAssembly());
			m_ImgIndicators.Load(rm_indicators, Color.Silver);
			//----------- Tracing ---------------------------------------------
			RallatoTracer.StopTimer("Loading Toolbar images");
			//-----------------------------------------------------------------

			//------------------------------------------------------------------
			// Initialize some other stuff
			//------------------------------------------------------------------
			this.SetPatientRelatedMenuItemState(false);

			// With auto charting state off, the toggle button starts pressed.
			if (!AutoChartingStateOn)
			{
				((StateButtonTool)ToolbarsManager.Tools["ToggleStateButton"]).Checked = true;
			}
			if (RallatoSysCache.Practice.BusinessRegion != EBusinessRuleRegion.USA)
			{
				// For non-USA practices the web tools are hidden unless the CANWebToolbar setting
				// is non-zero; the setting defaults to 0, so the tools are hidden when it is
				// absent.
				if (RegFuncs.GetAppSettingsInt("General", "CANWebToolbar", 0) == 0)
				{
					ToolbarsManager.Tools["SwitchToDxWebMenuItem"].SharedProps.ShowInCustomizer = false;
					ToolbarsManager.Tools["SwitchToDxWebMenuItem"].SharedProps.Visible = false;
					ToolbarsManager.Tools["SendRefByWebMenuItem"].SharedProps.ShowInCustomizer = false;
					ToolbarsManager.Tools["SendRefByWebMenuItem"].SharedProps.Visible = false;
				}

				// Scanner acquisition is hidden from both the toolbar and the customizer when the
				// image service reports a version below 4.5, for example 4.2.
				double imageVersion = RallatoImage.Service.ImageVersion;
				if (imageVersion < 4.5)
				{
					ToolbarsManager.Tools["ImageAquireXrayByScannerMenuItem"].SharedProps.ShowInCustomizer = false;
					ToolbarsManager.Tools["ImageAquireXrayByScannerMenuItem"].SharedProps.Visible = false;
				}
			}
			// Every non-USA practice reaches this branch, since numbering was forced to FDI above;
			// a USA practice reaches it only if it is already set to FDI.
			if (RallatoSysCache.Practice.ToothNumberingSystem == EToothNumberingSystem.FDI)
			{
				ToolbarsManager.Tools[UR_QUAD_ZOOM_MENU_ITEM_KEY].SharedProps.Caption = "Quandrant 10 Zoom";
				ToolbarsManager.Tools[UL_QUAD_ZOOM_MENU_ITEM_KEY].SharedProps.Caption = "Quandrant 20 Zoom";
				ToolbarsManager.Tools[LL_QUAD_ZOOM_MENU_ITEM_KEY].SharedProps.Caption = "Quandrant 30 Zoom";
				ToolbarsManager.Tools[LR_QUAD_ZOOM_MENU_ITEM_KEY].SharedProps.Caption = "Quandrant 40 Zoom";
			}
			// if launched to switch to Chart (and we're not pref'ed up) create the clinical record server thread
			if (!_inPerformanceEnchaningMode)
			{
				// Only a form built in normal mode takes over patient ids passed by later
				// launches; a hidden-mode form never subscribes.
				InstanceEnforcer.Enforcer.NextInstanceStarted += new Pelnero.SingleInstance.NextInstanceStartedEventHandler(Enforcer_NextInstanceStarted);
			}
			//----------- Tracing ---------------------------------------------
			
			ToolbarsManager.BeforeToolDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventHandler(SetNotationsToolbarOnBackground);
			this.Shown += new EventHandler(ChartForm_Shown);
			// The cursor is loaded from an embedded resource named relative to this type's
			// namespace, so Pick1.cur must stay embedded beside this class.
			this.Cursor = new Cursor(this.GetType(), "Pick1.cur");

			RallatoTracer.StopTimer("Time Spent in ChartForm constructor");
			//----------- Tracing ---------------------------------------------
		}

		void ChartForm_Shown(object sender, EventArgs e)
		{
			Pelnero.Tracing.RallatoTracer.WritePerformanceLine("Form Shown");
		}

		/// <summary>
		/// Handles another launch of the program. If a modal form is anywhere in the parent chain
		/// of the last active popup, the patient is left unchanged so the open dialog is not
		/// disturbed. The form is still brought to front whenever a popup handle is found.
		/// </summary>
		void Enforcer_NextInstanceStarted(Pelnero.SingleInstance.NextInstanceStartedEventArgs e)
		{
			IntPtr hActivePopup = ChartForm.GetLastActivePopup(this.Handle);
			if (hActivePopup != IntPtr.Zero)
			{
				Control c = Control.FromHandle(hActivePopup);
				if (c != null)
				{
					//see if the control is attached to a modal form
					bool isControlAttachedToModalForm = false;
					while (c != null)
					{
						if (c is Form && ((Form)c).Modal)
						{
							isControlAttachedToModalForm = true;
							break;
						}
						else
						{
							c = c.Parent;
						}
					}

					if (!isControlAttachedToModalForm)
					{
						// An id of 0 means no usable /ID argument was found, and the current
						// patient is kept.
						int patId = GetPatIdFromCommandLineArgs(e.args);
						if (patId != 0)
						{
							SetStartupPatient(patId);
						}
					}

				}
				// Runs whether or not the patient was switched, but only when GetLastActivePopup
				// returned a non-zero handle.
				this.BringToFront();
			}
		}

		/// <summary>
		/// Returns the patient id given by an /ID argument, or 0. Both "/ID 42" as two tokens and
		/// "/id42" as one token yield 42. Scanning runs from the last argument backward, so when
		/// /ID appears twice the later one wins.
		/// </summary>
		int GetPatIdFromCommandLineArgs(string[] args)
		{
			int patientId = 0;
			int i = args.Length;
			while (i-- > 0)
			{
				string arg = args[i].Trim();
				// Only the first three characters are compared, ignoring case, so any token that
				// starts with /ID matches. "/IDX" matches too, fails to parse and returns 0.
				if (String.Compare("/ID", 0, arg, 0, 3, true) == 0)
				{
					try
					{
						// A bare "/ID" takes the next argument as the number; otherwise the digits
						// after the prefix are parsed.
						if (arg.Length == 3 && i + 1 <= args.Length)
						{
							patientId = Convert.ToInt32(args[i + 1]);
						}
						else
						{
							patientId = Convert.ToInt32(arg.Substring(3));
						}
					}
					catch
					{
						// Convert throws before anything is assigned, so patientId stays 0. The
						// break below still ends the scan, so an earlier /ID argument is never
						// tried.
						Console.WriteLine("Unable to parse command line");
					}
					break;
				}
			}
			return patientId;
		}


		/// <summary>
		/// Copies the collection into an array so the array overload does the parsing.
		/// </summary>
		int GetPatIdFromCommandLineArgs(ReadOnlyCollection<string> args)
		{
			string[] stringArray = new string[args.Count];
			args.CopyTo(stringArray, 0);

			return GetPatIdFromCommandLineArgs(stringArray);
		}


		protected override void Dispose(bool disposing)
		{
			// HELP_QUIT is sent for this window before anything is disposed, on both the
			// disposing and non-disposing paths.
			WinHelp(this.Handle, "WINHELP.HLP", (uint)EWinHelpCommand.HELP_QUIT, 0);
			
			// Components are disposed only on the disposing path, while the help call above runs
			// on both paths.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Every message, including the ones handled here, is still passed on to base.WndProc at
		/// the end.
		/// </summary>
		protected override void WndProc(ref System.Windows.Forms.Message msg)
		{
			//message from ImageUniversal
			if (msg.Msg == this.m_ImgRefreshMsg)
			{
				// The message id comes from ConnectImage; a refresh is forwarded only while the
				// image service reports initialized.
				if (this.ImageIsInitialized)
				{
					RallatoImage.Service.RefreshImages(msg.WParam, msg.LParam);
				}
			}
			else if (msg.Msg == WM_SYSCOMMAND)
			{
				if (msg.WParam.ToInt32() == SC_MINIMIZE)
				{
					// The window is shown minimized at once, and base.WndProc then still processes
					// the same SC_MINIMIZE command.
					ShowWindow(this.Handle, ShowMinimized);
				}
			}

			base.WndProc(ref msg);

		}

		/// <summary>
		/// With patient education installed, the item is shown, enabled and offered in the
		/// customizer; otherwise it is hidden from both the toolbar and the customizer.
		/// </summary>
		private void SetupPatientEducation()
		{
			if (RallatoLauncherFuncs.IsPatientEducationInstalled())
			{
				ToolbarsManager.Tools["PatientEducationItem"].SharedProps.ShowInCustomizer = true;
				ToolbarsManager.Tools["PatientEducationItem"].SharedProps.Visible = true;
				ToolbarsManager.Tools["PatientEducationItem"].SharedProps.Enabled = true;
			}
			else
			{
				ToolbarsManager.Tools["PatientEducationItem"].SharedProps.ShowInCustomizer = false;
				ToolbarsManager.Tools["PatientEducationItem"].SharedProps.Visible = false;
			}
		}

		#endregion

		#region Image

		private bool ImageIsInstalled
		{
			get
			{
				return RallatoImage.Service.ImageIsInstalled;
			}
		}

		private bool ImageIsInitialized
		{
			get
			{
				return RallatoImage.Service.ImageIsInitialized;
			}
		}

		/// <summary>
		/// Reading this property can initialize and connect the image service through OpenImage, so
		/// it is not a side-effect-free check.
		/// </summary>
		internal bool CanDoImaging
		{
			get
			{
				return this.OpenImage();
			}
		}

		public void ImagesSelectedChanged(Object o, int imagesSelected)
		{
			m_ImagesSelected = imagesSelected;
			SetImageRelatedMenuItemState();
		}

		public void ViewBySelectedTeethChanged(Object o, bool viewBySelectedTeeth)
		{
			CheckMenuItem("ImageViewBySelectTeethMenuItem", viewBySelectedTeeth);
		}

		/// <summary>
		/// Each assignment refreshes the image-related menu icons, even when the count has not
		/// changed.
		/// </summary>
		private int ImageCount
		{
			get
			{
				return m_ImageCount;
			}
			set
			{
				m_ImageCount = value;
				SetImageRelatedMenuIcons();
			}
		}

		public void ImageCountChanged(Object o, int imageCount)
		{
			this.ImageCount = imageCount;
		}

		/// <summary>
		/// A pane that is missing from the dock manager counts as hidden, the same as a closed one.
		/// </summary>
		public bool ImagePaneHidden
		{
			get
			{
				DockablePaneBase imageDockablePane = DockManager.PaneFromKey("ImagePane");
				return imageDockablePane == null || imageDockablePane.Closed;
			}
		}

		/// <summary>
		/// Connects imaging lazily. Only an installed service that is still uninitialized gets the
		/// pane's Init and ConnectImage, so events are hooked once per initialization. An
		/// uninstalled service returns false without touching the pane.
		/// </summary>
		private bool OpenImage()
		{
			if (this.ImageIsInstalled)
			{
				if (RallatoImage.Service.ImageIsUninitialized)
				{
					this.ImagePane.Init();
					this.ConnectImage();

					if (this.ImageIsInitialized)
						this.SetImageRelatedMenuItemState();
				}
				return this.ImageIsInitialized;
			}
			return false;
		}

		/// <summary>
		/// Do all the required connection between ImageControl and ChartForm
		/// </summary>
		private void ConnectImage()
		{
			// If Init did not bring the service up, nothing is connected and m_ImgRefreshMsg keeps
			// its previous value.
			if (this.ImageIsInitialized)
			{
				this.m_ImgRefreshMsg = RallatoImage.Service.ImgRefreshMsg;
				RallatoImage.Service.Patient = this.m_selectedPatient;
				RallatoImage.Service.Chart = this.m_chartingControl;

				// Tooth selection on the current engine feeds the image service, and the service's
				// selection and view-by-teeth changes feed back into this form's menu state.
				this.m_chartingControl.SelectionChanged += new SelectionChangedHandler(this.ImageToothSelectionChanged);
				RallatoImage.Service.ImagesSelectedChanged += new RallatoImage.ImagesSelectedChangedHandler(this.ImagesSelectedChanged);
				RallatoImage.Service.ViewBySelectedTeethChanged += new RallatoImage.ViewBySelectedTeethChangedHandler(this.ViewBySelectedTeethChanged);

				this.CheckMenuItem("ImageViewBySelectTeethMenuItem", RallatoImage.Service.ViewBySelectedTeeth);
			}
		}

		/// <summary>
		/// Check for Image Service being initialized then do actual ShowImagePane
		/// </summary>
		private void DoShowImagePane()
		{
			// Goes through CanDoImaging, so the image service is initialized on first use before
			// the pane is shown.
			if (this.CanDoImaging)
			{
				this.ShowImagePane();
			}
		}

		private void ShowImagePane()
		{
			this.UnhideImagePane();
			this.ActivateImagePane();

			this.CheckMenuItem("ImageToggleImagePaneMenuItem", true);
		}

		/// <summary>
		/// Check for Image Service being initialized then do actual HideImagePane
		/// </summary>
		private void DoHideImagePane()
		{
			// Unlike showing, hiding never initializes the service; while it is uninitialized the
			// call does nothing.
			if (this.ImageIsInitialized)
				this.HideImagePane();
		}

		private void HideImagePane()
		{
			// The menu check is cleared only when the pane exists, so the menu and the pane's
			// state are changed together.
			DockablePaneBase imageDockablePane = DockManager.PaneFromKey("ImagePane");
			if (imageDockablePane != null)
			{
				imageDockablePane.Close();
				this.CheckMenuItem("ImageToggleImagePaneMenuItem", false);
			}
		}
		#endregion
	}
}

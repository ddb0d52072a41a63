namespace Rallato.Chart
{
	partial class ChartForm
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight);
			Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane();
			Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane2 = new Infragistics.Win.UltraWinDock.DockableControlPane();
			Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane3 = new Infragistics.Win.UltraWinDock.DockableControlPane();
			Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane2 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedBottom);
			Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane4 = new Infragistics.Win.UltraWinDock.DockableControlPane();
			Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane5 = new Infragistics.Win.UltraWinDock.DockableControlPane();
			Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane6 = new Infragistics.Win.UltraWinDock.DockableControlPane();
			Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane7 = new Infragistics.Win.UltraWinDock.DockableControlPane();
			Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane8 = new Infragistics.Win.UltraWinDock.DockableControlPane();
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Chart Main Menu");
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Chart Module");
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar3 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Chart Layouts");
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar4 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Pelnero Modules");
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar5 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Image");
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar6 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Patient Information");
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar7 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Charting");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("FileSubMenu");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("EditSubMenu");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ViewSubMenu");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ChartSubMenu");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool5 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ImageSubMenu");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool6 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("SwitchToSubMenu");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool7 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("SetupSubMenu");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool8 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("HelpSubMenu");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectPatMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearPatMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RefreshMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ChangeProvMenuItem");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool9 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("FilePrintSubMenu");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintProgNotesWithChartMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RefRecapMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RefSlipMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetupPrinterMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetRelatedRefMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SendRefByWebMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExitMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CopyMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CopyGraphicChartMenuItem");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool10 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ViewWindowsSubMenu");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ViewProgNotesWindowMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ViewClinNotesWindowMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ViewPresenterWindowMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ViewProcBtnsWindowMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ViewProcCodesWindowMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ViewImageWindowMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ViewPerioWindowMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ViewGraphicChartWindowMenuItem");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool11 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ViewToolbarsSubMenu");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewModulesToolbarMenuItem");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewChartModuleToolbar");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewLayoutsToolbarMenuItem");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewChartingToolbarMenuItem");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewPatInfoToolbarMenuItem");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewImageToolbarMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CustomizeToolbarsMenuItem");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool12 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ViewChartViewsSubMenu");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ViewWorkChartViewMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ViewFullScrChartViewMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool25 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ViewProgNotesViewMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ViewPresenterLayoutMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveCurrentLayoutMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ManageViewsMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool29 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RestoreDefaultStartupMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool30 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RestoreDefaultSystemMenuItem");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool13 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ViewZoomSubMenu");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool31 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ZoomAllMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool32 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UpperArchZoomMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool33 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LowerArchZoomMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool34 = new Infragistics.Win.UltraWinToolbars.ButtonTool("URQuadZoomMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool35 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ULQuadZoomMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool36 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LLQuadZoomMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool37 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LRQuadZoomMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool38 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ViewGraphicChartLeftZoom");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool39 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ViewGraphicChartRightZoom");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool7 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View2DTeethMenuItem");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool8 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ArchGraphicView");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool9 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("MouthGraphicView");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool10 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("PaintBySelectViewMenuItem");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool14 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("OptionsSubMenu");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool11 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("TreatmentPlanMenuItem");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool12 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewConditionsMenuItem");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool13 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("CompletedMenuItem");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool14 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewExistingMenuItem");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool15 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ExamsMenuItem");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool16 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ProcedureNotesMenuItem");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool17 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewClinicalNotesMenuItem");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool18 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ReferralsMenuItem");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool19 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewAllProgressNotesMenuItem");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool20 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewProgNotesByDateMenuItem");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool21 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewProgNotesByProviderMenuItem");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool22 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewProgNotesBySelectedTeethMenuItem");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool15 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ChartNotationsSubMenu");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool23 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewChartNotationsMenuItem");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool24 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("AlwaysViewChartNotationsMenuItem");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool25 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("EditChartNotationsMenuItem");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool16 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PrimPermMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool40 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrimPermChangeAllPrimMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool41 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrimPermChangeAllPermMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool42 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ChangeAllMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool43 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrimPermChangeSelectedMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool44 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SurfacePaintMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool45 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearSelectedTeethButton");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool46 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MedAlertsMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool47 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPatAlertsMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool48 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPatRefsMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool49 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToMoreInformation");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool50 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClinicalRecordKey");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool26 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ImageToggleImagePaneMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool51 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ImageAquireIntraoralMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool52 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ImageAquireXrayBySensorMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool53 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ImageAquireXrayByScannerMenuItem");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool27 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ImageViewBySelectTeethMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool54 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ImageAssignTeethToImagesMenuItem");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool17 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ImageSwitchToSubMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool55 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ImageSwitchEasyIntraoralMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool56 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ImageSwitchAdvIntraoralMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool57 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ImageSwitchCosmeticMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool58 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ImageSwitchVideoConfMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool59 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ImageSwitchMoviesMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool60 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ImageSwitchPatEdMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool61 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ImageSwitchSlideShowMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool62 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ImageSwitchDigitalXrayMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool63 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToLedgerMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool64 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToFamFileMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool65 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToApptsMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool66 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToOfficeManagerMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool67 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToQuickLettersMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool68 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToQuickLabelsMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool69 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToSendMsgMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool70 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToCCMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool71 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToOfficeJournalMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool72 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToDxWebMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool73 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchTopelneRolinkMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool74 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToTreatmentMgrMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool75 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToLCMgrMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool76 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPresenterMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool77 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToGuruMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool78 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TreatmentPlannerMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool79 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PerioMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool80 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPatPictMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool81 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToRxMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool82 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPatQuestMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool83 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToDocCenterMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool84 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PatientEducationItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool85 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetupProcBtnsMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool86 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetupChartColorsMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool87 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetupImageMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool88 = new Infragistics.Win.UltraWinToolbars.ButtonTool("VoiceProcSetup");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool28 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SetupViewWithExistingMenuItem");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool29 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SetupViewWithConditionsMenuItem");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool30 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SetupDoNotViewCondDiagMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool89 = new Infragistics.Win.UltraWinToolbars.ButtonTool("HelpContentsMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool90 = new Infragistics.Win.UltraWinToolbars.ButtonTool("HelpDentalTermsMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool91 = new Infragistics.Win.UltraWinToolbars.ButtonTool("HelpUsingHelpMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool92 = new Infragistics.Win.UltraWinToolbars.ButtonTool("HelpPelneroProfMenuItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool93 = new Infragistics.Win.UltraWinToolbars.ButtonTool("HelpAboutMenuItem");
			Infragistics.Win.UltraWinToolbars.LabelTool labelTool1 = new Infragistics.Win.UltraWinToolbars.LabelTool("PatientNameToolbarItem");
			Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool1 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("ProviderComboToolbarItem");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool31 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("AutoStateButton");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool32 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ToggleStateButton");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool33 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("TreatmentPlanStateButton");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool34 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("CompletedStateButton");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool35 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ExistingStateButton");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool36 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ExistingOtherStateButton");
			Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool2 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("ChartingProcedureCodes");
			this.DockManager = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
			this._ChartFormUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._ChartFormUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._ChartFormUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._ChartFormUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._ChartFormAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
			this.windowDockingArea4 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.dockableWindow3 = new Infragistics.Win.UltraWinDock.DockableWindow();
			this.dockableWindow4 = new Infragistics.Win.UltraWinDock.DockableWindow();
			this.dockableWindow2 = new Infragistics.Win.UltraWinDock.DockableWindow();
			this.windowDockingArea2 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
			this.dockableWindow6 = new Infragistics.Win.UltraWinDock.DockableWindow();
			this.dockableWindow7 = new Infragistics.Win.UltraWinDock.DockableWindow();
			this.dockableWindow8 = new Infragistics.Win.UltraWinDock.DockableWindow();
			this.windowDockingArea3 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.windowDockingArea5 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.windowDockingArea6 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.windowDockingArea7 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.windowDockingArea8 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.windowDockingArea10 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.windowDockingArea11 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.windowDockingArea12 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.windowDockingArea14 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.ProgressNotes = new Rallato.Controls.ProgressNotes.ProgressNotes();
			this.clinicalNotesControl1 = new Rallato.Controls.ClinicalNotes.ClinicalNotesControl();
			this.ChartTxExplorerBar = new Rallato.Controls.Tx.TxExplorerBar();
			this.label1 = new System.Windows.Forms.Label();
			this.ProcButtons = new Rallato.Controls.ProcButtons.ProcButtons();
			this.ProcCodeList = new Rallato.Controls.ProcCodeList.ProcCodeList();
			this.ImagePane = new Img.Control.ImagePane();
			this.ToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._ChartForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ChartForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ChartForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ChartForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			((System.ComponentModel.ISupportInitialize)(this.DockManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ToolbarsManager)).BeginInit();
			this.windowDockingArea4.SuspendLayout();
			this.windowDockingArea2.SuspendLayout();
			this.SuspendLayout();
			// 
			// DockManager
			// 
			dockableControlPane1.Control = this.ProcButtons;
			dockableControlPane1.Key = "ProcButtonsPane";
			dockableControlPane1.Text = "Procedure Buttons";
			dockableControlPane2.Control = this.ProcCodeList;
			dockableControlPane2.Key = "ProcCodesPane";
			dockableControlPane2.Text = "Procedure Codes";
			dockableControlPane3.Closed = true;
			dockableControlPane3.Control = this.ImagePane;
			dockableControlPane3.Key = "ImagePane";
			dockableControlPane3.Text = "Image";
			dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
			dockableControlPane1,
			dockableControlPane2,
			dockableControlPane3});
			dockAreaPane1.Size = new System.Drawing.Size(260, 0);
			dockableControlPane4.Control = this.ProgressNotes;
			dockableControlPane4.Key = "ProgressNotesPane";
			dockableControlPane4.Text = "Progress Notes";
			dockableControlPane5.Control = this.clinicalNotesControl1;
			dockableControlPane5.Key = "ClinicalNotesPane";
			dockableControlPane5.Text = "Clinical Notes";
			dockableControlPane6.Control = this.ChartTxExplorerBar;
			dockableControlPane6.Key = "PresenterPane";
			dockableControlPane6.Text = "Treatment Cases";
			dockableControlPane7.Closed = true;
			dockableControlPane7.Control = this.label1;
			dockableControlPane7.Key = "PerioPane";
			dockableControlPane7.Text = "Perio";
			dockableControlPane8.Closed = true;
			dockableControlPane8.Key = "GraphicChartPane";
			dockableControlPane8.Text = "Graphic Chart";
			dockAreaPane2.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
			dockableControlPane4,
			dockableControlPane5,
			dockableControlPane6,
			dockableControlPane7,
			dockableControlPane8});
			dockAreaPane2.Size = new System.Drawing.Size(0, 230);
			this.DockManager.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
			dockAreaPane1,
			dockAreaPane2});
			this.DockManager.HostControl = this;
			this.DockManager.PaneActivate += new Infragistics.Win.UltraWinDock.ControlPaneEventHandler(this.DockManager_PaneActivate);
			this.DockManager.PaneDeactivate += new Infragistics.Win.UltraWinDock.ControlPaneEventHandler(this.DockManager_PaneDeactivate);
			this.DockManager.PaneHidden += new Infragistics.Win.UltraWinDock.PaneHiddenEventHandler(this.DockManager_PaneHidden);
			// 
			// _ChartFormUnpinnedTabAreaLeft
			// 
			this._ChartFormUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this._ChartFormUnpinnedTabAreaLeft.Name = "_ChartFormUnpinnedTabAreaLeft";
			// 
			// _ChartFormUnpinnedTabAreaRight
			// 
			this._ChartFormUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
			this._ChartFormUnpinnedTabAreaRight.Name = "_ChartFormUnpinnedTabAreaRight";
			// 
			// _ChartFormUnpinnedTabAreaTop
			// 
			this._ChartFormUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
			this._ChartFormUnpinnedTabAreaTop.Name = "_ChartFormUnpinnedTabAreaTop";
			// 
			// _ChartFormUnpinnedTabAreaBottom
			// 
			this._ChartFormUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._ChartFormUnpinnedTabAreaBottom.Name = "_ChartFormUnpinnedTabAreaBottom";
			// 
			// _ChartFormAutoHideControl
			// 
			this._ChartFormAutoHideControl.Name = "_ChartFormAutoHideControl";
			// 
			// windowDockingArea4
			// 
			this.windowDockingArea4.Controls.Add(this.dockableWindow3);
			this.windowDockingArea4.Controls.Add(this.dockableWindow4);
			this.windowDockingArea4.Controls.Add(this.dockableWindow2);
			this.windowDockingArea4.Name = "windowDockingArea4";
			// 
			// dockableWindow3
			// 
			this.dockableWindow3.Controls.Add(this.ProcButtons);
			this.dockableWindow3.Name = "dockableWindow3";
			// 
			// ProcButtons
			// 
			this.ProcButtons.Name = "ProcButtons";
			this.ProcButtons.TabIndex = 1;
			// 
			// dockableWindow4
			// 
			this.dockableWindow4.Controls.Add(this.ProcCodeList);
			this.dockableWindow4.Name = "dockableWindow4";
			// 
			// ProcCodeList
			// 
			this.ProcCodeList.Name = "ProcCodeList";
			this.ProcCodeList.TabIndex = 2;
			// 
			// dockableWindow2
			// 
			this.dockableWindow2.Controls.Add(this.ImagePane);
			this.dockableWindow2.Name = "dockableWindow2";
			// 
			// ImagePane
			// 
			this.ImagePane.Name = "ImagePane";
			this.ImagePane.TabIndex = 3;
			// 
			// windowDockingArea2
			// 
			this.windowDockingArea2.Controls.Add(this.dockableWindow1);
			this.windowDockingArea2.Controls.Add(this.dockableWindow6);
			this.windowDockingArea2.Controls.Add(this.dockableWindow7);
			this.windowDockingArea2.Controls.Add(this.dockableWindow8);
			this.windowDockingArea2.Name = "windowDockingArea2";
			// 
			// dockableWindow1
			// 
			this.dockableWindow1.Controls.Add(this.ProgressNotes);
			this.dockableWindow1.Name = "dockableWindow1";
			// 
			// ProgressNotes
			// 
			this.ProgressNotes.Name = "ProgressNotes";
			this.ProgressNotes.TabIndex = 4;
			// 
			// dockableWindow6
			// 
			this.dockableWindow6.Controls.Add(this.clinicalNotesControl1);
			this.dockableWindow6.Name = "dockableWindow6";
			// 
			// clinicalNotesControl1
			// 
			this.clinicalNotesControl1.Name = "clinicalNotesControl1";
			this.clinicalNotesControl1.TabIndex = 5;
			// 
			// dockableWindow7
			// 
			this.dockableWindow7.Controls.Add(this.ChartTxExplorerBar);
			this.dockableWindow7.Name = "dockableWindow7";
			// 
			// ChartTxExplorerBar
			// 
			this.ChartTxExplorerBar.Name = "ChartTxExplorerBar";
			this.ChartTxExplorerBar.TabIndex = 6;
			// 
			// dockableWindow8
			// 
			this.dockableWindow8.Controls.Add(this.label1);
			this.dockableWindow8.Name = "dockableWindow8";
			// 
			// label1
			// 
			this.label1.Name = "label1";
			this.label1.TabIndex = 7;
			this.label1.Text = "The perio chart opens in the Perio module (Switch To, Perio).";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// windowDockingArea3
			// 
			this.windowDockingArea3.Name = "windowDockingArea3";
			// 
			// windowDockingArea5
			// 
			this.windowDockingArea5.Name = "windowDockingArea5";
			// 
			// windowDockingArea6
			// 
			this.windowDockingArea6.Name = "windowDockingArea6";
			// 
			// windowDockingArea7
			// 
			this.windowDockingArea7.Name = "windowDockingArea7";
			// 
			// windowDockingArea8
			// 
			this.windowDockingArea8.Name = "windowDockingArea8";
			// 
			// windowDockingArea10
			// 
			this.windowDockingArea10.Name = "windowDockingArea10";
			// 
			// windowDockingArea11
			// 
			this.windowDockingArea11.Name = "windowDockingArea11";
			// 
			// windowDockingArea12
			// 
			this.windowDockingArea12.Name = "windowDockingArea12";
			// 
			// windowDockingArea14
			// 
			this.windowDockingArea14.Name = "windowDockingArea14";
			// 
			// ToolbarsManager
			// 
			this.ToolbarsManager.DockWithinContainer = this;
			popupMenuTool1.SharedProps.Caption = "&File";
			popupMenuTool2.SharedProps.Caption = "&Edit";
			popupMenuTool3.SharedProps.Caption = "&View";
			popupMenuTool4.SharedProps.Caption = "&Chart";
			popupMenuTool5.SharedProps.Caption = "&Image";
			popupMenuTool6.SharedProps.Caption = "&Switch To";
			popupMenuTool7.SharedProps.Caption = "Set&up";
			popupMenuTool8.SharedProps.Caption = "&Help";
			buttonTool1.SharedProps.Caption = "&Select Patient...";
			buttonTool2.SharedProps.Caption = "&Clear Patient";
			buttonTool3.SharedProps.Caption = "&Refresh";
			buttonTool4.SharedProps.Caption = "Change &Provider...";
			popupMenuTool9.SharedProps.Caption = "P&rint";
			buttonTool5.SharedProps.Caption = "Progress Notes with &Chart...";
			buttonTool6.SharedProps.Caption = "Referral &Recap...";
			buttonTool7.SharedProps.Caption = "Referral &Slip...";
			buttonTool8.SharedProps.Caption = "Printer Set&up...";
			buttonTool9.SharedProps.Caption = "Set Related Re&ferral...";
			buttonTool10.SharedProps.Caption = "Send Referral by &Web...";
			buttonTool11.SharedProps.Caption = "E&xit";
			buttonTool12.SharedProps.Caption = "&Copy Progress Notes";
			buttonTool13.SharedProps.Caption = "Copy &Graphic Chart";
			popupMenuTool10.SharedProps.Caption = "&Windows";
			buttonTool14.SharedProps.Caption = "&Progress Notes";
			buttonTool15.SharedProps.Caption = "&Clinical Notes";
			buttonTool16.SharedProps.Caption = "&Treatment Cases";
			buttonTool17.SharedProps.Caption = "Procedure &Buttons";
			buttonTool18.SharedProps.Caption = "Procedure C&odes";
			buttonTool19.SharedProps.Caption = "&Image";
			buttonTool20.SharedProps.Caption = "P&erio";
			buttonTool21.SharedProps.Caption = "&Graphic Chart";
			popupMenuTool11.SharedProps.Caption = "&Toolbars";
			stateButtonTool1.SharedProps.Caption = "Pelnero &Modules";
			stateButtonTool2.SharedProps.Caption = "&Chart Module";
			stateButtonTool3.SharedProps.Caption = "Chart &Layouts";
			stateButtonTool4.SharedProps.Caption = "C&harting";
			stateButtonTool5.SharedProps.Caption = "&Patient Information";
			stateButtonTool6.SharedProps.Caption = "&Image";
			buttonTool22.SharedProps.Caption = "&Customize...";
			popupMenuTool12.SharedProps.Caption = "Chart &Layouts";
			buttonTool23.SharedProps.Caption = "&Work Chart";
			buttonTool24.SharedProps.Caption = "&Full Screen Chart";
			buttonTool25.SharedProps.Caption = "&Progress Notes";
			buttonTool26.SharedProps.Caption = "P&lanner";
			buttonTool27.SharedProps.Caption = "&Save Current Layout...";
			buttonTool28.SharedProps.Caption = "&Manage Layouts...";
			buttonTool29.SharedProps.Caption = "Restore S&tartup Layout";
			buttonTool30.SharedProps.Caption = "Restore S&ystem Layout";
			popupMenuTool13.SharedProps.Caption = "&Zoom";
			buttonTool31.SharedProps.Caption = "&All";
			buttonTool32.SharedProps.Caption = "&Upper Arch";
			buttonTool33.SharedProps.Caption = "&Lower Arch";
			buttonTool34.SharedProps.Caption = "Upper &Right Quadrant";
			buttonTool35.SharedProps.Caption = "Upper L&eft Quadrant";
			buttonTool36.SharedProps.Caption = "Lower Le&ft Quadrant";
			buttonTool37.SharedProps.Caption = "Lower Ri&ght Quadrant";
			buttonTool38.SharedProps.Caption = "Left &Side";
			buttonTool39.SharedProps.Caption = "Right S&ide";
			stateButtonTool7.SharedProps.Caption = "&2D Teeth";
			stateButtonTool7.OptionSetKey = "ChartEngine";
			stateButtonTool8.SharedProps.Caption = "&Arch Graphic";
			stateButtonTool8.OptionSetKey = "ChartEngine";
			stateButtonTool9.SharedProps.Caption = "&Mouth Graphic";
			stateButtonTool9.OptionSetKey = "ChartEngine";
			stateButtonTool10.SharedProps.Caption = "Paint by Progress Notes &View";
			popupMenuTool14.SharedProps.Caption = "Progress Notes &Filter";
			stateButtonTool11.SharedProps.Caption = "&Treatment Plan";
			stateButtonTool12.SharedProps.Caption = "&Conditions";
			stateButtonTool13.SharedProps.Caption = "C&ompleted";
			stateButtonTool14.SharedProps.Caption = "&Existing";
			stateButtonTool15.SharedProps.Caption = "E&xams";
			stateButtonTool16.SharedProps.Caption = "&Procedure Notes";
			stateButtonTool17.SharedProps.Caption = "C&linical Notes";
			stateButtonTool18.SharedProps.Caption = "&Referrals";
			stateButtonTool19.SharedProps.Caption = "View &All";
			stateButtonTool20.SharedProps.Caption = "By &Date...";
			stateButtonTool21.SharedProps.Caption = "By Pro&vider...";
			stateButtonTool22.SharedProps.Caption = "By &Selected Teeth";
			popupMenuTool15.SharedProps.Caption = "&Notations";
			stateButtonTool23.SharedProps.Caption = "&View Notations";
			stateButtonTool24.SharedProps.Caption = "&Always View Notations";
			stateButtonTool25.SharedProps.Caption = "&Edit Notations";
			popupMenuTool16.SharedProps.Caption = "&Primary/Permanent";
			buttonTool40.SharedProps.Caption = "Change All to &Primary";
			buttonTool41.SharedProps.Caption = "Change All to P&ermanent";
			buttonTool42.SharedProps.Caption = "&Toggle All";
			buttonTool43.SharedProps.Caption = "Toggle &Selected Teeth";
			buttonTool44.SharedProps.Caption = "Edit &Surface Painting...";
			buttonTool45.SharedProps.Caption = "&Clear Selected Teeth";
			buttonTool46.SharedProps.Caption = "&Medical Alerts...";
			buttonTool47.SharedProps.Caption = "Patient &Alerts...";
			buttonTool48.SharedProps.Caption = "Patient &Referrals...";
			buttonTool49.SharedProps.Caption = "More &Information...";
			buttonTool50.SharedProps.Caption = "Clinical Rec&ord...";
			stateButtonTool26.SharedProps.Caption = "&Image Window";
			buttonTool51.SharedProps.Caption = "Acquire &Intraoral Image";
			buttonTool52.SharedProps.Caption = "Acquire X-ray by &Sensor";
			buttonTool53.SharedProps.Caption = "Acquire X-ray by S&canner";
			stateButtonTool27.SharedProps.Caption = "&View by Selected Teeth";
			buttonTool54.SharedProps.Caption = "&Assign Teeth to Images";
			popupMenuTool17.SharedProps.Caption = "S&witch To";
			buttonTool55.SharedProps.Caption = "&Intraoral";
			buttonTool56.SharedProps.Caption = "&Advanced Intraoral";
			buttonTool57.SharedProps.Caption = "&Cosmetic Imaging";
			buttonTool58.SharedProps.Caption = "&Video Conference";
			buttonTool59.SharedProps.Caption = "&Movies";
			buttonTool60.SharedProps.Caption = "&Patient Education";
			buttonTool61.SharedProps.Caption = "&Slide Show";
			buttonTool62.SharedProps.Caption = "&Digital X-ray";
			buttonTool63.SharedProps.Caption = "&Ledger";
			buttonTool64.SharedProps.Caption = "&Family File";
			buttonTool65.SharedProps.Caption = "&Appointment Book";
			buttonTool66.SharedProps.Caption = "&Office Manager";
			buttonTool67.SharedProps.Caption = "Quick L&etters";
			buttonTool68.SharedProps.Caption = "Quick La&bels";
			buttonTool69.SharedProps.Caption = "Send &Message...";
			buttonTool70.SharedProps.Caption = "&Continuing Care";
			buttonTool71.SharedProps.Caption = "Office &Journal";
			buttonTool72.SharedProps.Caption = "&Web";
			buttonTool73.SharedProps.Caption = "Pelnero Lin&k";
			buttonTool74.SharedProps.Caption = "&Treatment Manager";
			buttonTool75.SharedProps.Caption = "La&b Case Manager";
			buttonTool76.SharedProps.Caption = "&Presenter";
			buttonTool77.SharedProps.Caption = "Patient E&ducation (Guru)";
			buttonTool78.SharedProps.Caption = "Treatment Pla&nner";
			buttonTool79.SharedProps.Caption = "Pe&rio";
			buttonTool80.SharedProps.Caption = "Patient P&icture";
			buttonTool81.SharedProps.Caption = "R&x";
			buttonTool82.SharedProps.Caption = "&Questionnaire";
			buttonTool83.SharedProps.Caption = "Document &Center";
			buttonTool84.SharedProps.Caption = "Patient Ed&ucation";
			buttonTool85.SharedProps.Caption = "&Procedure Buttons...";
			buttonTool86.SharedProps.Caption = "Chart &Display...";
			buttonTool87.SharedProps.Caption = "&Image...";
			buttonTool88.SharedProps.Caption = "&Voice Procedures...";
			buttonTool88.SharedProps.Enabled = false;
			buttonTool88.SharedProps.ShowInCustomizer = false;
			buttonTool88.SharedProps.Visible = false;
			stateButtonTool28.SharedProps.Caption = "Invalid Conditions with &Existing Work";
			stateButtonTool28.OptionSetKey = "InvalidConditions";
			stateButtonTool29.SharedProps.Caption = "Invalid Conditions with &Conditions";
			stateButtonTool29.OptionSetKey = "InvalidConditions";
			stateButtonTool30.SharedProps.Caption = "&Do Not Show Invalid Conditions";
			stateButtonTool30.OptionSetKey = "InvalidConditions";
			buttonTool89.SharedProps.Caption = "&Contents";
			buttonTool90.SharedProps.Caption = "&Dental Terms";
			buttonTool91.SharedProps.Caption = "&Using Help";
			buttonTool92.SharedProps.Caption = "Pelnero &Professor";
			buttonTool93.SharedProps.Caption = "&About Chart...";
			labelTool1.SharedProps.ToolTipText = "Patient Name";
			comboBoxTool1.SharedProps.Caption = "Chart Provider";
			comboBoxTool1.SharedProps.Width = 90;
			comboBoxTool1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			stateButtonTool31.SharedProps.Caption = "&Auto";
			stateButtonTool31.Checked = true;
			stateButtonTool32.SharedProps.Caption = "&Toggle";
			stateButtonTool32.OptionSetKey = "ChartingState";
			stateButtonTool33.SharedProps.Caption = "Treatment &Plan";
			stateButtonTool33.OptionSetKey = "ChartingState";
			stateButtonTool33.Checked = true;
			stateButtonTool34.SharedProps.Caption = "&Completed";
			stateButtonTool34.OptionSetKey = "ChartingState";
			stateButtonTool35.SharedProps.Caption = "&Existing";
			stateButtonTool35.OptionSetKey = "ChartingState";
			stateButtonTool36.SharedProps.Caption = "Existing &Other";
			stateButtonTool36.OptionSetKey = "ChartingState";
			comboBoxTool2.SharedProps.Caption = "Procedure Codes";
			comboBoxTool2.SharedProps.Visible = false;
			comboBoxTool2.SharedProps.Width = 90;
			this.ToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
			popupMenuTool1,
			popupMenuTool2,
			popupMenuTool3,
			popupMenuTool4,
			popupMenuTool5,
			popupMenuTool6,
			popupMenuTool7,
			popupMenuTool8,
			buttonTool1,
			buttonTool2,
			buttonTool3,
			buttonTool4,
			popupMenuTool9,
			buttonTool5,
			buttonTool6,
			buttonTool7,
			buttonTool8,
			buttonTool9,
			buttonTool10,
			buttonTool11,
			buttonTool12,
			buttonTool13,
			popupMenuTool10,
			buttonTool14,
			buttonTool15,
			buttonTool16,
			buttonTool17,
			buttonTool18,
			buttonTool19,
			buttonTool20,
			buttonTool21,
			popupMenuTool11,
			stateButtonTool1,
			stateButtonTool2,
			stateButtonTool3,
			stateButtonTool4,
			stateButtonTool5,
			stateButtonTool6,
			buttonTool22,
			popupMenuTool12,
			buttonTool23,
			buttonTool24,
			buttonTool25,
			buttonTool26,
			buttonTool27,
			buttonTool28,
			buttonTool29,
			buttonTool30,
			popupMenuTool13,
			buttonTool31,
			buttonTool32,
			buttonTool33,
			buttonTool34,
			buttonTool35,
			buttonTool36,
			buttonTool37,
			buttonTool38,
			buttonTool39,
			stateButtonTool7,
			stateButtonTool8,
			stateButtonTool9,
			stateButtonTool10,
			popupMenuTool14,
			stateButtonTool11,
			stateButtonTool12,
			stateButtonTool13,
			stateButtonTool14,
			stateButtonTool15,
			stateButtonTool16,
			stateButtonTool17,
			stateButtonTool18,
			stateButtonTool19,
			stateButtonTool20,
			stateButtonTool21,
			stateButtonTool22,
			popupMenuTool15,
			stateButtonTool23,
			stateButtonTool24,
			stateButtonTool25,
			popupMenuTool16,
			buttonTool40,
			buttonTool41,
			buttonTool42,
			buttonTool43,
			buttonTool44,
			buttonTool45,
			buttonTool46,
			buttonTool47,
			buttonTool48,
			buttonTool49,
			buttonTool50,
			stateButtonTool26,
			buttonTool51,
			buttonTool52,
			buttonTool53,
			stateButtonTool27,
			buttonTool54,
			popupMenuTool17,
			buttonTool55,
			buttonTool56,
			buttonTool57,
			buttonTool58,
			buttonTool59,
			buttonTool60,
			buttonTool61,
			buttonTool62,
			buttonTool63,
			buttonTool64,
			buttonTool65,
			buttonTool66,
			buttonTool67,
			buttonTool68,
			buttonTool69,
			buttonTool70,
			buttonTool71,
			buttonTool72,
			buttonTool73,
			buttonTool74,
			buttonTool75,
			buttonTool76,
			buttonTool77,
			buttonTool78,
			buttonTool79,
			buttonTool80,
			buttonTool81,
			buttonTool82,
			buttonTool83,
			buttonTool84,
			buttonTool85,
			buttonTool86,
			buttonTool87,
			buttonTool88,
			stateButtonTool28,
			stateButtonTool29,
			stateButtonTool30,
			buttonTool89,
			buttonTool90,
			buttonTool91,
			buttonTool92,
			buttonTool93,
			labelTool1,
			comboBoxTool1,
			stateButtonTool31,
			stateButtonTool32,
			stateButtonTool33,
			stateButtonTool34,
			stateButtonTool35,
			stateButtonTool36,
			comboBoxTool2});
			popupMenuTool1.Tools.AddToolRange(new string[] {
			"SelectPatMenuItem",
			"ClearPatMenuItem",
			"RefreshMenuItem",
			"ChangeProvMenuItem",
			"FilePrintSubMenu",
			"SetupPrinterMenuItem",
			"SetRelatedRefMenuItem",
			"SendRefByWebMenuItem",
			"ExitMenuItem"});
			popupMenuTool1.Tools["FilePrintSubMenu"].InstanceProps.IsFirstInGroup = true;
			popupMenuTool1.Tools["SetRelatedRefMenuItem"].InstanceProps.IsFirstInGroup = true;
			popupMenuTool1.Tools["ExitMenuItem"].InstanceProps.IsFirstInGroup = true;
			popupMenuTool2.Tools.AddToolRange(new string[] {
			"CopyMenuItem",
			"CopyGraphicChartMenuItem"});
			popupMenuTool3.Tools.AddToolRange(new string[] {
			"ViewWindowsSubMenu",
			"ViewToolbarsSubMenu",
			"ViewChartViewsSubMenu",
			"ViewZoomSubMenu",
			"View2DTeethMenuItem",
			"ArchGraphicView",
			"MouthGraphicView",
			"PaintBySelectViewMenuItem",
			"OptionsSubMenu"});
			popupMenuTool3.Tools["ViewZoomSubMenu"].InstanceProps.IsFirstInGroup = true;
			popupMenuTool3.Tools["View2DTeethMenuItem"].InstanceProps.IsFirstInGroup = true;
			popupMenuTool3.Tools["OptionsSubMenu"].InstanceProps.IsFirstInGroup = true;
			popupMenuTool4.Tools.AddToolRange(new string[] {
			"ChartNotationsSubMenu",
			"PrimPermMenuItem",
			"SurfacePaintMenuItem",
			"ClearSelectedTeethButton",
			"MedAlertsMenuItem",
			"SwitchToPatAlertsMenuItem",
			"SwitchToPatRefsMenuItem",
			"SwitchToMoreInformation",
			"ClinicalRecordKey"});
			popupMenuTool4.Tools["MedAlertsMenuItem"].InstanceProps.IsFirstInGroup = true;
			popupMenuTool5.Tools.AddToolRange(new string[] {
			"ImageToggleImagePaneMenuItem",
			"ImageAquireIntraoralMenuItem",
			"ImageAquireXrayBySensorMenuItem",
			"ImageAquireXrayByScannerMenuItem",
			"ImageViewBySelectTeethMenuItem",
			"ImageAssignTeethToImagesMenuItem",
			"ImageSwitchToSubMenuItem"});
			popupMenuTool5.Tools["ImageAquireIntraoralMenuItem"].InstanceProps.IsFirstInGroup = true;
			popupMenuTool5.Tools["ImageViewBySelectTeethMenuItem"].InstanceProps.IsFirstInGroup = true;
			popupMenuTool5.Tools["ImageSwitchToSubMenuItem"].InstanceProps.IsFirstInGroup = true;
			popupMenuTool6.Tools.AddToolRange(new string[] {
			"SwitchToLedgerMenuItem",
			"SwitchToFamFileMenuItem",
			"SwitchToApptsMenuItem",
			"SwitchToOfficeManagerMenuItem",
			"SwitchToQuickLettersMenuItem",
			"SwitchToQuickLabelsMenuItem",
			"SwitchToSendMsgMenuItem",
			"SwitchToCCMenuItem",
			"SwitchToOfficeJournalMenuItem",
			"SwitchToDxWebMenuItem",
			"SwitchTopelneRolinkMenuItem",
			"SwitchToTreatmentMgrMenuItem",
			"SwitchToLCMgrMenuItem",
			"SwitchToPresenterMenuItem",
			"SwitchToGuruMenuItem",
			"TreatmentPlannerMenuItem",
			"PerioMenuItem",
			"SwitchToPatPictMenuItem",
			"SwitchToRxMenuItem",
			"SwitchToPatQuestMenuItem",
			"SwitchToDocCenterMenuItem",
			"PatientEducationItem"});
			popupMenuTool6.Tools["TreatmentPlannerMenuItem"].InstanceProps.IsFirstInGroup = true;
			popupMenuTool7.Tools.AddToolRange(new string[] {
			"SetupProcBtnsMenuItem",
			"SetupChartColorsMenuItem",
			"SetupImageMenuItem",
			"VoiceProcSetup",
			"SetupViewWithExistingMenuItem",
			"SetupViewWithConditionsMenuItem",
			"SetupDoNotViewCondDiagMenuItem"});
			popupMenuTool7.Tools["SetupViewWithExistingMenuItem"].InstanceProps.IsFirstInGroup = true;
			popupMenuTool8.Tools.AddToolRange(new string[] {
			"HelpContentsMenuItem",
			"HelpDentalTermsMenuItem",
			"HelpUsingHelpMenuItem",
			"HelpPelneroProfMenuItem",
			"HelpAboutMenuItem"});
			popupMenuTool8.Tools["HelpAboutMenuItem"].InstanceProps.IsFirstInGroup = true;
			popupMenuTool9.Tools.AddToolRange(new string[] {
			"PrintProgNotesWithChartMenuItem",
			"RefRecapMenuItem",
			"RefSlipMenuItem"});
			popupMenuTool10.Tools.AddToolRange(new string[] {
			"ViewProgNotesWindowMenuItem",
			"ViewClinNotesWindowMenuItem",
			"ViewPresenterWindowMenuItem",
			"ViewProcBtnsWindowMenuItem",
			"ViewProcCodesWindowMenuItem",
			"ViewImageWindowMenuItem",
			"ViewPerioWindowMenuItem",
			"ViewGraphicChartWindowMenuItem"});
			popupMenuTool11.Tools.AddToolRange(new string[] {
			"ViewModulesToolbarMenuItem",
			"ViewChartModuleToolbar",
			"ViewLayoutsToolbarMenuItem",
			"ViewChartingToolbarMenuItem",
			"ViewPatInfoToolbarMenuItem",
			"ViewImageToolbarMenuItem",
			"CustomizeToolbarsMenuItem"});
			popupMenuTool11.Tools["CustomizeToolbarsMenuItem"].InstanceProps.IsFirstInGroup = true;
			popupMenuTool12.Tools.AddToolRange(new string[] {
			"ViewWorkChartViewMenuItem",
			"ViewFullScrChartViewMenuItem",
			"ViewProgNotesViewMenuItem",
			"ViewPresenterLayoutMenuItem",
			"SaveCurrentLayoutMenuItem",
			"ManageViewsMenuItem",
			"RestoreDefaultStartupMenuItem",
			"RestoreDefaultSystemMenuItem"});
			popupMenuTool12.Tools["SaveCurrentLayoutMenuItem"].InstanceProps.IsFirstInGroup = true;
			popupMenuTool12.Tools["RestoreDefaultStartupMenuItem"].InstanceProps.IsFirstInGroup = true;
			popupMenuTool13.Tools.AddToolRange(new string[] {
			"ZoomAllMenuItem",
			"UpperArchZoomMenuItem",
			"LowerArchZoomMenuItem",
			"URQuadZoomMenuItem",
			"ULQuadZoomMenuItem",
			"LLQuadZoomMenuItem",
			"LRQuadZoomMenuItem",
			"ViewGraphicChartLeftZoom",
			"ViewGraphicChartRightZoom"});
			popupMenuTool13.Tools["UpperArchZoomMenuItem"].InstanceProps.IsFirstInGroup = true;
			popupMenuTool13.Tools["URQuadZoomMenuItem"].InstanceProps.IsFirstInGroup = true;
			popupMenuTool13.Tools["ViewGraphicChartLeftZoom"].InstanceProps.IsFirstInGroup = true;
			popupMenuTool14.Tools.AddToolRange(new string[] {
			"TreatmentPlanMenuItem",
			"ViewConditionsMenuItem",
			"CompletedMenuItem",
			"ViewExistingMenuItem",
			"ExamsMenuItem",
			"ProcedureNotesMenuItem",
			"ViewClinicalNotesMenuItem",
			"ReferralsMenuItem",
			"ViewAllProgressNotesMenuItem",
			"ViewProgNotesByDateMenuItem",
			"ViewProgNotesByProviderMenuItem",
			"ViewProgNotesBySelectedTeethMenuItem"});
			popupMenuTool14.Tools["ViewAllProgressNotesMenuItem"].InstanceProps.IsFirstInGroup = true;
			popupMenuTool15.Tools.AddToolRange(new string[] {
			"ViewChartNotationsMenuItem",
			"AlwaysViewChartNotationsMenuItem",
			"EditChartNotationsMenuItem"});
			popupMenuTool16.Tools.AddToolRange(new string[] {
			"PrimPermChangeAllPrimMenuItem",
			"PrimPermChangeAllPermMenuItem",
			"ChangeAllMenuItem",
			"PrimPermChangeSelectedMenuItem"});
			popupMenuTool17.Tools.AddToolRange(new string[] {
			"ImageSwitchEasyIntraoralMenuItem",
			"ImageSwitchAdvIntraoralMenuItem",
			"ImageSwitchCosmeticMenuItem",
			"ImageSwitchVideoConfMenuItem",
			"ImageSwitchMoviesMenuItem",
			"ImageSwitchPatEdMenuItem",
			"ImageSwitchSlideShowMenuItem",
			"ImageSwitchDigitalXrayMenuItem"});
			ultraToolbar1.IsMainMenuBar = true;
			ultraToolbar2.DockedRow = 1;
			ultraToolbar3.DockedRow = 1;
			ultraToolbar4.DockedRow = 2;
			ultraToolbar5.DockedRow = 2;
			ultraToolbar6.DockedRow = 3;
			ultraToolbar7.DockedRow = 4;
			this.ToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
			ultraToolbar1,
			ultraToolbar2,
			ultraToolbar3,
			ultraToolbar4,
			ultraToolbar5,
			ultraToolbar6,
			ultraToolbar7});
			ultraToolbar1.Tools.AddToolRange(new string[] {
			"FileSubMenu",
			"EditSubMenu",
			"ViewSubMenu",
			"ChartSubMenu",
			"ImageSubMenu",
			"SwitchToSubMenu",
			"SetupSubMenu",
			"HelpSubMenu"});
			ultraToolbar2.Tools.AddToolRange(new string[] {
			"SelectPatMenuItem",
			"ClearPatMenuItem",
			"RefreshMenuItem",
			"PrintProgNotesWithChartMenuItem",
			"ZoomAllMenuItem",
			"UpperArchZoomMenuItem",
			"LowerArchZoomMenuItem",
			"View2DTeethMenuItem",
			"ArchGraphicView",
			"MouthGraphicView"});
			ultraToolbar2.Tools["ZoomAllMenuItem"].InstanceProps.IsFirstInGroup = true;
			ultraToolbar2.Tools["View2DTeethMenuItem"].InstanceProps.IsFirstInGroup = true;
			ultraToolbar3.Tools.AddToolRange(new string[] {
			"ViewWorkChartViewMenuItem",
			"ViewFullScrChartViewMenuItem",
			"ViewProgNotesViewMenuItem",
			"ViewPresenterLayoutMenuItem"});
			ultraToolbar4.Tools.AddToolRange(new string[] {
			"SwitchToLedgerMenuItem",
			"SwitchToFamFileMenuItem",
			"SwitchToApptsMenuItem",
			"SwitchToOfficeManagerMenuItem",
			"SwitchToQuickLettersMenuItem",
			"SwitchToOfficeJournalMenuItem",
			"SwitchToTreatmentMgrMenuItem",
			"SwitchToDxWebMenuItem"});
			ultraToolbar5.Tools.AddToolRange(new string[] {
			"ImageToggleImagePaneMenuItem",
			"ImageAquireIntraoralMenuItem",
			"ImageAquireXrayBySensorMenuItem",
			"ImageAquireXrayByScannerMenuItem",
			"ImageViewBySelectTeethMenuItem",
			"ImageAssignTeethToImagesMenuItem",
			"ImageSwitchToSubMenuItem"});
			ultraToolbar6.Tools.AddToolRange(new string[] {
			"PatientNameToolbarItem",
			"ProviderComboToolbarItem",
			"MedAlertsMenuItem",
			"SwitchToPatAlertsMenuItem",
			"SwitchToPatPictMenuItem",
			"SwitchToPatRefsMenuItem",
			"SwitchToPatQuestMenuItem",
			"SwitchToRxMenuItem",
			"TreatmentPlannerMenuItem",
			"PerioMenuItem",
			"SwitchToDocCenterMenuItem",
			"SwitchToMoreInformation",
			"ClinicalRecordKey",
			"PatientEducationItem"});
			ultraToolbar6.Tools["MedAlertsMenuItem"].InstanceProps.IsFirstInGroup = true;
			ultraToolbar7.Tools.AddToolRange(new string[] {
			"AutoStateButton",
			"ToggleStateButton",
			"TreatmentPlanStateButton",
			"CompletedStateButton",
			"ExistingStateButton",
			"ExistingOtherStateButton",
			"ChartingProcedureCodes",
			"ClearSelectedTeethButton"});
			ultraToolbar7.Tools["ToggleStateButton"].InstanceProps.IsFirstInGroup = true;
			ultraToolbar7.Tools["ChartingProcedureCodes"].InstanceProps.IsFirstInGroup = true;
			this.ToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager_ToolClick);
			this.ToolbarsManager.ToolbarModified += new Infragistics.Win.UltraWinToolbars.ToolbarModifiedEventHandler(this.ToolbarsManager_ToolbarModified);
			// 
			// _ChartForm_Toolbars_Dock_Area_Left
			// 
			this._ChartForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._ChartForm_Toolbars_Dock_Area_Left.Name = "_ChartForm_Toolbars_Dock_Area_Left";
			this._ChartForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.ToolbarsManager;
			// 
			// _ChartForm_Toolbars_Dock_Area_Right
			// 
			this._ChartForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._ChartForm_Toolbars_Dock_Area_Right.Name = "_ChartForm_Toolbars_Dock_Area_Right";
			this._ChartForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.ToolbarsManager;
			// 
			// _ChartForm_Toolbars_Dock_Area_Bottom
			// 
			this._ChartForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._ChartForm_Toolbars_Dock_Area_Bottom.Name = "_ChartForm_Toolbars_Dock_Area_Bottom";
			this._ChartForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ToolbarsManager;
			// 
			// _ChartForm_Toolbars_Dock_Area_Top
			// 
			this._ChartForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._ChartForm_Toolbars_Dock_Area_Top.Name = "_ChartForm_Toolbars_Dock_Area_Top";
			this._ChartForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.ToolbarsManager;
			// 
			// ChartForm
			// 
			this.ClientSize = new System.Drawing.Size(1016, 702);
			this.Controls.Add(this._ChartFormAutoHideControl);
			this.Controls.Add(this.windowDockingArea4);
			this.Controls.Add(this.windowDockingArea2);
			this.Controls.Add(this.windowDockingArea3);
			this.Controls.Add(this.windowDockingArea5);
			this.Controls.Add(this.windowDockingArea6);
			this.Controls.Add(this.windowDockingArea7);
			this.Controls.Add(this.windowDockingArea8);
			this.Controls.Add(this.windowDockingArea10);
			this.Controls.Add(this.windowDockingArea11);
			this.Controls.Add(this.windowDockingArea12);
			this.Controls.Add(this.windowDockingArea14);
			this.Controls.Add(this._ChartFormUnpinnedTabAreaLeft);
			this.Controls.Add(this._ChartFormUnpinnedTabAreaRight);
			this.Controls.Add(this._ChartFormUnpinnedTabAreaTop);
			this.Controls.Add(this._ChartFormUnpinnedTabAreaBottom);
			this.Controls.Add(this._ChartForm_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._ChartForm_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._ChartForm_Toolbars_Dock_Area_Bottom);
			this.Controls.Add(this._ChartForm_Toolbars_Dock_Area_Top);
			this.Name = "ChartForm";
			this.Text = "Pelnero Patient Chart";
			this.Closed += new System.EventHandler(this.ChartForm_Closed);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChartForm_FormClosing);
			this.Load += new System.EventHandler(this.ChartForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.DockManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ToolbarsManager)).EndInit();
			this.windowDockingArea4.ResumeLayout(false);
			this.windowDockingArea2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}

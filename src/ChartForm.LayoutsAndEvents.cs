/*
 * Saves and restores the chart window's customizable layout and keeps its menus, docked panes and
 * focus in step with the selected patient, the progress filter and the charting control.
 * GetSaveSetting and RefreshMenuItems serve the customizer, and FinalizeLayout pushes the current
 * patient into whichever panes are open. Event handlers mirror filter, pane and selection changes
 * into menu check and enabled states, and shared fields such as m_RightClickedTooth,
 * CachedProcCodes and HowCalled carry state between paired handlers. The remaining members capture
 * the chart as a bitmap, build the tooth context menu, wire up voice support, run toolbar commands
 * by key and confirm closing.
 */
#region Using Directives
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

using Rallato.Shared;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Mouth;

using Rallato.PORep;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;
using Rallato.Chart.DisplaySetup;
using Rallato.Chart.SelectForms;
using Rallato.Controls.ProgressNotes;
using Customize = Rallato.Customizer;
using Rallato.Controls;
using Rallato.Controls.Tx;
using Rallato.Controls.ClinicalNotes;

using Img.Control;
using Img.Image;
using Rallato.Shared.Nondb;
using Rallato.Shared.Forms;
using Rallato.Shared.Legacy;
#endregion Using Directives

namespace Rallato.Chart
{
	public partial class ChartForm : Form, Customize.ILayoutMananger, Customize.ICustomizable
	{
		#region Customizer Support

		/// <summary>
		/// Always stores the toolbar and dock manager layouts. For any customization type other
		/// than EOnlyLayout it also stores the form position, size and state, several view options,
		/// the voice-verify flag and the display theme. The collection is returned as object for
		/// the customizer to persist.
		/// </summary>
		public object GetSaveSetting(Customize.CustomizationInfo CustInfo)
		{
			Customize.CustomizerCollection custcol = new Customize.CustomizerCollection();

			custcol.AddUltraToolbarManager(CUST_TOOLBAR_KEY, ToolbarsManager);
			custcol.AddUltraDockManager(CUST_DOCKMGR_KEY, DockManager);

			if (CustInfo.Type != Customize.ECustomizationType.EOnlyLayout)
			{
				custcol.AddFormPosAndSize(CUST_FORMSIZENPOS_KEY, this);
				custcol.AddFormState(CUST_FORMSTATE_KEY, this);

				// These values are read back from live menu check states and fields, so they
				// reflect what is on screen at save time.
				custcol.AddItem(CUST_VIEWINVALIDCON_KEY, m_progressFilter.ViewInvalidCondition);
				custcol.AddItem(CUST_VIEWBYPNFILTER_KEY, MenuItemIsChecked("PaintBySelectViewMenuItem"));
				custcol.AddItem(CUST_LASTAUTOSTATE_KEY, m_elastState);
				custcol.AddItem(CUST_AUTOSTATE_KEY, 
					MenuItemIsChecked(AUTO_STATE_BUTTON_KEY));

				custcol.AddItem(CUST_ALLWAYS_VIEW_NOTATION,
					MenuItemIsChecked("AlwaysViewChartNotationsMenuItem"));

				custcol.AddItem(CUST_VOICEVERIFY_KEY, m_VerifyVoiceProcedurePost);

				// The theme is built fresh and filled from the registry, so what is saved is the
				// stored theme, not any unsaved in-memory theme object.
				DisplayTheme currentTheme = new DisplayTheme();
				currentTheme.LoadRegistrySettings();

				custcol.AddItem(CUST_CHARTDISPLAY_KEY, currentTheme);
			}

			return custcol;
		}

		public string LookupKey
		{
			get { return m_customizationKey; }
			set { m_customizationKey = value; }
		}

		public bool VerifyBeforeVoicePost
		{
			get { return m_VerifyVoiceProcedurePost; }
		}

		/// <summary>
		/// Syncs the layout entries under the views submenu with layoutNames without touching other
		/// items. Example: existing layout tools A and B with new names B and C removes A, keeps B
		/// and adds C. A duplicate name makes Dictionary.Add throw in the first loop, before any
		/// tool has changed, and the catch only writes to the console.
		/// </summary>
		public void RefreshMenuItems(string[] layoutNames)
		{
			Dictionary<string, string> newLayoutHash = new Dictionary<string, string>();
			ArrayList oldLayouts = new ArrayList();
			
			try
			{
				PopupMenuTool viewsMenu =(PopupMenuTool)ToolbarsManager.Tools["ViewChartViewsSubMenu"];
				foreach (string layout in layoutNames)
				{
					newLayoutHash.Add(layout, layout);
				}

				foreach (ToolBase tool in viewsMenu.Tools)
				{
					// Only tools tagged as saved layouts are compared. Matches are removed from
					// the dictionary, so it ends up holding only the names that still need a
					// button.
					if (tool.SharedProps.Tag == CUST_LAYOUT_TAGIDENTIFIER)
					{
						if (!newLayoutHash.ContainsKey(tool.Key))
						{
							oldLayouts.Add(tool.Key);
						}
						else
						{
							newLayoutHash.Remove(tool.Key);
						}
					}
				}

				// Removal runs after the loop because removing inside the foreach would change the
				// collection being enumerated.
				foreach (string oldLayout in oldLayouts)
				{
					ToolbarsManager.Tools.Remove(viewsMenu.Tools[oldLayout]);
				}

				// Every new button is inserted at this same index, so each one lands just above
				// the save item and ahead of the ones inserted before it.
				int newindex = viewsMenu.Tools["SaveCurrentLayoutMenuItem"].Index;

				foreach (string layout in newLayoutHash.Values)
				{
					ButtonTool newbutton = new ButtonTool(layout);
					newbutton.SharedProps.Caption = layout;
					newbutton.SharedProps.Enabled = true;
					newbutton.SharedProps.Visible = true;
					newbutton.SharedProps.Tag = CUST_LAYOUT_TAGIDENTIFIER;
					
					// The tool must exist in the manager's root collection before InsertTool can
					// place it in the submenu by key.
					ToolbarsManager.Tools.Add(newbutton);
					viewsMenu.Tools.InsertTool(newindex, layout);

				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("Error rebuilding custom layout menus : " + ex.Message);
			}
		}

		/// <summary>
		/// Hands the current patient only to panes that exist and are open, and clears closed ones
		/// so they hold no patient data. Clinical notes also needs a valid patient. The image
		/// service gets the patient only when imaging is installed, but ShowImageItems runs either
		/// way to show or hide the image items.
		/// </summary>
		public void FinalizeLayout()
		{
			DockablePaneBase pane = DockManager.PaneFromKey(PRESENTERPANE_KEY);
			if (pane != null && !pane.Closed)
			{
				ChartTxExplorerBar.SelectedPatient = m_selectedPatient;
			}
			else
			{
				ChartTxExplorerBar.SelectedPatient = null;
			}

			pane = DockManager.PaneFromKey(CLINICALNOTESPANE_KEY);
			if (pane != null && !pane.Closed && m_selectedPatient.IsValid)
			{
				clinicalNotesControl1.PatientProgressItems = m_selectedPatient.Progress.Items;
				clinicalNotesControl1.UseProvider = this.m_chartUseProvider;
			}
			else
			{
				clinicalNotesControl1.PatientProgressItems = null;
				clinicalNotesControl1.UseProvider = null;
			}

			if (ImageIsInstalled)
			{
				RallatoImage.Service.Patient = m_selectedPatient;
			}
			ShowImageItems(ImageIsInstalled);
		}

		#region event handers

		private void Filter_FilterModifiedEvent(ProgressFilter filter, POAEventArgs e)
		{
			this.SetProgressFilterMenuItems(filter);
		}

		private void ShowReferralStateEvent( bool show, ProgressNotes sender)
		{
			this.CheckMenuItem("ReferralsMenuItem", show);
		}

		private void CheckForTPProcedureEvent(bool procedureChanged, ProgressNotes sender)
		{
			// Does nothing unless a procedure changed. Otherwise ResetTreatmentPlanIcons gets true
			// exactly when the 4 bit of the patient icon status is set.
			if (procedureChanged)
			{
				if ((m_selectedPatient.GetPatientIconsStatus & 4L) == 0)
				{
					ResetTreatmentPlanIcons(false);
				}
				else
				{
					ResetTreatmentPlanIcons(true);
				}
			}
		}

		#endregion event handerls

		/// <summary>
		/// Mirrors the filter into the menu check marks. A date range counts as active unless it
		/// spans MinValue to MaxValue, so FromDate MinValue with any earlier ToDate still checks
		/// the by-date item.
		/// </summary>
		private void SetProgressFilterMenuItems(ProgressFilter filter)
		{
			CheckMenuItem("TreatmentPlanMenuItem", filter.ViewTreatementPlan);
			CheckMenuItem("ViewConditionsMenuItem",filter.ViewConditions);
			CheckMenuItem("CompletedMenuItem",	filter.ViewCompletedWork );
			CheckMenuItem("ViewExistingMenuItem",filter.ViewExistingWork);
			CheckMenuItem("ExamsMenuItem", filter.ViewExams);
			CheckMenuItem("ProcedureNotesMenuItem", filter.ViewProgressNotes);
			CheckMenuItem("ViewClinicalNotesMenuItem", filter.ViewClinicalNotes);


			if (filter.ToDate == DateTime.MaxValue && filter.FromDate == DateTime.MinValue)
			{
				CheckMenuItem("ViewProgNotesByDateMenuItem", false);
			}
			else
			{
				CheckMenuItem("ViewProgNotesByDateMenuItem", true);
			}

			if (filter.ViewProviders != null)
			{
				CheckMenuItem("ViewProgNotesByProviderMenuItem", true);
			}
			else
			{
				CheckMenuItem("ViewProgNotesByProviderMenuItem", false);
			}

			if (filter.ViewBySelectedTeeth != null)
			{
				CheckMenuItem("ViewProgNotesBySelectedTeethMenuItem", true);
			}
			else
			{
				CheckMenuItem("ViewProgNotesBySelectedTeethMenuItem", false);
			}
 
			// Only the item matching the current value is checked here. A value outside these
			// three cases checks none.
			switch(filter.ViewInvalidCondition)
			{
				case EViewInvalidCondition.DoNotView:
					CheckMenuItem("SetupDoNotViewCondDiagMenuItem", true);
					break;
				case EViewInvalidCondition.ViewWithConditions:
					CheckMenuItem("SetupViewWithConditionsMenuItem", true);
					break;
				case EViewInvalidCondition.ViewWithExisting:
					CheckMenuItem("SetupViewWithExistingMenuItem", true);
					break;
			}
			// Reads back the three check states set just above, so this must stay after them. The
			// view-all item is checked only when no date, provider or tooth filter is active.
			if (!MenuItemIsChecked("ViewProgNotesByDateMenuItem") && !MenuItemIsChecked("ViewProgNotesByProviderMenuItem") &&
				!MenuItemIsChecked("ViewProgNotesBySelectedTeethMenuItem"))
			{
				CheckMenuItem("ViewAllProgressNotesMenuItem", true);
				return;
			}
			
			CheckMenuItem("ViewAllProgressNotesMenuItem", false);
		}

		#endregion Customizer Support

		#region format
		/// <summary>
		/// Copies the pixels the charting control is currently showing into a new bitmap the size
		/// of its client area, using BitBlt between the control's device context and the bitmap's.
		/// Both HDCs are released before their Graphics objects are disposed. The caller owns the
		/// returned image. Returns null when there is no charting control.
		/// </summary>
		public Image GetChartImage()
		{
			if(this.m_chartingControl != null)
			{
				UserControl chart = (UserControl)this.m_chartingControl;

				Graphics g = chart.CreateGraphics();

				Image chartImage = new Bitmap(chart.ClientRectangle.Width, chart.ClientRectangle.Height, g);
				Graphics imageGraphics = Graphics.FromImage(chartImage);

				IntPtr hdc=g.GetHdc();
				IntPtr hdc2=imageGraphics.GetHdc();
				BitBlt(hdc2, 0, 0, chart.ClientRectangle.Width, chart.ClientRectangle.Height, hdc, 0, 0, (int)CopyPixelOperation.SourceCopy);
				g.ReleaseHdc(hdc);
				imageGraphics.ReleaseHdc(hdc2);
				g.Dispose();
				imageGraphics.Dispose();

				return chartImage;
			}
			else
			{
				return null;
			}
		}
		#endregion

		/// <summary>
		/// The charting control must be a UserControl for this cast, as in the other handlers that
		/// cast it.
		/// </summary>
		private void ChartProcs_AfterToolCloseup(object sender, Infragistics.Win.UltraWinToolbars.ToolDropdownEventArgs e)
		{
			//Assign focus back to chart
			((UserControl)this.m_chartingControl).Focus();
		}

		private void ChartForm_AfterToolCloseup(object sender, Infragistics.Win.UltraWinToolbars.ToolDropdownEventArgs e)
		{
			//Assign focus back to chart
			((UserControl)this.m_chartingControl).Focus();
		}

		/// <summary>
		/// The combo's value is a user id string, and the user found for it becomes the chart's
		/// provider.
		/// </summary>
		private void ChartForm_ToolValueChanged(object sender, ToolEventArgs e)
		{
			this.ChartUseProvider = RallatoSysCache.Users.FindById((string)((ComboBoxTool)e.Tool).Value);
		}

		/// <summary>
		/// The selection argument is unused. The filter takes the tooth numbers from
		/// SelectedRallatoToothNumbers instead.
		/// </summary>
		private void ChartingControl_SelectionChanged(short[] selection)
		{
			m_progressFilter.ViewBySelectedTeeth	= this.SelectedRallatoToothNumbers;
		}

		private void ImageToothSelectionChanged(short[] selection)
		{	
			SetImageRelatedMenuItemState();
		}

		private void SetSurfacePaintMenuItemEnabledState()
		{
			// Surface painting is enabled only with a valid patient, exactly one selected tooth
			// and an engine mode other than 3D.
			if(this.m_selectedPatient.IsValid
				&& this.m_chartingControl.SelectedToothPositions.Length == 1
				&& this.m_chartingEngineMode != EEngineFlavor.EngineFlavor3D)
			{
				ToolbarsManager.Tools["SurfacePaintMenuItem"].SharedProps.Enabled = true;
			}
			else
			{
				ToolbarsManager.Tools["SurfacePaintMenuItem"].SharedProps.Enabled = false;
			}
		}

		private void EditSurfacePaintingHandlerForChartingControl_SelectionChanged(short[] selection)
		{
			SetSurfacePaintMenuItemEnabledState();
		}

		/// <summary>
		/// A closing pane drops its patient data, as in FinalizeLayout. The image toggle is
		/// unchecked on any image pane deactivation and rechecked on activation, so it follows the
		/// pane's active state.
		/// </summary>
		private void DockManager_PaneDeactivate(object sender, Infragistics.Win.UltraWinDock.ControlPaneEventArgs e)
		{
			if (e.Pane.Closed)
			{
				if (e.Pane.Control is TxExplorerBar)
				{
					(e.Pane.Control as TxExplorerBar).SelectedPatient = null;
				}
				else if (e.Pane.Control is ClinicalNotesControl)
				{
					(e.Pane.Control as ClinicalNotesControl).PatientProgressItems = null;
					(e.Pane.Control as ClinicalNotesControl).UseProvider = null;
				}
			}
			
			if (e.Pane.Control is ImagePane)
			{
				CheckMenuItem("ImageToggleImagePaneMenuItem", false);
			}
		}

		private void DockManager_PaneActivate(object sender, Infragistics.Win.UltraWinDock.ControlPaneEventArgs e)
		{
			if (e.Pane.Control is ImagePane)
			{
				CheckMenuItem("ImageToggleImagePaneMenuItem", true);
			}
		}

		private void DockManager_PaneHidden(object sender, Infragistics.Win.UltraWinDock.PaneHiddenEventArgs e)
		{
			// Moves focus to the 2D teeth control so it does not stay on a pane that is no longer
			// visible.
			if (e.Pane.IsActive)
			{
				this.ActiveControl = (UserControl)this.m_teeth2dControl;
			}
		}

		#region context menu methods

		protected void ESPmenuItem_Click( object sender, EventArgs e )
		{
			ESPProcSelect.EditSurfaceRestoration(m_selectedPatient, m_RightClickedTooth);
		}


		private void m_chartingControl_ToothRightClicked(ToothRightClickedEventArg e)
		{
			if (m_selectedPatient.IsValid)
			{
				// The tooth number depends on the dentition state at the current time. It is kept
				// in a field because ESPmenuItem_Click reads it later, when the menu item is
				// chosen.
				m_RightClickedTooth = MouthFilter.RallatoToothNumber(e.ToothPosition, m_selectedPatient.Progress.Dentition.GetDentitionState(e.ToothPosition, DateTime.Now));
				ContextMenu newMenu = new ContextMenu();
				MenuItem espWorkMenuItem = newMenu.MenuItems.Add("&Edit Surface Painting", new EventHandler( ESPmenuItem_Click ) );
				// The edit item is always shown but enabled only when the tooth already has a
				// surface restoration.
				if (!ESPProcSelect.DoesToothHaveSurfaceRestoration(m_selectedPatient, m_RightClickedTooth))
				{
					espWorkMenuItem.Enabled = false;
				}
				
				newMenu.Show((UserControl)this.m_chartingControl, e.Point);
			}
		}
		#endregion context menu methods

		#region IMAGE IMAGE IMAGE
		
		private void EnableGraphicViewMenuItems(bool Enabled)
		{
			ToolbarsManager.Tools[UPPER_ARCH_ZOOM_MENU_ITEM_KEY].SharedProps.Enabled = Enabled;
			ToolbarsManager.Tools[LOWER_ARCH_ZOOM_MENU_ITEM_KEY].SharedProps.Enabled = Enabled;
			ToolbarsManager.Tools[UL_QUAD_ZOOM_MENU_ITEM_KEY].SharedProps.Enabled = Enabled;
			ToolbarsManager.Tools[UR_QUAD_ZOOM_MENU_ITEM_KEY].SharedProps.Enabled = Enabled;
			ToolbarsManager.Tools[LL_QUAD_ZOOM_MENU_ITEM_KEY].SharedProps.Enabled = Enabled;
			ToolbarsManager.Tools[LR_QUAD_ZOOM_MENU_ITEM_KEY].SharedProps.Enabled = Enabled;
			ToolbarsManager.Tools[VIEW_GRAPHIC_CHART_LEFT_ZOOM_KEY].SharedProps.Enabled = Enabled;
			ToolbarsManager.Tools[VIEW_GRAPHIC_CHART_RIGHT_ZOOM_KEY].SharedProps.Enabled = Enabled;
			ToolbarsManager.Tools[ZOOM_ALL_MENU_ITEM_KEY].SharedProps.Enabled = Enabled;
		}

		/// <summary>
		/// Replaces the icons of all 32 tooth positions with default ToothIcons, which removes
		/// every image indicator.
		/// </summary>
		private void ClearToothImageIndicators()
		{
			ToothIcons[] iconArray = new ToothIcons[32];

			for (short toothIndex = 0; toothIndex < 32; toothIndex++)
			{
				iconArray[toothIndex] = new ToothIcons();
			}

			this.m_chartingControl.SetToothIcons(iconArray);
		}

		#endregion IMAGE IMAGE IMAGE



		private void ChartForm_AfterToolExitEditMode(object sender, Infragistics.Win.UltraWinToolbars.AfterToolExitEditModeEventArgs e)
		{
			// Pairs with ChartForm_ToolKeyPress, which empties the cache on the first keystroke.
			// If the user typed text but no codes were cached, the typed text becomes the only
			// cached code.
			if (this.CachedProcCodes.Length == 0 && 
				((ComboBoxTool)ToolbarsManager.Tools["ChartingProcedureCodes"]).Text.Length > 0)
			{
				this.CachedProcCodes = new string[]{((ComboBoxTool)ToolbarsManager.Tools["ChartingProcedureCodes"]).Text};
			}
			// Resetting the flag makes the next edit session clear the cache again on its first
			// key.
			m_ProcedureCodeListingBox_FirstKeyPressed = false;
		}

		private void ChartForm_ToolKeyPress(object sender, Infragistics.Win.UltraWinToolbars.ToolKeyPressEventArgs e)
		{
			// Hack to remove the anchored pop up

			if( DropDownManager.IsDroppedDown(null) )
			{
				// Any open dropdown is closed as soon as a key is typed into the tool.
				DropDownManager.CloseDropDown(null);
			}

			if (!m_ProcedureCodeListingBox_FirstKeyPressed)
			{
				this.CachedProcCodes = new string[]{};
				m_ProcedureCodeListingBox_FirstKeyPressed = true;
			}
		}


		#region voice asst
		/// <summary>
		/// Runs only when the voice registry setting is present. It injects one provider into the
		/// shared voice services and message boxes, ties ChartVoice to form activation, dock pane
		/// events and patient info changes, then initializes the child controls' voice support. It
		/// ends by revealing the voice setup tool.
		/// </summary>
		private void InitializeVoice()
		{
			if (VoiceDynLoad.IsVoiceRegistrySet())
			{
				_vp = new PassthroughVoiceProvider();
				_vp.InitializeVoice("Chart", this);

				VoiceDynLoad.InjectVoiceProvider(_vp);
			
				RallatoMessageBox.InjectVoiceProvider(_vp);

				ChartVoice vox = new ChartVoice(_vp);
				vox.InjectChartForm(this,_vp);
				Activated +=new EventHandler(vox.SendVocab);
				Deactivate +=new EventHandler(vox.UnloadVocab);
				DockManager.PaneActivate += new Infragistics.Win.UltraWinDock.ControlPaneEventHandler(vox.DockManager_PaneActivate);
				DockManager.PaneDeactivate += new Infragistics.Win.UltraWinDock.ControlPaneEventHandler(vox.DockManager_PaneDeactivate );
				m_selectedPatient.InfoChangedEvent += new InfoChanged(vox.OnPatientInfoChanged);

				clinicalNotesControl1.InitializeVoice();
				// This runs after InjectVoiceProvider, and ImagePane takes its provider from
				// VoiceDynLoad.vp.
				ImagePane.InitializeVoice(VoiceDynLoad.vp);
				ProgressNotes.InitializeVoice();
				
				ToolbarsManager.Tools["VoiceProcSetup"].SharedProps.Visible = true;
				ToolbarsManager.Tools["VoiceProcSetup"].SharedProps.Enabled = true;
				ToolbarsManager.Tools["VoiceProcSetup"].SharedProps.ShowInCustomizer = true;
			}
		}
		#endregion voice asst


		#region Implementation of ChartMenuFormInterface

		/// <summary>
		/// HowCalled acts as a re-entry guard: it stays set while the tool runs, so a nested call
		/// returns -2 and does nothing. A state button is toggled and returns its new state, for
		/// example unchecked to checked gives 1. Any other tool is passed to the ToolClick handler
		/// as a click and returns -1.
		/// </summary>
		internal int DoToolbarButton(string toolKey, CalledContext howCalled)
		{
			int retVal = -2;	//Not defined crap
			if (HowCalled == CalledContext.Undefined)
			{
				HowCalled = howCalled;
				retVal = -1;	//doin' crap now

				if (ToolbarsManager.Tools[toolKey] is StateButtonTool)
				{
					StateButtonTool theTool = ToolbarsManager.Tools[toolKey] as StateButtonTool;
					theTool.Checked = !theTool.Checked;
					retVal = 0;
					if (theTool.Checked)
					{
						retVal = 1;
					}
				}
				else
				{
					ToolClickEventArgs e = new ToolClickEventArgs(ToolbarsManager.Tools[toolKey], null);
					ultraToolbarsManager_ToolClick(this, e);
				}

				HowCalled = CalledContext.Undefined;
			}
			return retVal;		//Already doin' crap...ignore this one
		}
		#endregion Implementation of ChartMenuFormInterface

		private void SetNotationsToolbarOnBackground(object sender, Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventArgs e)
		{
			// Before a dropdown opens, a checked notation-editing item takes the notation window
			// out of topmost.
			int idx = ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
			StateButtonTool tool = (StateButtonTool)ToolbarsManager.Tools.GetItem(idx);
			if (tool != null)
			{
				if (tool.Checked)			
					m_chartNotation.TopMost = false;
			}
		}

		/// <summary>
		/// The flag is read by ChartForm_FormClosing, so it must be set before Close.
		/// </summary>
		public void Close(bool SkipVerification)
		{
			m_SkipCloseVerify=SkipVerification;
			this.Close();
		}

		private void ChartForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Unless verification is skipped, answering No cancels the close. The last visit date
			// is updated only for a close that goes ahead with a patient id other than 0.
			if (!m_SkipCloseVerify) 
				if (VerifyClose.Show(Rallato.Common.EPelneroModule.Chart)==DialogResult.No)
					e.Cancel=true;

			if (!e.Cancel && m_selectedPatient != null && m_selectedPatient.PatientId != 0) {
				//Update the last visit date.
				LegacyFuncs.UpdateLastVisitDate(m_selectedPatient.PatientId);
			}
		}
	}
}

/*
 * Keeps the chart window's menu items, toolbar tools and their icons in step with the selected
 * patient and with the imaging feature. Enabling works as one switch over the patient-dependent
 * tools, while icons are chosen per tool from the shared m_ImagesSmall and m_ImagesLarge lists,
 * always at the same index in both so the small and large looks match. External helper programs
 * are started through LaunchPelneroFlagExit, whose exit handler runs on the form's thread and
 * re-reads m_selectedPatient's icon flags to refresh the icon for that program. Running helpers
 * are found by process name or window lookup before they are updated or closed, and ShowImageItems
 * shows or hides the whole imaging menu, toolbar and pane.
 */
#region Using directives
using System;
using System.Windows.Forms;
using System.Diagnostics;
using Rallato.Shared.Nondb;
using Rallato.Shared.Legacy;
using Rallato.Shared.Forms;
using Rallato.Shared;
using Rallato.Common;
using Rallato.Customizer;
using Rallato.Strings;
using Rallato.Controls;
using Rallato.Controls.Tx;
using Rallato.Controls.Notation;
using Rallato.Controls.ProcButtons;
using Rallato.Controls.ProcCodeList;
using Rallato.Controls.ProgressNotes;
using Rallato.Controls.ClinicalNotes;
using Rallato.POAssist;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using System.Data.Odbc;
using System.Drawing;
using System.Data.Common;
using Rallato.Chart.Engine2D;

#endregion

namespace Rallato.Chart
{
	public partial class ChartForm : Form, ILayoutMananger, ICustomizable
	{
		/// <summary>
		/// Turns every patient-dependent tool on or off together, so passing false leaves the chart
		/// usable only for tools not listed here; image-related state is refreshed first through
		/// its own helper.
		/// </summary>
		private void SetPatientRelatedMenuItemState(bool patientSelected)
		{
			SetImageRelatedMenuItemState();

            ToolbarsManager.Tools[CLINICALRECORD_KEY].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["TreatmentPlannerMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["FilePrintSubMenu"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["CopyMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["CopyGraphicChartMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools[CLEAR_PAT_MENU_ITEM_KEY].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["RefreshMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools[CHANGE_PROV_MENU_ITEM_KEY].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["SetRelatedRefMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["SendRefByWebMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["MedAlertsMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools[PRINT_PROG_NOTES_WITH_CHART_MENU_ITEM_KEY].SharedProps.Enabled = patientSelected;
            ToolbarsManager.Tools["RefRecapMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["RefSlipMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["SwitchToQuickLettersMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["SwitchToQuickLabelsMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["SwitchToRxMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["SwitchToPatAlertsMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["SwitchToPatPictMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["SwitchToPatRefsMenuItem"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools[SWITCH_TO_MORE_INFORMATION_KEY].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools[PERIO_MENU_ITEM_KEY].SharedProps.Enabled = patientSelected;

			ToolbarsManager.Tools["OptionsSubMenu"].SharedProps.Enabled = patientSelected;
			ToolbarsManager.Tools["PrimPermMenuItem"].SharedProps.Enabled = patientSelected;

			ToolbarsManager.Tools["ViewProgNotesBySelectedTeethMenuItem"].SharedProps.Enabled = patientSelected;

			SetSurfacePaintMenuItemEnabledState();

			// Chart notations exist only for the 2D engine, so any other engine flavor keeps the
			// submenu disabled even when a patient is selected.
			if (m_chartingEngineMode == EEngineFlavor.EngineFlavor2D)
			{
				ToolbarsManager.Tools["ChartNotationsSubMenu"].SharedProps.Enabled = patientSelected;
			}
			else
			{
				ToolbarsManager.Tools["ChartNotationsSubMenu"].SharedProps.Enabled = false;
			}

			// The charting control may be null, so selection and right-click are switched only
			// when it exists; the procedure buttons and code list below are switched
			// unconditionally.
			if (m_chartingControl != null)
			{
				m_chartingControl.SelectionEnabled = patientSelected;
				m_chartingControl.RightClickEnabled = patientSelected;
			}

			ProcButtons.Enabled = patientSelected;
			ProcCodeList.Enabled = patientSelected;
			ToolbarsManager.Tools["ChartingProcedureCodes"].SharedProps.Enabled = patientSelected;
		}

		/// <summary>
		/// Starts a helper program and, for a known ExitEvent name, attaches the matching exit
		/// handler; returns true only when Process.Start reports a started process, and false when
		/// it reports none or throws.
		/// </summary>
		bool LaunchPelneroFlagExit(string ExitEvent, string a_Application, string a_ParamString)
		{
			// The folder comes from the "General"/"Exepath" setting, falling back to the default
			// when it is missing; its trailing backslash matters because the file name below is
			// built by plain concatenation.
			string l_WorkingPath = RegFuncs.GetAppSettingsString("General", "Exepath", @"C:\Pelnero\");
			bool l_bResults= false;
			// This guard restores the default only when the settings call gives back null.
			if (l_WorkingPath==null)
				l_WorkingPath=@"C:\Pelnero\";
			// A relative folder is taken from Chart.exe's folder, whatever the working folder.
			l_WorkingPath = System.IO.Path.Combine(RegFuncs.GetPelneroExePath(), l_WorkingPath);

			// Path.Combine returns an absolute folder unchanged, while a relative one such as
			// "Tools\" with an exe folder of "D:\App" becomes "D:\App\Tools\".
			try 
			{
				Process l_Process = new Process();
				l_Process.StartInfo.FileName = l_WorkingPath + a_Application;
				l_Process.StartInfo.Arguments =a_ParamString;
				l_Process.StartInfo.WorkingDirectory=l_WorkingPath;
				// Exited is raised only when EnableRaisingEvents is true, and SynchronizingObject
				// marshals it onto this form's thread, so the handlers can touch toolbar tools
				// directly.
				l_Process.EnableRaisingEvents=true;
				l_Process.SynchronizingObject=this;
				// An ExitEvent name not in this list still starts the program, just with no
				// handler attached.
				switch (ExitEvent)
				{
					case "PatientPicture_Exited":
						l_Process.Exited+=new EventHandler(PatientPicture_Exited);
						break;
					case "Rx_Exited":
						l_Process.Exited+=new EventHandler(Rx_Exited);
						break;
					case "Questionaire_Exited":
						l_Process.Exited+=new EventHandler(Questionaire_Exited);
						break;
					case "Perio_Exited":
						l_Process.Exited+=new EventHandler(Perio_Exited);
						break;
				}

				// Any exception from starting the process is swallowed by the empty catch, leaving
				// the result false.
				l_bResults = l_Process.Start();
			}
			catch 
			{
			}
			return l_bResults;
		}

		private void PatientPicture_Exited(object sender, EventArgs e)
		{
          // Reloads only the picture icon from the currently selected patient, not the patient
          // shown when the program was launched.
          this.ResetPatientPictureIcons(m_selectedPatient);
		}

		private void Rx_Exited(object sender, EventArgs e)
		{
			// The flag test is nonzero when the Rx bit is set in the icon status, which selects
			// the first Rx image (index 9); a clear bit selects index 10.
			this.ResetRxIcons(!((m_selectedPatient.GetPatientIconsStatus & (long)Patient.EPatientIconFlags.Rx)==0));
		}

		private void Questionaire_Exited(object sender, EventArgs e)
		{
			// Same bit test with the Health flag, choosing between image indexes 7 and 8 for the
			// questionnaire tool.
			this.ResetQuestionaireIcons(!((m_selectedPatient.GetPatientIconsStatus & (long)Patient.EPatientIconFlags.Health) == 0));
		}

		private void Perio_Exited(object sender, EventArgs e)
		{
            // Same bit test with the Perio flag, choosing between image indexes 13 and 14 for the
            // perio tool.
            this.ResetPerioIcons(!((m_selectedPatient.GetPatientIconsStatus & (long)Patient.EPatientIconFlags.Perio) == 0));
		}

		private void SetImageRelatedMenuIcons()
		{
			// Nothing changes until imaging is initialized; after that the pane-toggle icon uses
			// index 15 when ImageCount is above zero and index 16 when it is zero.
			if (ImageIsInitialized)
			{
				if (ImageCount>0)
				{
					ToolbarsManager.Tools["ImageToggleImagePaneMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[15];
					ToolbarsManager.Tools["ImageToggleImagePaneMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[15];
				}
				else
				{
					ToolbarsManager.Tools["ImageToggleImagePaneMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[16];
					ToolbarsManager.Tools["ImageToggleImagePaneMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[16];
				}
			}
		}

		private void ClosePatientPicture()
		{
			// Every process named "PatPict" is asked to close its main window; this returns at
			// once without waiting or forcing termination.
			System.Diagnostics.Process[] PatPicArray = System.Diagnostics.Process.GetProcessesByName("PatPict");

			foreach (System.Diagnostics.Process proc in PatPicArray)
			{
				proc.CloseMainWindow();
			}
		}

		private void UpdatePatientPicture()
		{
			System.Diagnostics.Process[] PatPicArray = System.Diagnostics.Process.GetProcessesByName("PatPict");
			// The picture program is relaunched only when one is already running, so an idle chart
			// never opens it on its own.
			if (PatPicArray.Length != 0)
			{
				// The patient id is appended straight after "/ID", so id 1234 gives the argument
				// "/ID1234".
				string param = "/ID" + m_selectedPatient.PatientId.ToString();
				this.LaunchPelneroFlagExit("PatientPicture_Exited", "PatPict.exe", param);
			}
		}

		
		private void UpdateClinicalRecord()
		{
			// Only acts when a process named "ClStart" is running, passing this form's handle and
			// the selected patient id on.
			System.Diagnostics.Process[] ClRecArray = System.Diagnostics.Process.GetProcessesByName("ClStart");
			if (ClRecArray.Length != 0)
			{
				LegacyFuncs.LaunchClinicalRecord(this.Handle,m_selectedPatient.PatientId);
			}
			
		}

		
		private void CloseClinicalRecord()
		{
			// The window is looked up by "ClStart" with no title; IntPtr.Zero means none was
			// found, so no message is sent.
			IntPtr wind=FindWindow("ClStart", null);
			if (wind != IntPtr.Zero) 
			{
				SendMessage(wind, RALLATO_CLREC_DESTROY, 0, 0);
			}

		}

		private void SetPatientRelatedMenuIcons(Patient updateInfo)
		{
			this.ResetMedicalAlertIcons(updateInfo);
			this.ResetPatientAlertIcons(updateInfo);
			this.ResetPatientPictureIcons(updateInfo);

			// The icon status is read once and each tool is driven by one bit; for example, a
			// status with only the Rx and Perio bits set gives true for those two calls and false
			// for the other four.
			long iconStatus = updateInfo.GetPatientIconsStatus;
			this.ResetRxIcons(!((iconStatus & (long)Patient.EPatientIconFlags.Rx)==0));
			this.ResetReferralIcons(!((iconStatus & (long)Patient.EPatientIconFlags.Refer)==0));
			this.ResetTreatmentPlanIcons(!((iconStatus & (long)Patient.EPatientIconFlags.TreatmentPlanner)==0));
			this.ResetQuestionaireIcons(!((iconStatus & (long)Patient.EPatientIconFlags.Health)==0));
			this.ResetPerioIcons(!((iconStatus & (long)Patient.EPatientIconFlags.Perio)==0));
			this.ResetDocumentCenterIcons(!((iconStatus & (long)Patient.EPatientIconFlags.DocCenter)==0));
		}

		private void ResetMedicalAlertIcons(Patient updateInfo)
		{
			// Medical alerts select image index 0, no alerts index 1.
			if (updateInfo.HasMedicalAlerts)
			{
				ToolbarsManager.Tools["MedAlertsMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = 
					m_ImagesLarge[0];
				ToolbarsManager.Tools["MedAlertsMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = 
					m_ImagesSmall[0];
			}
			else
			{
				ToolbarsManager.Tools["MedAlertsMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = 
					m_ImagesLarge[1];
				ToolbarsManager.Tools["MedAlertsMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = 
					m_ImagesSmall[1];
			}

		}

		private void ResetPatientAlertIcons(Patient updateInfo)
		{
			// Any nonzero PatientAlert value counts as having an alert and selects index 2; zero
			// selects index 3.
			if (updateInfo.PatientAlert != 0)
			{
				ToolbarsManager.Tools["SwitchToPatAlertsMenuItem"].SharedProps.AppearancesSmall.Appearance.Image =
					m_ImagesSmall[2];
				ToolbarsManager.Tools["SwitchToPatAlertsMenuItem"].SharedProps.AppearancesLarge.Appearance.Image =
					m_ImagesLarge[2];
			}
			else
			{
				ToolbarsManager.Tools["SwitchToPatAlertsMenuItem"].SharedProps.AppearancesSmall.Appearance.Image =
					m_ImagesSmall[3];
				ToolbarsManager.Tools["SwitchToPatAlertsMenuItem"].SharedProps.AppearancesLarge.Appearance.Image =
					m_ImagesLarge[3];
			}

		}

		private void ResetPatientPictureIcons(Patient updateInfo)
		{
			// The patient's own 32 by 32 picture, when one exists, is used for both the large and
			// the small appearance.
			Image im=updateInfo.GetPatientPicture(32, 32);
			if (im!= null)
			{
				ToolbarsManager.Tools["SwitchToPatPictMenuItem"].SharedProps.AppearancesLarge.Appearance.Image =im;
				ToolbarsManager.Tools["SwitchToPatPictMenuItem"].SharedProps.AppearancesSmall.Appearance.Image =im;
			}
			else
			{
				// With no picture, the generic image at index 4 is used.
				ToolbarsManager.Tools["SwitchToPatPictMenuItem"].SharedProps.AppearancesLarge.Appearance.Image =
					m_ImagesLarge[4];
				ToolbarsManager.Tools["SwitchToPatPictMenuItem"].SharedProps.AppearancesSmall.Appearance.Image =
					m_ImagesSmall[4];
			}
		}

		private void ResetRxIcons(bool hasthem)
		{
			// Index 9 when the patient has prescriptions, index 10 otherwise.
			if (hasthem)
			{
				ToolbarsManager.Tools["SwitchToRxMenuItem"].SharedProps.AppearancesSmall.Appearance.Image =
					m_ImagesSmall[9];
				ToolbarsManager.Tools["SwitchToRxMenuItem"].SharedProps.AppearancesLarge.Appearance.Image =
					m_ImagesLarge[9];
			}
			else
			{
				ToolbarsManager.Tools["SwitchToRxMenuItem"].SharedProps.AppearancesSmall.Appearance.Image =
					m_ImagesSmall[10];
				ToolbarsManager.Tools["SwitchToRxMenuItem"].SharedProps.AppearancesLarge.Appearance.Image =
					m_ImagesLarge[10];
			}
		}

		private void ResetReferralIcons(bool hasthem)
		{
			// Index 5 when referrals are flagged, index 6 otherwise.
			if (hasthem)
			{
				ToolbarsManager.Tools["SwitchToPatRefsMenuItem"].SharedProps.AppearancesSmall.Appearance.Image =
					m_ImagesSmall[5];
				ToolbarsManager.Tools["SwitchToPatRefsMenuItem"].SharedProps.AppearancesLarge.Appearance.Image =
					m_ImagesLarge[5];
			}
			else
			{
				ToolbarsManager.Tools["SwitchToPatRefsMenuItem"].SharedProps.AppearancesSmall.Appearance.Image =
					m_ImagesSmall[6];
				ToolbarsManager.Tools["SwitchToPatRefsMenuItem"].SharedProps.AppearancesLarge.Appearance.Image =
					m_ImagesLarge[6];
			}
		}

		private void ResetTreatmentPlanIcons(bool hasthem)
		{
			// Index 11 when a treatment plan is flagged, index 12 otherwise.
			if (hasthem)
			{
				ToolbarsManager.Tools["TreatmentPlannerMenuItem"].SharedProps.AppearancesSmall.Appearance.Image =
					m_ImagesSmall[11];
				ToolbarsManager.Tools["TreatmentPlannerMenuItem"].SharedProps.AppearancesLarge.Appearance.Image =
					m_ImagesLarge[11];
			}
			else
			{
				ToolbarsManager.Tools["TreatmentPlannerMenuItem"].SharedProps.AppearancesSmall.Appearance.Image =
					m_ImagesSmall[12];
				ToolbarsManager.Tools["TreatmentPlannerMenuItem"].SharedProps.AppearancesLarge.Appearance.Image =
					m_ImagesLarge[12];
			}
		}

		private void ResetQuestionaireIcons(bool hasthem)
		{
			// Index 7 when the Health flag is set, index 8 otherwise.
			if (hasthem)
			{
				ToolbarsManager.Tools["SwitchToPatQuestMenuItem"].SharedProps.AppearancesSmall.Appearance.Image =
					m_ImagesSmall[7];
				ToolbarsManager.Tools["SwitchToPatQuestMenuItem"].SharedProps.AppearancesLarge.Appearance.Image =
					m_ImagesLarge[7];
			}
			else
			{
				ToolbarsManager.Tools["SwitchToPatQuestMenuItem"].SharedProps.AppearancesSmall.Appearance.Image =
					m_ImagesSmall[8];
				ToolbarsManager.Tools["SwitchToPatQuestMenuItem"].SharedProps.AppearancesLarge.Appearance.Image =
					m_ImagesLarge[8];
			}
		}

		private void ResetPerioIcons(bool hasthem)
		{
			// Index 13 when the Perio flag is set, index 14 otherwise.
			if (hasthem)
			{
				ToolbarsManager.Tools[PERIO_MENU_ITEM_KEY].SharedProps.AppearancesSmall.Appearance.Image =
					m_ImagesSmall[13];
				ToolbarsManager.Tools[PERIO_MENU_ITEM_KEY].SharedProps.AppearancesLarge.Appearance.Image =
					m_ImagesLarge[13];
			}
			else
			{
				ToolbarsManager.Tools[PERIO_MENU_ITEM_KEY].SharedProps.AppearancesSmall.Appearance.Image =
					m_ImagesSmall[14];
				ToolbarsManager.Tools[PERIO_MENU_ITEM_KEY].SharedProps.AppearancesLarge.Appearance.Image =
					m_ImagesLarge[14];
			}
		}

		private void ResetDocumentCenterIcons(bool hasthem)
		{
			// The order here is reversed from the other tools: a set DocCenter flag selects index
			// 22 and a clear flag index 21.
			if (hasthem)
			{
				ToolbarsManager.Tools[SWITCH_TO_DOC_CENTER_KEY].SharedProps.AppearancesSmall.Appearance.Image =
					m_ImagesSmall[22];
				ToolbarsManager.Tools[SWITCH_TO_DOC_CENTER_KEY].SharedProps.AppearancesLarge.Appearance.Image =
					m_ImagesLarge[22];
			}
			else
			{
				ToolbarsManager.Tools[SWITCH_TO_DOC_CENTER_KEY].SharedProps.AppearancesSmall.Appearance.Image =
					m_ImagesSmall[21];
				ToolbarsManager.Tools[SWITCH_TO_DOC_CENTER_KEY].SharedProps.AppearancesLarge.Appearance.Image =
					m_ImagesLarge[21];
			}
		}
		
		/// <summary>
		/// This method will Show the image menu and sub-menu, the image toolbar and the image window
		/// </summary>
		private void ShowImageItems(bool IsVisible)
		{

			// Set the visibility of the image menu and sub menu items
			ToolbarsManager.Toolbars["Chart Main Menu"].Tools["ImageSubMenu"].SharedProps.Visible = IsVisible;
			// Most imaging tools only change their customizer listing; they disappear from the
			// menu because the image submenu above is hidden.
			ToolbarsManager.Tools["ImageAquireIntraoralMenuItem"].SharedProps.ShowInCustomizer = IsVisible;
			ToolbarsManager.Tools["ImageAquireXrayBySensorMenuItem"].SharedProps.ShowInCustomizer = IsVisible;
			ToolbarsManager.Tools["ImageAquireXrayByScannerMenuItem"].SharedProps.ShowInCustomizer = IsVisible;
			ToolbarsManager.Tools["ImageViewBySelectTeethMenuItem"].SharedProps.ShowInCustomizer = IsVisible;
			ToolbarsManager.Tools["ImageAssignTeethToImagesMenuItem"].SharedProps.ShowInCustomizer = IsVisible;
			ToolbarsManager.Tools["ImageToggleImagePaneMenuItem"].SharedProps.ShowInCustomizer = IsVisible;
			ToolbarsManager.Tools["ImageSwitchToSubMenuItem"].SharedProps.Visible = IsVisible;
			ToolbarsManager.Tools["ImageSwitchToSubMenuItem"].SharedProps.ShowInCustomizer = IsVisible;
			ToolbarsManager.Tools["ImageSwitchEasyIntraoralMenuItem"].SharedProps.ShowInCustomizer = IsVisible;
			ToolbarsManager.Tools["ImageSwitchAdvIntraoralMenuItem"].SharedProps.ShowInCustomizer = IsVisible;
			ToolbarsManager.Tools["ImageSwitchCosmeticMenuItem"].SharedProps.ShowInCustomizer = IsVisible;
            ToolbarsManager.Tools["ImageSwitchVideoConfMenuItem"].SharedProps.ShowInCustomizer = IsVisible;
			ToolbarsManager.Tools["ImageSwitchMoviesMenuItem"].SharedProps.ShowInCustomizer = IsVisible;
			ToolbarsManager.Tools["ImageSwitchPatEdMenuItem"].SharedProps.ShowInCustomizer = IsVisible;
			ToolbarsManager.Tools["ImageSwitchSlideShowMenuItem"].SharedProps.ShowInCustomizer = IsVisible;
			ToolbarsManager.Tools["ImageSwitchDigitalXrayMenuItem"].SharedProps.ShowInCustomizer = IsVisible;
			ToolbarsManager.Tools[VIEW_IMAGE_WINDOW_MENU_ITEM_KEY].SharedProps.Visible = IsVisible;
			ToolbarsManager.Tools["SetupImageMenuItem"].SharedProps.Visible = IsVisible;
			ToolbarsManager.Tools["SetupImageMenuItem"].SharedProps.ShowInCustomizer = IsVisible;
			ToolbarsManager.Tools["ViewImageToolbarMenuItem"].SharedProps.Visible = IsVisible;
			

			// forcing the customizer's controls to 'automatically' update themsevles so
			// we do not need to remove the toolbar from within it first
			ToolbarsManager.Toolbars["Image"].Settings.AllowCustomize = IsVisible?DefaultableBoolean.True:DefaultableBoolean.False;
			// This value is kept only when imaging is installed and
			// ImagePane.ImageInstalledWhenSaved is true; the branches below overwrite it in every
			// other case.
			ToolbarsManager.Toolbars["Image"].ShowInToolbarList = IsVisible;

			// Hide or Show the image toolbar
			if (ImageIsInstalled)
			{
				// Only when the saved layout was made without imaging is the toolbar forced
				// visible and docked on top, and the pane unhidden; a layout saved with imaging
				// keeps its own toolbar placement.
				if (!ImagePane.ImageInstalledWhenSaved)
				{
					ToolbarsManager.Toolbars["Image"].Visible = true;
					ToolbarsManager.Toolbars["Image"].ShowInToolbarList = true;
					ToolbarsManager.Toolbars["Image"].DockedPosition = DockedPosition.Top;

					// Show the Image pane window
					if (ImagePaneHidden)
					{
						this.UnhideImagePane();
					}
				}
			}
			else
			{
				// Without imaging, the toolbar is made visible, moved to floating and then hidden,
				// so it ends hidden and floating, absent from the toolbar list, and the image pane
				// is hidden if it was showing.
				ToolbarsManager.Toolbars["Image"].Visible = true;
				ToolbarsManager.Toolbars["Image"].ShowInToolbarList = false;

				ToolbarsManager.Toolbars["Image"].DockedPosition = DockedPosition.Floating;
				ToolbarsManager.Toolbars["Image"].Visible = false;
				if (!ImagePaneHidden)
				{
					this.HideImagePane();
				}
			}
		}
	}
}

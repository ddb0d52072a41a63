///
/// Controller for the chart.
/// Sets up all of the ui components.
///
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;
using Rallato.Chart;
using Rallato.Chart.DisplaySetup;
using Rallato.Chart.Engine2D;
using Rallato.Chart.SelectForms;
using Rallato.Common;
using Rallato.Controls;
using Rallato.Controls.ClinicalNotes;
using Rallato.Controls.Notation;
using Rallato.Controls.ProgressNotes;
using Rallato.Controls.Tx;
using Rallato.Customizer;
using Rallato.PORep;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Mouth;
using Rallato.POAssist.Progress.TxCases;
using Rallato.Shared;
using Rallato.Shared.Forms;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;
using Rallato.Strings;
using Guru;
using Img.Control;
using static Img.Image.RallatoImage;
using RallatoImage = Img.Image.RallatoImage;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;

namespace Rallato.Chart
{
	/// <summary>
	/// Controller for the chart.
	/// Sets up all of the ui components.
	/// </summary>
	public partial class ChartForm : System.Windows.Forms.Form, ILayoutMananger, ICustomizable
	{
		#region HandleToolbarButtonClick

		/// <summary>
		/// Handles the click of toolbar buttons
		/// </summary>
		/// <param name="tool">The Tool Base that was clicked.</param>
		private void HandleToolbarButtonClick(ToolBase tool)
		{
			// toggle toolbars.
			if (tool is StateButtonTool
				&& ((tool as StateButtonTool).SharedProps.Tag != null
				&& (tool as StateButtonTool).SharedProps.Tag is UltraToolbar))
			{
				// Toolbar toggle buttons carry their UltraToolbar in SharedProps.Tag, and the
				// toolbar's visibility simply follows the button's Checked state. Returning here
				// means the key switch below never runs for these buttons, even if a key happened
				// to match a case.
				StateButtonTool stateButtonTool = tool as StateButtonTool;
				(stateButtonTool.SharedProps.Tag as UltraToolbar).Visible = stateButtonTool.Checked;
				return; // this has the least likelyhood for collision...
			}

			// the rest of these...
			switch (tool.Key)
			{
					#region User selected menu items
				case CLINICALRECORD_KEY: // user selected launch clinical record from menu item.
					// Like the other legacy calls in this switch, this passes the form's window
					// handle and the current patient id. It does not check
					// m_selectedPatient.IsValid first.
					Rallato.Shared.Legacy.LegacyFuncs.LaunchClinicalRecord(this.Handle, m_selectedPatient.PatientId);
					break;

				case SELECT_PAT_MENU_ITEM_KEY: // user selected launch patient select dialog from menu item.
					DoSelectPatMenuItem();
					break;

				case CLEAR_PAT_MENU_ITEM_KEY: // clear patient selecton when menu item selected.
					DoClearPatMenuItem();
					break;
					
				case "RefreshMenuItem":
					{
						// get about view and edit buttons
						int iIndex;
						// The three chart-notation state buttons are looked up by key on every
						// click rather than cached. Each case that needs them repeats this
						// IndexOf/GetItem lookup, and OpenNotations decides what to show from
						// their Checked states.
						iIndex = ToolbarsManager.Tools.IndexOf("ViewChartNotationsMenuItem");
						StateButtonTool btnCn_View = (StateButtonTool)(ToolbarsManager.Tools.GetItem(iIndex));
						iIndex = ToolbarsManager.Tools.IndexOf("AlwaysViewChartNotationsMenuItem");
						StateButtonTool btnCn_Always = (StateButtonTool)(ToolbarsManager.Tools.GetItem(iIndex));
						iIndex = ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
						StateButtonTool btnCn_Edit = (StateButtonTool)(ToolbarsManager.Tools.GetItem(iIndex));

						// Edit mode is on with an open notation, so selection and right-click are
						// restored on the charting control. The exit-edit path of
						// "EditChartNotationsMenuItem" does the same. Then the notation is closed,
						// the patient reloaded and the notations reopened from the button states,
						// so the notation reflects the refreshed patient.
						if (btnCn_Edit.Checked && m_chartNotation != null && m_selectedPatient.IsValid)
						{
							m_chartingControl.SelectionEnabled = true;
							m_chartingControl.RightClickEnabled = true;
						}

						// close the chart notation
						CloseNotations();
						// refresh patient info
						m_selectedPatient.Refresh();
						// re-open notations if user is allowed to
						OpenNotations(btnCn_Edit, btnCn_View, btnCn_Always);
					}
					break;

				case CHANGE_PROV_MENU_ITEM_KEY:
					DoChangeProvMenuItem();
					break;

				case "SetRelatedRefMenuItem":
					m_selectedPatient.Progress.ReferralInfo.LaunchSetRelatedDlg(m_selectedPatient.PatientId);
					break;

				case "SendRefByWebMenuItem":
					// A missing DOREMOTEREFERRAL right returns before any dialog is shown. Nothing
					// else in the handler runs.
					if (!Password.CheckRights(Password.EPermission.DOREMOTEREFERRAL))
					{
						return;
					}
					DxWebFuncs.LaunchSendReferralViaDxWebDlg(this.Handle, m_selectedPatient.PatientId);
					break;

				case PRINT_PROG_NOTES_WITH_CHART_MENU_ITEM_KEY:
					// With no notation open, Print gets null and prints the progress notes without
					// strokes. Otherwise the notation's strokes are passed so they print with the
					// chart.
					if (m_chartNotation == null)
					{
						// no layers in notation.
						ProgressNotes.Print(null);
						break;
					}
					// load the notation data.
					ProgressNotes.Print(m_chartNotation.GetStrokes());
					break;

				case "RefRecapMenuItem":
					Rallato.Shared.Legacy.LegacyFuncs.ReferralRecapReport(this.Handle, m_selectedPatient.PatientId);
					break;

				case "RefSlipMenuItem":
					Rallato.Shared.Legacy.LegacyFuncs.ReferralSlipReport(this.Handle, m_selectedPatient.PatientId);
					break;

				case "MedAlertsMenuItem":
					// DisplayMedAlerts returns true only when the dialog reports a change. Only
					// then is the patient's cached medical alert data refreshed.
					if (Rallato.Shared.Legacy.LegacyFuncs.DisplayMedAlerts(
						this.Handle, m_selectedPatient.PatientId))
					{
						// set legacy ref.
						m_selectedPatient.Klugde_RefreshMedicalAlerts();
					}
					break;

				case "SwitchToLedgerMenuItem":
					// SwitchToModule is used for these programs. Other launches below call
					// RallatoLauncherFuncs directly and first call ForceClinicalNoteSave.
					SwitchToModule("Ledger.exe");
					break;

				case "SwitchToFamFileMenuItem":
					SwitchToModule("FamFile.exe");
					break;

				case "SwitchToApptsMenuItem":
					SwitchToModule("apptbook.exe");
					break;

				case "SwitchToOfficeManagerMenuItem":
					ForceClinicalNoteSave();
					// ForceClinicalNoteSave runs before the separate program starts. This order is
					// repeated for Journal, Document Center, treatment manager, lab tracking,
					// Presenter and TxPlanner.
					RallatoLauncherFuncs.LaunchPelneroApp("office.exe", "");
					break;

				case "SwitchToQuickLettersMenuItem":
					SwitchToModule("query.exe");
					break;

				case "SwitchToQuickLabelsMenuItem":
					Rallato.Shared.Legacy.LegacyFuncs.PrintQuickLabel(this.Handle, m_selectedPatient.PatientId, EPelneroModule.Chart);
					break;

				case "SwitchToSendMsgMenuItem":
					// Without a valid patient the e-mail is sent with patient id 0 and an empty
					// provider id. Otherwise the patient's id and primary provider id are used.
					if (!m_selectedPatient.IsValid)
					{
						// no patient is selected
						EmailFuncs.SendPatientEMail(this.Handle, 0, "", EPelneroModule.Chart,
							EPatientAlertDisplayAreas.GeneralChart);
					}
					else
					{
						EmailFuncs.SendPatientEMail(this.Handle, m_selectedPatient.PatientId,
							m_selectedPatient.PrimaryProvider.ProviderId, EPelneroModule.Chart,
							EPatientAlertDisplayAreas.GeneralChart);
					}
					break;

				case "SwitchToCCMenuItem":
					// This call passes the guarantor id, not the patient id used by the
					// neighbouring cases.
					Rallato.Shared.Legacy.LegacyFuncs.CreateRecallDisplay(this.Handle, m_selectedPatient.GuarantorId);
					break;

				case "SwitchToPatQuestMenuItem":
					// cmdLineArgs is declared in this case but is visible to the whole switch
					// block, so later cases reuse it without declaring it again. For patient 42
					// this yields "/ID42".
					string cmdLineArgs = String.Format("/ID{0}", m_selectedPatient.PatientId);
					LaunchPelneroFlagExit("Questionaire_Exited", "Questionnaire.exe", cmdLineArgs);
					break;

				case "SwitchToRxMenuItem":
					// Rx needs a valid patient; without one the handler returns. With one, the
					// patient alert popup is shown first, then the program is launched. For
					// example, with patient 42 the arguments read "/1 /H=<form handle> /P=42".
					if (!m_selectedPatient.IsValid)
					{
						return;
					}
					Rallato.Shared.Legacy.LegacyFuncs.PopupPatientAlert(this.Handle, m_selectedPatient.PatientId,
						EPatientAlertDisplayAreas.Rx);
					cmdLineArgs = String.Format("/1 /H={0} /P={1}", this.Handle.ToString(), m_selectedPatient.PatientId.ToString());
					LaunchPelneroFlagExit("Rx_Exited", "RallatoRx.exe", cmdLineArgs);
					break;

				case "SwitchToOfficeJournalMenuItem":
					ForceClinicalNoteSave();
					cmdLineArgs = "/K=DTXOJ";
					// The patient part is appended only for a valid patient, with no separator.
					// Patient 42 gives "/K=DTXOJ/V=42", and no valid patient leaves just
					// "/K=DTXOJ".
					if (m_selectedPatient.IsValid)
					{
						cmdLineArgs += "/V=" + m_selectedPatient.PatientId.ToString();
					}
					RallatoLauncherFuncs.LaunchPelneroApp("Journal.exe", cmdLineArgs);
					break;

				case "SwitchToPatPictMenuItem":
					cmdLineArgs = "/ID" + m_selectedPatient.PatientId.ToString();
					LaunchPelneroFlagExit("PatientPicture_Exited", "PatPict.exe", cmdLineArgs);
					break;

				case "SwitchToPatAlertsMenuItem":
					// SetupPatientAlert returns true when alerts were changed, and only then is
					// the patient's alert cache refreshed.
					if (Rallato.Shared.Legacy.LegacyFuncs.SetupPatientAlert(this.Handle, m_selectedPatient.PatientId))
					{
						// set legacy ref:
						m_selectedPatient.Klugde_RefreshPatientAlerts();
					}
					break;

				case SWITCH_TO_MORE_INFORMATION_KEY:
					DoSwitchToMoreInformation();
					break;

				case "SwitchToPatRefsMenuItem":
					// The referral info is refreshed after the dialog closes whether or not
					// anything changed.
					ReferralFuncs.LaunchPatientNameReferralDlg(m_selectedPatient.PatientId);
					// update patient referral info.
					m_selectedPatient.Kludge_RefreshPatientReferral();
					break;

				case SWITCH_TO_DOC_CENTER_KEY:
					{
						ForceClinicalNoteSave();
						// An invalid patient passes an empty command line. Patient 42 passes
						// "/ID42".
						string sCmdLine = m_selectedPatient.IsValid
							? "/ID" + m_selectedPatient.PatientId.ToString()
							: "";
						RallatoLauncherFuncs.LaunchPelneroApp("Document.Center.exe", sCmdLine);
					}
					break;

				// Easy Intraoral menu item clicked
				case "ImageSwitchEasyIntraoralMenuItem":
					// Every image-module switch needs both the USEIMAGING right and CanDoImaging.
					// Failing either returns before RallatoImage.Service.ImageModule is touched.
					// The same guard repeats for each ImageSwitch case below, and only the
					// assigned ModuleType differs.
					if (!Password.CheckRights(Password.EPermission.USEIMAGING) || !CanDoImaging)
					{
						return;
					}
					// switch the image module
					RallatoImage.Service.ImageModule = ModuleType.EasyIntraoral;
					break;

				case "ImageSwitchAdvIntraoralMenuItem":
					if (!Password.CheckRights(Password.EPermission.USEIMAGING) || !CanDoImaging)
					{
						return;
					}
					// switch the image module
					RallatoImage.Service.ImageModule = ModuleType.TWAINInterface;
					break;

				case "ImageSwitchCosmeticMenuItem":
					if (!Password.CheckRights(Password.EPermission.USEIMAGING) || !CanDoImaging)
					{
						return;
					}
					// switch the image module
					RallatoImage.Service.ImageModule = ModuleType.EasyCosmetics;
					break;

				case "ImageSwitchVideoConfMenuItem":
					if (!Password.CheckRights(Password.EPermission.USEIMAGING) || !CanDoImaging)
					{
						return;
					}
					// switch the image module
					RallatoImage.Service.ImageModule = ModuleType.EasyVideo;
					break;
					
				case "ImageSwitchMoviesMenuItem":
					if (!Password.CheckRights(Password.EPermission.USEIMAGING) || !CanDoImaging)
					{
						return;
					}
					// switch the image module
					RallatoImage.Service.ImageModule = ModuleType.EasyMovie;
					break;

				case "ImageSwitchPatEdMenuItem":
					if (!Password.CheckRights(Password.EPermission.USEIMAGING) || !CanDoImaging)
					{
						return;
					}
					// switch the image module
					RallatoImage.Service.ImageModule = ModuleType.EasyPatientEducation;
					break;

				case "ImageSwitchSlideShowMenuItem":
					if (!Password.CheckRights(Password.EPermission.USEIMAGING) || !CanDoImaging)
					{
						return;
					}
					// switch the image module
					RallatoImage.Service.ImageModule = ModuleType.EasySlideShow;
					break;

				case "ImageSwitchDigitalXrayMenuItem":
					if (!Password.CheckRights(Password.EPermission.USEIMAGING) || !CanDoImaging)
					{
						return;
					}
					// switch the image module
					RallatoImage.Service.ImageModule = ModuleType.EasyDigitalXray;
					break;

				case "SwitchToDxWebMenuItem":
					SwitchToModule("DxWeb.exe");
					break;

				case "SwitchTopelneRolinkMenuItem":
					RallatoLauncherFuncs.LaunchPelneroLink();
					break;

				case "SwitchToTreatmentMgrMenuItem":
					ForceClinicalNoteSave();
					RallatoLauncherFuncs.LaunchPelneroApp("TPMan.exe", "/s");
					break;

				case "SwitchToLCMgrMenuItem":
					ForceClinicalNoteSave();
					RallatoLauncherFuncs.LaunchPelneroApp("LabTrack.exe", "/s");
					break;

				case "SwitchToPresenterMenuItem":
					// open presenter to the selected case.
					TxCase txCaseCurrent = ChartTxExplorerBar.CurrentCase;
					// use what ever is selected. a selected node always resolves to a case.
					int iSelectedNodeCaseId = (txCaseCurrent != null)
						? txCaseCurrent.CaseId : -1;
					// A proposed status is created for the open case before the presenter is
					// launched. The unconditional block after it then builds the arguments and
					// saves clinical notes.
					if (txCaseCurrent != null)
					{
						// this case is opened for editing, check if there's a proposed status.
						TxCaseHelper.CreateProposedStatus(txCaseCurrent);
					}
					{
						cmdLineArgs = "/ID" + m_selectedPatient.PatientId.ToString() +
											 " /CHND" + Handle.ToString() + "/DATE0 /CASEID" + iSelectedNodeCaseId;
						ForceClinicalNoteSave();


						RallatoLauncherFuncs.LaunchPelneroApp("Presenter.exe", cmdLineArgs);
					}
					break;

				case "SwitchToGuruMenuItem":
					{
						LaunchGuruWithSelectedPatient();
					}
					break;

				case "ExitMenuItem":
					// close form
					Close(true);
					break;

				case "CopyMenuItem":
					// The clipboard gets the progress notes as tab-delimited text.
					Clipboard.SetDataObject(ProgressNotes.GetTabDelimitedTextVersion());
					break;

				case "SurfacePaintMenuItem":
					// Surface painting works on exactly one selected tooth; zero or several
					// selected teeth return without action. The position is turned into a tooth
					// number using the dentition state at DateTime.Now. The selection is cleared
					// after the edit dialog returns.
					if (m_chartingControl.SelectedToothPositions.Length != 1)
					{
						return;
					}
					// determine the dxtoothnumber at this location
					ERallatoToothNumber iRallatoToothNbr = MouthFilter.RallatoToothNumber(
						m_chartingControl.SelectedToothPositions[0],
						m_selectedPatient.Progress.Dentition.GetDentitionState(m_chartingControl.SelectedToothPositions[0], DateTime.Now));
					ESPProcSelect.EditSurfaceRestoration(m_selectedPatient, iRallatoToothNbr);
					m_chartingControl.SelectedToothPositions = null;
					break;
					#endregion
					#region Chart Notation menu items
				case "ViewChartNotationsMenuItem":
					// user clicked on view chart notatoins menu item (check item)
					{
						// m_SettingStateButtonProgramatically is raised around Checked assignments
						// made from code. While it is set, this case returns at once, so a click
						// raised by such an assignment does nothing.
						if (m_SettingStateButtonProgramatically) return;


						// get about view and edit buttons
						int iIndex;
						iIndex = ToolbarsManager.Tools.IndexOf("ViewChartNotationsMenuItem");
						StateButtonTool btnCn_View = (StateButtonTool)(ToolbarsManager.Tools.GetItem(iIndex));
						iIndex = ToolbarsManager.Tools.IndexOf("AlwaysViewChartNotationsMenuItem");
						StateButtonTool btnCn_Always = (StateButtonTool)(ToolbarsManager.Tools.GetItem(iIndex));
						iIndex = ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
						StateButtonTool btnCn_Edit = (StateButtonTool)(ToolbarsManager.Tools.GetItem(iIndex));

						// Unchecking View is always allowed. Checking it needs the ATPATIENTAPPT
						// right, and without it the button is switched back off under the guard
						// flag. View and Edit are kept exclusive: turning View on clears Edit
						// before the notations are reopened.
						if (!btnCn_View.Checked
							|| Password.CheckRights(Password.EPermission.ATPATIENTAPPT))
						{
							if (btnCn_View.Checked && btnCn_Edit.Checked)
							{
								btnCn_Edit.Checked = false;
							}
							OpenNotations(btnCn_Edit, btnCn_View, btnCn_Always);
						}
						else
						{
							// not allowed to view. roll back..
							m_SettingStateButtonProgramatically = true;
							btnCn_View.Checked = false;
							m_SettingStateButtonProgramatically = false;
						}
					}
					break;
				case "AlwaysViewChartNotationsMenuItem":
					// user clicked the "allways view notation menu item"
					{
						// The open notation is closed first. With the right, OpenNotations reopens
						// it from the buttons' new states; without it, the button's check is
						// flipped back under the guard flag and the notation stays closed.
						if (m_SettingStateButtonProgramatically) return;

						// close the chart notation
						if (m_chartNotation != null)
						{
							m_chartNotation.Close();
						}

						if (Password.CheckRights(Password.EPermission.ATPATIENTAPPT))
						{
							int iIndex;
							iIndex = ToolbarsManager.Tools.IndexOf("ViewChartNotationsMenuItem");
							StateButtonTool btnViewTool = (StateButtonTool)(ToolbarsManager.Tools.GetItem(iIndex));
							iIndex = ToolbarsManager.Tools.IndexOf("AlwaysViewChartNotationsMenuItem");
							StateButtonTool btnAlways_Tool = (StateButtonTool)(ToolbarsManager.Tools.GetItem(iIndex));
							iIndex = ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
							StateButtonTool btnEditTool = (StateButtonTool)(ToolbarsManager.Tools.GetItem(iIndex));

							// While "always view" is checked, the plain View button is disabled,
							// and it is enabled again when "always view" is cleared. The
							// MenuDisplayStyle change is wrapped in the guard flag.
							if (btnAlways_Tool.Checked)
							{
								btnViewTool.SharedProps.Enabled = false;
								m_SettingStateButtonProgramatically = true;
								(tool as StateButtonTool).MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
								m_SettingStateButtonProgramatically = false;
							}
							else
							{
								btnViewTool.SharedProps.Enabled = true;
							}
							OpenNotations(btnEditTool, btnViewTool, btnAlways_Tool);
						}
						else
						{
							// revert state button.
							m_SettingStateButtonProgramatically = true;
							(tool as StateButtonTool).Checked = !(tool as StateButtonTool).Checked;
							m_SettingStateButtonProgramatically = false;
						}
					}
					break;
				case "EditChartNotationsMenuItem":

					{

						// The notation is closed before anything is decided. If the user turns
						// Edit on without the EDITCHARTNOTATIONS right, Edit is unchecked under
						// the guard flag and OpenNotations is not called, so the notation stays
						// closed.
						if (m_SettingStateButtonProgramatically) return;

						int iIndex;
						iIndex = ToolbarsManager.Tools.IndexOf("ViewChartNotationsMenuItem");
						StateButtonTool btnCn_View = (StateButtonTool)(ToolbarsManager.Tools.GetItem(iIndex));
						iIndex = ToolbarsManager.Tools.IndexOf("AlwaysViewChartNotationsMenuItem");
						StateButtonTool btnCn_Always = (StateButtonTool)(ToolbarsManager.Tools.GetItem(iIndex));
						iIndex = ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
						StateButtonTool btnCn_Edit = (StateButtonTool)(ToolbarsManager.Tools.GetItem(iIndex));

						// close the chart notation,
						if (m_chartNotation != null)
						{
							m_chartNotation.Close();
						}


						if (btnCn_Edit.Checked
							&& !Password.CheckRights(Password.EPermission.EDITCHARTNOTATIONS))
						{
							// setup the "enter edit mode" button back to false before switching it.
							if (btnCn_Edit.Checked)
							{
								m_SettingStateButtonProgramatically = true;
								btnCn_Edit.Checked = false;
								m_SettingStateButtonProgramatically = false;
							}
							// not allowed to enter edit. roll back..
						}
						else
						{
							// Edit and View are mutually exclusive, so entering edit clears View.
							if (btnCn_Edit.Checked == true && btnCn_View.Checked == true)
							{
								btnCn_View.Checked = false;
							}

							// Leaving edit mode restores selection and right-click on the charting
							// control and saves the strokes for the current patient. This happens
							// before OpenNotations reopens the notation.
							if (btnCn_Edit.Checked == false)
							{
								// user exited edit mode. save the chart.
								if (m_chartNotation != null)
								{
									m_chartingControl.SelectionEnabled = true;
									m_chartingControl.RightClickEnabled = true;
									m_chartNotation.SaveStrokes(m_selectedPatient.PatientId);
								}
							}
							OpenNotations(btnCn_Edit, btnCn_View, btnCn_Always);
						}
					}
					break;
				case "ChangeAllMenuItem":
					// SetDentitionForAllTeeth returns false when one or more teeth could not
					// change, and one message is shown for the whole call. The selection is
					// cleared and the notation is repainted either way.
					if (!m_selectedPatient.Progress.Dentition.SetDentitionForAllTeeth(Rallato.POAssist.Progress.EDentitionChangeRequest.ToggleDentition))
					{
						string message = StringMgr.RallatoGetString(StringMgr.Module.Chart, "UnableToChangeDentition", "Unable to change dentition state on one or more teeth.");
						RallatoMessageBox.Show(message);
					}
					m_chartingControl.SelectedToothPositions = null;

					if (m_chartNotation != null)
					{
						m_chartNotation.NotationInputControl.Invalidate();
					}
					break;
				case "PrimPermChangeAllPrimMenuItem":
					if (!m_selectedPatient.Progress.Dentition.SetDentitionForAllTeeth(Rallato.POAssist.Progress.EDentitionChangeRequest.PrimaryDentition))
					{
						string message = StringMgr.RallatoGetString(StringMgr.Module.Chart, "UnableToChangeDentition", "Unable to change dentition state on one or more teeth.");
						RallatoMessageBox.Show(message);
					}
					m_chartingControl.SelectedToothPositions = null;
					if (m_chartNotation != null)
					{
						m_chartNotation.NotationInputControl.Invalidate();
					}
					break;
				case "PrimPermChangeAllPermMenuItem":
					if (!m_selectedPatient.Progress.Dentition.SetDentitionForAllTeeth(Rallato.POAssist.Progress.EDentitionChangeRequest.AdultDentition))
					{
						string message = StringMgr.RallatoGetString(StringMgr.Module.Chart, "UnableToChangeDentition", "Unable to change dentition state on one or more teeth.");
						RallatoMessageBox.Show(message);
					}
					m_chartingControl.SelectedToothPositions = null;
					if (m_chartNotation != null)
					{
						m_chartNotation.NotationInputControl.Invalidate();
					}
					break;
				case "PrimPermChangeSelectedMenuItem":
					short[] sSelectedTeeth = m_chartingControl.SelectedToothPositions;

					// Each tooth is toggled on its own, and every failure shows the message again.
					// Two failing teeth show it twice. An empty selection changes nothing, but the
					// selection is still cleared afterwards.
					for (int i = 0; i < sSelectedTeeth.Length; i++)
					{
						short sToothPosition = sSelectedTeeth[i];
						if (!m_selectedPatient.Progress.Dentition.SetDentition(sToothPosition,
							Rallato.POAssist.Progress.EDentitionChangeRequest.ToggleDentition))
						{
							string message = StringMgr.RallatoGetString(StringMgr.Module.Chart, "UnableToChangeDentition", "Unable to change dentition state on one or more teeth.");
							RallatoMessageBox.Show(message);
						}
					}
					m_chartingControl.SelectedToothPositions = null;

					if (m_chartNotation != null)
					{
						m_chartNotation.NotationInputControl.Invalidate();
					}
					break;
					#endregion
					#region Auto button menu items
				case AUTO_STATE_BUTTON_KEY:
					// The procedure codes tool is visible only while auto charting is off, and
					// turning it off also checks "ToggleStateButton". ResetAutoStateButtons then
					// brings the state buttons in line.
					ToolbarsManager.Tools["ChartingProcedureCodes"].SharedProps.Visible = !AutoChartingStateOn;
					if (!AutoChartingStateOn)
					{
						(ToolbarsManager.Tools["ToggleStateButton"] as StateButtonTool).Checked = true;
					}
					ResetAutoStateButtons();
					break;
				case TREATMENT_PLAN_STATE_BUTTON_KEY:
					// With auto charting on, the chosen status is remembered in m_elastState. In
					// both modes the cached procedure codes are submitted with that status and the
					// notation is repainted. The next three cases follow the same pattern with a
					// different EChartStatus.
					if (AutoChartingStateOn)
					{
						m_elastState = EAutoStateButtons.TreatementPlan;
					}
					SubmitCachedProcCodeRequest(EChartStatus.TreatmentPlanned);
					// update the notation to reflect new code.
					if (m_chartNotation != null)
					{
						m_chartNotation.NotationInputControl.Invalidate();
					}
					break;
				case COMPLETED_STATE_BUTTON_KEY:
					if (AutoChartingStateOn)
					{
						m_elastState = EAutoStateButtons.Completed;
					}
					SubmitCachedProcCodeRequest(EChartStatus.Completed);
					// update the notation to reflect new code.
					if (m_chartNotation != null)
					{
						m_chartNotation.NotationInputControl.Invalidate();
					}
					break;
				case EXISTING_STATE_BUTTON_KEY:
					if (AutoChartingStateOn)
					{
						m_elastState = EAutoStateButtons.Existing;
					}
					SubmitCachedProcCodeRequest(EChartStatus.ExistingCurrent);
					// update the notation to reflect new code.
					if (m_chartNotation != null)
					{
						m_chartNotation.NotationInputControl.Invalidate();
					}
					break;
				case EXISTING_OTHER_STATE_BUTTON_KEY:
					if (AutoChartingStateOn)
					{
						m_elastState = EAutoStateButtons.ExistingOther;
					}
					SubmitCachedProcCodeRequest(EChartStatus.ExistingOther);
					// update the notation to reflect new code.
					if (m_chartNotation != null)
					{
						m_chartNotation.NotationInputControl.Invalidate();
					}
					break;

				case "TreatmentPlannerMenuItem":
					ForceClinicalNoteSave();
					// For patient 42 this yields "/ID42 /CHND<form handle>/DATE0", without the
					// case id that the Presenter launch adds.
					cmdLineArgs = "/ID" + m_selectedPatient.PatientId.ToString() +
						" /CHND" + this.Handle.ToString() + "/DATE0";
					RallatoLauncherFuncs.LaunchPelneroApp("TxPlanner.exe", cmdLineArgs);
					break;

				case PERIO_MENU_ITEM_KEY:
					DoPerioMenuItem();
					break;

				case "PatientEducationItem":
					cmdLineArgs = "";
					RallatoLauncherFuncs.LaunchPatientEducation("Pated.exe", cmdLineArgs);
					break;

				case "CopyGraphicChartMenuItem":
					// GetChartImage can return null, and then the clipboard is left as it was.
					// Passing true to SetDataObject keeps the image on the clipboard after the
					// application exits.
					Image chartImage = GetChartImage();
					if (chartImage == null)
					{
						return;
					}
					Clipboard.SetDataObject(chartImage, true);
					break;

				case VIEW_PRESENTERPANE_KEY:
					// The presenter pane is reopened and given the current patient before it is
					// activated.
					DockManager.PaneFromKey(PRESENTERPANE_KEY).Closed = false;
					ChartTxExplorerBar.SelectedPatient = m_selectedPatient;
					DockManager.PaneFromKey(PRESENTERPANE_KEY).Activate();
					break;

				case "ViewPerioWindowMenuItem":
					DockManager.PaneFromKey("PerioPane").Closed = false;
					DockManager.PaneFromKey("PerioPane").Activate();
					break;

				case VIEW_IMAGE_WINDOW_MENU_ITEM_KEY:
					DoViewImageWindowMenuItem();
					break;

				case VIEW_PROG_NOTES_WINDOW_MENU_ITEM_KEY:
					DoViewProgNotesWindowMenuItem();
					break;

				case VIEW_PROC_CODES_WINDOW_MENU_ITEM_KEY:
					DoViewProcCodesMenuItem();
					break;

				case VIEW_PROC_BTNS_WINDOW_MENU_ITEM_KEY:
					DoViewProcButtonsMenuItem();
					break;

				case VIEW_CLIN_NOTES_WINDOW_MENU_ITEM_KEY:
					DoViewClinNotesWindowMenuItem();
					break;

				case "ViewGraphicChartWindowMenuItem":
					DockManager.PaneFromKey("GraphicChartPane").Closed = false;
					DockManager.PaneFromKey("GraphicChartPane").Activate();
					break;

				case "CustomizeToolbarsMenuItem":
					// A toolbar's Tag holds its View button, and that button's Tag holds the
					// toolbar. This is the same pairing the first branch of this method relies on.
					ToolbarsManager.Customize();
					// The toolbars the dialog showed or hid check or uncheck their View > Toolbars buttons.
					foreach (UltraToolbar toolbar in ToolbarsManager.Toolbars)
						if (toolbar.Tag is StateButtonTool)
							(toolbar.Tag as StateButtonTool).Checked = toolbar.Visible;
					break;

				// the next code blocks are related to zooming the chart views 
				case UPPER_ARCH_ZOOM_MENU_ITEM_KEY:
					DoUpperArchZoomMenuItem();
					break;

				case LOWER_ARCH_ZOOM_MENU_ITEM_KEY:
					DoLowerArchZoomMenuItem();
					break;

				case UL_QUAD_ZOOM_MENU_ITEM_KEY:
					DoULQuadZoomMenuItem();
					break;

				case UR_QUAD_ZOOM_MENU_ITEM_KEY:
					DoURQuadZoomMenuItem();
					break;

				case LL_QUAD_ZOOM_MENU_ITEM_KEY:
					DoLLQuadZoomMenuItem();
					break;

				case LR_QUAD_ZOOM_MENU_ITEM_KEY:
					DoLRQuadZoomMenuItem();
					break;

				case ZOOM_ALL_MENU_ITEM_KEY:
					DoZoomAllMenuItem();
					break;

				case VIEW_GRAPHIC_CHART_LEFT_ZOOM_KEY:
					DoViewGraphicChartLeftZoom();
					break;

				case VIEW_GRAPHIC_CHART_RIGHT_ZOOM_KEY:
					DoViewGraphicChartRightZoom();
					break;

				case "TreatmentPlanMenuItem":
					// set the filter based upon if it is checked
					if (MenuItemIsChecked(tool.Key) == m_progressFilter.ViewTreatementPlan)
					{
						break;
					}
					m_progressFilter.ViewTreatementPlan = MenuItemIsChecked(tool.Key);
					break;

				case "ViewConditionsMenuItem":
					// set the filter based upon if it is checked
					if (MenuItemIsChecked(tool.Key) == m_progressFilter.ViewConditions)
					{
						break;
					}
					m_progressFilter.ViewConditions = MenuItemIsChecked(tool.Key);
					break;

				case "CompletedMenuItem":
					if (MenuItemIsChecked(tool.Key) == m_progressFilter.ViewCompletedWork)
					{
						break;
					}
					m_progressFilter.ViewCompletedWork = MenuItemIsChecked(tool.Key);
					break;

				case "ViewExistingMenuItem":
					if (MenuItemIsChecked(tool.Key) == m_progressFilter.ViewExistingWork)
					{
						break;
					}
					m_progressFilter.ViewExistingWork = MenuItemIsChecked(tool.Key);
					break;

				case "ExamsMenuItem":
					if (MenuItemIsChecked(tool.Key) == m_progressFilter.ViewExams)
					{
						break;
					}
					m_progressFilter.ViewExams = MenuItemIsChecked(tool.Key);
					break;

				case "ProcedureNotesMenuItem":
					if (MenuItemIsChecked(tool.Key) == m_progressFilter.ViewProgressNotes)
					{
						break;
					}
					m_progressFilter.ViewProgressNotes = MenuItemIsChecked(tool.Key);
					break;

				case "ViewClinicalNotesMenuItem":
					if (MenuItemIsChecked(tool.Key) == m_progressFilter.ViewClinicalNotes)
					{
						break;
					}
					m_progressFilter.ViewClinicalNotes = MenuItemIsChecked(tool.Key);
					break;

				case "ReferralsMenuItem":
					// unassociate from control's event. turning off events to prevent a circular event.
					ProgressNotes.ShowReferralStateChanged -= ShowReferralStateEvent;
					ProgressNotes.ShowReferrals = MenuItemIsChecked(tool.Key);
					// reassociate with control's event..
					ProgressNotes.ShowReferralStateChanged += ShowReferralStateEvent;
					break;

				case "ViewProgNotesByProviderMenuItem":
					UsersFilter provFilter = new UsersFilter();
					provFilter.IncludeInactived = true;
					Provider[] provList;
					// Three outcomes are possible. Cancel clears the provider filter and
					// resynchronises the menu checks. A selection stores the chosen providers.
					// Anything else leaves the filter as it was and only resynchronises the menu.
					SelectProviderForm.EProvSelectResult ret =
						SelectProviderForm.Launch(m_progressFilter.ViewProviders, out provList, provFilter);
					if (ret == SelectProviderForm.EProvSelectResult.CancelledClosed)
					{
						// user cancelled, get rid of the provider list.
						m_progressFilter.ViewProviders = null;
						SetProgressFilterMenuItems(m_progressFilter);
					}
					else if (ret == SelectProviderForm.EProvSelectResult.SelectionMade)
					{
						m_progressFilter.ViewProviders = provList;
					}
					else
					{
						// just reset the filtermenu items so the menu is consistent.
						SetProgressFilterMenuItems(m_progressFilter);
					}
					break;

				case "ViewProgNotesByDateMenuItem":
					// The date-range dialog changes the filter, so the menu checks and the title
					// bar are refreshed to match it.
					ProgressNotes.SetDateRange();
					SetProgressFilterMenuItems(m_progressFilter);
					// set the date changed
					SetTitleBarText();
					break;

				case "ViewProgNotesBySelectedTeethMenuItem":
					// While this item is checked, the filter follows the selected teeth through
					// ChartingControl_SelectionChanged, seeded here with the current selection.
					// Unchecking detaches the handler and clears the tooth filter.
					if (MenuItemIsChecked(tool.Key))
					{
						m_chartingControl.SelectionChanged += ChartingControl_SelectionChanged;
						// make sure we're setting the changes made in the chart control, not the live values
						m_progressFilter.ViewBySelectedTeeth = SelectedRallatoToothNumbers;

					}
					else
					{
						m_chartingControl.SelectionChanged -= ChartingControl_SelectionChanged;
						m_progressFilter.ViewBySelectedTeeth = null;
					}
					break;

				case "ViewAllProgressNotesMenuItem":
					// Unchecking "view all" does nothing. Checking it widens the dates to
					// DateTime.MinValue through DateTime.MaxValue and drops the provider and tooth
					// filters, including the selection handler.
					if (!MenuItemIsChecked(tool.Key))
					{
						break;
					}
					m_progressFilter.ToDate = DateTime.MaxValue;
					m_progressFilter.FromDate = DateTime.MinValue;
					m_progressFilter.ViewProviders = null;
					m_chartingControl.SelectionChanged -= ChartingControl_SelectionChanged;
					m_progressFilter.ViewBySelectedTeeth = null;
					SetTitleBarText();
					break;

				case "ViewWorkChartViewMenuItem":
					{
						(m_chartingControl as UserControl).Focus();
						// The work-chart layout is applied first. Then the progress-notes pane is
						// brought to the front of its tab group, if that pane exists.
						m_layoutManager.ApplyDefaultLayout(RESERVED_WORKCHART);

						// make the progress notes front..
						if (DockManager.ControlPanes.Exists(PROGRESSNOTESPANE_KEY))
						{
							DockableControlPane pane = DockManager.ControlPanes[PROGRESSNOTESPANE_KEY];
							((DockableGroupPane)pane.DockAreaPane).SelectedTabIndex =
								pane.Index;
						}

						// The chart-notation submenu is enabled only for a valid patient before
						// the notations are reopened from the three buttons' states.
						ToolbarsManager.Tools["ChartNotationsSubMenu"].SharedProps.Enabled =
							m_selectedPatient.IsValid;

						// get toggle buttons
						int iIndex;
						StateButtonTool btnCn_View;
						StateButtonTool btnCn_Always;
						StateButtonTool btnCn_Edit;
						iIndex = ToolbarsManager.Tools.IndexOf("ViewChartNotationsMenuItem");
						btnCn_View = (StateButtonTool)(ToolbarsManager.Tools.GetItem(iIndex));
						iIndex = ToolbarsManager.Tools.IndexOf("AlwaysViewChartNotationsMenuItem");
						btnCn_Always = (StateButtonTool)(ToolbarsManager.Tools.GetItem(iIndex));
						iIndex = ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
						btnCn_Edit = (StateButtonTool)(ToolbarsManager.Tools.GetItem(iIndex));

						// turn buttons on.
						ToolbarsManager.Tools["ChartNotationsSubMenu"].SharedProps.Enabled =
							m_selectedPatient.IsValid;

						OpenNotations(btnCn_Edit, btnCn_View, btnCn_Always);
					}
					break;

				case "ViewFullScrChartViewMenuItem":

					(m_chartingControl as UserControl).Focus();
					// The full-screen layout is applied, then the image pane is hidden.
					m_layoutManager.ApplyDefaultLayout(RESERVED_FULLSCREEN);

					HideImagePane();
					break;

				case "ViewProgNotesViewMenuItem":
					(m_chartingControl as UserControl).Focus();
					m_layoutManager.ApplyDefaultLayout(RESERVED_PROGRESSNOTES);

					if (DockManager.ControlPanes.Exists(PROGRESSNOTESPANE_KEY))
					{
						DockableControlPane pane = DockManager.ControlPanes[PROGRESSNOTESPANE_KEY];
						((DockableGroupPane)pane.DockAreaPane).SelectedTabIndex =
							pane.Index;
					}

					break;

				case "ViewPresenterLayoutMenuItem":
					(m_chartingControl as UserControl).Focus();
					m_layoutManager.ApplyDefaultLayout(RESERVED_PRESENTER);

					if (DockManager.ControlPanes.Exists(PROGRESSNOTESPANE_KEY))
					{
						DockableControlPane pane = DockManager.ControlPanes[PROGRESSNOTESPANE_KEY];
						((DockableGroupPane)pane.DockAreaPane).SelectedTabIndex =
							pane.Index;
					}
					break;

				case "SaveCurrentLayoutMenuItem":
					m_layoutManager.SaveAsNewLayout();
					break;

				case "ManageViewsMenuItem":
					m_layoutManager.ManageCustomLayouts();
					break;

				case "RestoreDefaultStartupMenuItem":
					(m_chartingControl as UserControl).Focus();
					m_layoutManager.ApplyStarupLayout();
					break;

				case "RestoreDefaultSystemMenuItem":
					(m_chartingControl as UserControl).Focus();
					m_layoutManager.ApplyDefaultLayout(RESERVED_RESTORE);
					// Restoring the system default also forces the 2D engine and checks its menu
					// item, so the menu matches the engine.
					SetChartingEngine(EEngineFlavor.EngineFlavor2D);
					CheckMenuItem("View2DTeethMenuItem", true);
					break;

				case "View2DTeethMenuItem":
					{
						// The 2D view is switched to only from the arch or mouth graphic engines.
						// In any other mode the click returns without changes.
						if (m_chartingEngineMode != EEngineFlavor.ArchGraphic
							&& m_chartingEngineMode != EEngineFlavor.MouthGraphic)
						{
							return;
						}

						// get toggle buttons
						int iIndex;
						iIndex = ToolbarsManager.Tools.IndexOf("ViewChartNotationsMenuItem");
						StateButtonTool btnCn_View = (StateButtonTool)(ToolbarsManager.Tools.GetItem(iIndex));
						iIndex = ToolbarsManager.Tools.IndexOf("AlwaysViewChartNotationsMenuItem");
						StateButtonTool btnCn_Always = (StateButtonTool)(ToolbarsManager.Tools.GetItem(iIndex));
						iIndex = ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
						StateButtonTool btnCn_Edit = (StateButtonTool)(ToolbarsManager.Tools.GetItem(iIndex));

						ToolbarsManager.Tools["ChartNotationsSubMenu"].SharedProps.Enabled =
							m_selectedPatient.IsValid;

						// The engine is switched before OpenNotations, so the notations open
						// against the 2D chart. The tooth-dependent menu items are then enabled
						// for a valid patient.
						SetChartingEngine(EEngineFlavor.EngineFlavor2D);
						OpenNotations(btnCn_Edit, btnCn_View, btnCn_Always);

						// set active buttons
						if (m_selectedPatient.IsValid)
						{
							ToolbarsManager.Tools["PrimPermMenuItem"].SharedProps.Enabled = true;
							ToolbarsManager.Tools["PrimPermChangeSelectedMenuItem"].SharedProps.Enabled = true;
							ToolbarsManager.Tools["ViewProgNotesBySelectedTeethMenuItem"].SharedProps.Enabled = true;
						}
					}
					break;

				case "ArchGraphicView":
					SetChartingEngine(EEngineFlavor.ArchGraphic);
					// set active buttons
					if (m_selectedPatient.IsValid)
					{
						ToolbarsManager.Tools["PrimPermMenuItem"].SharedProps.Enabled = true;
						ToolbarsManager.Tools["PrimPermChangeSelectedMenuItem"].SharedProps.Enabled = true;
						ToolbarsManager.Tools["ViewProgNotesBySelectedTeethMenuItem"].SharedProps.Enabled = true;
					}
					break;

				case "MouthGraphicView":
					// The mouth view turns the chart-notation submenu off and unchecks Edit and
					// View. It also disables changing the selected teeth and filtering notes by
					// them, and leaves only PrimPermMenuItem enabled for a valid patient.
					SetChartingEngine(EEngineFlavor.MouthGraphic);
					// set active buttons
					ToolbarsManager.Tools["ChartNotationsSubMenu"].SharedProps.Enabled = false;
					(ToolbarsManager.Tools["EditChartNotationsMenuItem"] as StateButtonTool).Checked = false;
					(ToolbarsManager.Tools["ViewChartNotationsMenuItem"] as StateButtonTool).Checked = false;
					ToolbarsManager.Tools["PrimPermChangeSelectedMenuItem"].SharedProps.Enabled = false;
					ToolbarsManager.Tools["ViewProgNotesBySelectedTeethMenuItem"].SharedProps.Enabled = false;
					if (m_selectedPatient.IsValid)
					{
						ToolbarsManager.Tools["PrimPermMenuItem"].SharedProps.Enabled = true;
					}
					break;

				case "PaintBySelectViewMenuItem":
					if (MenuItemIsChecked(tool.Key))
					{
						// When checked, the chart paints with the progress filter's mouth filter,
						// otherwise with the paint filter's. The title bar is updated in both
						// cases.
						m_chartingControl.Mouth = m_progressFilter.MouthFilter;
					}
					else
					{
						m_chartingControl.Mouth = m_chartPaintFilter.MouthFilter;
					}
					SetTitleBarText();
					break;

				case "ImageAquireIntraoralMenuItem":
					if (!Password.CheckRights(Password.EPermission.USEIMAGING) || !CanDoImaging)
					{
						return;
					}
					// capture an image with the easy intraoral
					RallatoImage.Service.DoAcquireIntraoralImage();
					break;

				case "ImageAquireXrayBySensorMenuItem":
					if (!Password.CheckRights(Password.EPermission.USEIMAGING) || !CanDoImaging)
					{
						return;
					}
					// call the easy digital Module
					RallatoImage.Service.DoAcquireDigitalXray(SelectedTeeth);
					break;

				case "ImageAquireXrayByScannerMenuItem":
					if (!Password.CheckRights(Password.EPermission.USEIMAGING) || !CanDoImaging)
					{
						return;
					}
					RallatoImage.Service.DoAcquirePhosphorPlate(SelectedTeeth);
					break;

				case "ImageViewBySelectTeethMenuItem":
					// Viewing by selected teeth checks ImageIsInstalled, not CanDoImaging as the
					// capture cases do.
					if (!Password.CheckRights(Password.EPermission.USEIMAGING) || !ImageIsInstalled)
					{
						return;
					}
					RallatoImage.Service.ViewBySelectedTeeth = MenuItemIsChecked(tool.Key);
					break;

				case "ImageAssignTeethToImagesMenuItem":
					if (!Password.CheckRights(Password.EPermission.USEIMAGING) || !CanDoImaging)
					{
						return;
					}
					RallatoImage.Service.DoAssignTeethToImages(SelectedTeeth);
					break;

				case "ImageToggleImagePaneMenuItem":
					// Toggling the image pane needs only the USEIMAGING right.
					if (!Password.CheckRights(Password.EPermission.USEIMAGING))
					{
						return;
					}
					DoToggleImagePane();
					break;

				case "SetupPrinterMenuItem":
					// The using block disposes the printer setup form once its modal dialog
					// closes.
					using (PrinterSetup ps = new PrinterSetup())
					{
						ps.ShowDialog();
					}
					break;

				case "SetupProcBtnsMenuItem":
					if (!Password.CheckRights(Password.EPermission.CHARTOPTIONS))
					{
						return;
					}
					ProcButtons.Setup();
					break;

				case "SetupChartColorsMenuItem":
					if (!Password.CheckRights(Password.EPermission.CHARTOPTIONS))
					{
						return;
					}
					SetupChartDisplayForm.Launch(new DisplayThemeManager());
					break;

				case "SetupImageMenuItem":
					if (!CanDoImaging)
					{
						return;
					}
					// A hidden image pane is unhidden and hidden again before imaging setup runs,
					// so it ends up hidden as before.
					if (ImagePaneHidden)
					{
						UnhideImagePane();
						HideImagePane();
					}
					RallatoImage.Service.DoSetupImage();
					break;

				case "SetupViewWithExistingMenuItem":
					SetInvalidCondViewOption(EViewInvalidCondition.ViewWithExisting);
					break;

				case "SetupViewWithConditionsMenuItem":
					SetInvalidCondViewOption(EViewInvalidCondition.ViewWithConditions);
					break;

				case "SetupDoNotViewCondDiagMenuItem":
					SetInvalidCondViewOption(EViewInvalidCondition.DoNotView);
					break;

				case "VoiceProcSetup":
					// The field is passed by reference, so VoiceProcSetup can change
					// m_VerifyVoiceProcedurePost directly.
					VoiceProcSetup.Show(ProcButtons, ref this.m_VerifyVoiceProcedurePost);
					break;

				case "HelpContentsMenuItem":
					Help.ShowHelp(this, MainHelp, HelpNavigator.TableOfContents);
					break;

				case "HelpDentalTermsMenuItem":
					Help.ShowHelp(this, DTXTERMShelp, HelpNavigator.TableOfContents);
					break;

				case "HelpUsingHelpMenuItem":
					LaunchHelp(EChartHelpType.UsingHelp);
					break;

				case "HelpPelneroProfMenuItem":
					LaunchHelp(EChartHelpType.PelneroProfessor);
					break;

				case "HelpAboutMenuItem":
					LaunchHelp(EChartHelpType.About);
					break;

				case "ClearSelectedTeethButton":
					// Both the tooth selection and the cached procedure codes are reset to empty
					// arrays, not to null.
					m_chartingControl.SelectedToothPositions = new short[0];
					this.CachedProcCodes = new string[0];
					break;
				#endregion
				#region Special menu items
				default:
					// if the tag points to a layout then is is a customized defualt layout
					if (tool.SharedProps.Tag is string
						&& (string)tool.SharedProps.Tag == CUST_LAYOUT_TAGIDENTIFIER)
					{
						(this.m_chartingControl as UserControl).Focus();
						m_layoutManager.ApplyLayout(Password.GetLoggedUserId(), tool.Key, ECustomizationType.LayoutChart, true);
					}
					break;
				#endregion
			} // end switch
		} // end HandleToolbarButtonClick

		#endregion HandleToolbarButtonClick
	} // end class ChartForm
} // end namespace

/*
 * Manages the chart form's docked image pane and its link to the image service, and keeps the
 * title bar, toolbar and charting control in step with the selected patient. The Do-prefixed
 * wrappers check ImageIsInitialized or ImageIsInstalled before they touch the dock pane, so
 * callers can invoke them whether or not imaging is set up. Patient change events arrive through
 * OnPatientInfoChanged, which branches on the change reason and reuses DoPatObjectChangedStuff for
 * the shared refresh. SaveNotationState records which notation mode was on, clears the mode
 * buttons and disables the notations submenu.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Rallato.Controls;
using Rallato.Customizer;
using System.Diagnostics;
using Rallato.Shared;
using Rallato.Shared.Legacy;
using Rallato.Controls.Notation;
using Rallato.Strings;
using Rallato.POAssist.Progress;

using Rallato.POAssist;
using Customizer = Rallato.Customizer;
using Debug = System.Diagnostics.Debug;
using Rallato.Controls.ProcCodeList;
using Rallato.Shared.Forms;
using Guru;
using Infragistics.Win.UltraWinToolbars;
using Img.Image;

namespace Rallato.Chart
{
	public partial class ChartForm : System.Windows.Forms.Form, ILayoutMananger, ICustomizable
	{
		private void DoUnhideImagePane ()
		{
			if (ImageIsInitialized)
				UnhideImagePane ();
		}
		private void UnhideImagePane ()
		{
			// PaneFromKey can return null when no pane has that key, so the null check makes the
			// call do nothing instead of throwing.
			Infragistics.Win.UltraWinDock.DockablePaneBase imagePane = DockManager.PaneFromKey ( IMAGEPANE_KEY );
			if ( imagePane != null )
			{
				imagePane.Closed = false;
				// Keeps the toggle menu item's check mark in step with the pane that was just
				// reopened.
				CheckMenuItem( "ImageToggleImagePaneMenuItem", true );
			}
		}

		private void DoActivateImagePane ()
		{
			if (ImageIsInitialized)
				ActivateImagePane();
		}
		private void ActivateImagePane ()
		{
			Infragistics.Win.UltraWinDock.DockablePaneBase imagePane = DockManager.PaneFromKey ( IMAGEPANE_KEY );
			if ( imagePane != null )
			{
				imagePane.Activate ();
			}
		}

		private void DoToggleImagePane ()
		{
			if (ImageIsInstalled)
				ToggleImagePane ();
		}
		/// <summary>
		/// Opens or hides the pane to match the toggle button's current checked state.
		/// </summary>
		private void ToggleImagePane ()
		{
			// Uses a direct cast after "as", so a tool under this key that is not a
			// StateButtonTool throws NullReferenceException.
			if( ( ToolbarsManager.Tools["ImageToggleImagePaneMenuItem"] as Infragistics.Win.UltraWinToolbars.StateButtonTool).Checked )
			{
				ShowImagePane ();
			}
			else
			{
				HideImagePane ();
			}
		}

		/// <summary>
		/// Removing a new delegate works because delegates compare equal by target and method, so
		/// the handler attached earlier is the one detached.
		/// </summary>
		private void DisconnectImage ()
		{
			if (ImageIsInitialized)
			{
				Img.Image.RallatoImage.Service.ImagesSelectedChanged -= new Img.Image.RallatoImage.ImagesSelectedChangedHandler(ImagesSelectedChanged);
				Img.Image.RallatoImage.Service.ViewBySelectedTeethChanged -= new Img.Image.RallatoImage.ViewBySelectedTeethChangedHandler(ViewBySelectedTeethChanged);
				m_chartingControl.SelectionChanged -= new SelectionChangedHandler(ImageToothSelectionChanged);
				// Resets the refresh and selection counters so the next patient starts from zero.
				m_ImgRefreshMsg = 0;
				m_ImagesSelected = 0;
				Img.Image.RallatoImage.Service.Patient = null;
				Img.Image.RallatoImage.Service.Chart = null;
			}
		}

		private void CloseImage()
		{
			// Two gates: installed is checked here, and DisconnectImage also requires initialized.
			// The image count handler, attached per patient, comes off here too.
			if (ImageIsInstalled)
			{
				DisconnectImage();
				Img.Image.RallatoImage.Service.ImageCountChanged -= new Img.Image.RallatoImage.ImageCountChangedHandler(ImageCountChanged);
			}
		}

		/// <summary>
		/// Shared refresh for a newly assigned or changed patient: enables the patient menu items,
		/// shows the name in the toolbar and sends the patient to the DDE link.
		/// </summary>
		private void DoPatObjectChangedStuff ()
		{
			SetPatientRelatedMenuItemState (true);
			ToolbarsManager.Tools [ "PatientNameToolbarItem" ].SharedProps.Caption = m_selectedPatient.Name_LFMP;
			ToolbarsManager.Tools [ "PatientNameToolbarItem" ].SharedProps.ToolTipText = m_selectedPatient.Name_LFMP;
			LegacyFuncs.UpdateDdePatient (this, m_selectedPatient.PatientId, m_selectedPatient.Name_LFM);
			// Clears any tooth selection carried over from the previous patient.
			m_chartingControl.SelectedToothPositions = null;
		}

		private void OnPatientInfoChanged (object sender, Rallato.POAssist.POAEventArgs e)
		{
			// The title and menu icons are refreshed before the switch, so they update for every
			// reason, Cleared included.
			SetTitleBarText();
			SetPatientRelatedMenuIcons (m_selectedPatient);
			switch (e.Reason)
			{
				// Resets patient-specific UI to an empty state: a blank name, a zero DDE patient
				// id and a disabled provider combo.
				case Rallato.POAssist.EInfoChangedReason.Cleared:
					SetPatientRelatedMenuItemState (false);
					ToolbarsManager.Tools [ "PatientNameToolbarItem" ].SharedProps.Caption = "";
					ToolbarsManager.Tools [ "PatientNameToolbarItem" ].SharedProps.ToolTipText = "Patient Name";
					( ToolbarsManager.Tools [ "ProviderComboToolbarItem" ] as ComboBoxTool ).Text = "";
					LegacyFuncs.UpdateDdePatient (this, 0, "");
					ToolbarsManager.Tools [ "ProviderComboToolbarItem" ].SharedProps.Enabled = false;
					PopulateChartingProviderCombo ();
					m_chartUseProvider.Clear (true);
					m_chartingControl.SelectionChanged -= new SelectionChangedHandler (ChartingControl_SelectionChanged);
					m_chartingControl.SelectedToothPositions = null;
					ProcCodeList.DeselectAll();
					this.ClearToothImageIndicators();
					this.ImageCount = 0;
					if (this.ImageIsInitialized)
					{
						// Pairs with the subscription in InitialAssignment, which keeps the handler
						// attached once however many patients are selected in turn.
						Img.Image.RallatoImage.Service.ImageCountChanged -= new Img.Image.RallatoImage.ImageCountChangedHandler(ImageCountChanged);
					}
					break;

				case Rallato.POAssist.EInfoChangedReason.InitialAssignment:
					// Preselects the patient's primary provider in the provider combo.
					m_chartUseProvider.Select (RallatoSysCache.Users.FindById (m_selectedPatient.PrimaryProviderId));
					ToolbarsManager.Tools [ "ProviderComboToolbarItem" ].SharedProps.Enabled = true;
					m_chartingControl.SelectionChanged -= new SelectionChangedHandler (ChartingControl_SelectionChanged);
					m_chartingControl.SelectedToothPositions = null;
					ProcCodeList.DeselectAll();
					DoPatObjectChangedStuff ();
					if (this.ImageIsInitialized)
					{
						Img.Image.RallatoImage.Service.ImageCountChanged -= new Img.Image.RallatoImage.ImageCountChangedHandler(ImageCountChanged);
						Img.Image.RallatoImage.Service.ImageCountChanged += new Img.Image.RallatoImage.ImageCountChangedHandler(ImageCountChanged);
					}
					// The alert popup runs after the patient's toolbar and chart state is
					// refreshed.
					LegacyFuncs.PopupPatientAlert (Handle, m_selectedPatient.PatientId, EPatientAlertDisplayAreas.PatientChartForm);
					break;

				case Rallato.POAssist.EInfoChangedReason.PatientChartUseProvider:
				// The chart-use provider reason and any unlisted reason only refresh the patient
				// name and DDE link.
				default:
					DoPatObjectChangedStuff ();
					break;
			}
			UpdatePerioPatient();
			// The cached procedure codes are reset to an empty array after every patient change.
			CachedProcCodes = new string [] { };
		}

		private void SetTitleBarText()
		{
			// Example: if FromDate is MinValue and ToDate is a real date, the title ends with "for
			// the date range ALL to" followed by the short form of ToDate.
			string title = "Pelnero Patient Chart";
			if (m_selectedPatient.IsValid)
			{
				title += " - " + m_selectedPatient.Name_LFMP_Chart_PRIVACY;
				// The date range is shown only when the chart's mouth is the mouth the progress
				// filter was set for.
				if (m_chartingControl.Mouth == m_progressFilter.MouthFilter)
				{
					if (m_progressFilter.FromDate != System.DateTime.MinValue || m_progressFilter.ToDate != System.DateTime.MaxValue)
					{
						title += " - for the date range ";
						if (m_progressFilter.FromDate == System.DateTime.MinValue)
							title += "ALL";
						else
							title += m_progressFilter.FromDate.ToShortDateString();
						title += " to ";
						if (m_progressFilter.ToDate == System.DateTime.MaxValue)
							title += "ALL";
						else
							title += m_progressFilter.ToDate.ToShortDateString();
					}
				}
			}
			this.Text = title;
		}

		private void chartUseProvider_InfoChangedEvent(object changedObject, Rallato.POAssist.POAEventArgs e)
		{
			// Reassigns the same provider object to the property, presumably so that its setter
			// reruns its side effects after the provider changes.
			ChartUseProvider = m_chartUseProvider;
		}

		private void SaveNotationState ()
		{
			if( m_chartNotation != null )
			{
				// A value of 0 means no mode button was checked. Otherwise the field holds the
				// tool index of the last checked button in view, always-view, edit order, so edit
				// wins when several are checked.
				m_notationState = 0 ;
				int index = ToolbarsManager.Tools.IndexOf( "ViewChartNotationsMenuItem" );
				StateButtonTool viewButton = (StateButtonTool)ToolbarsManager.Tools.GetItem( index );
				if ( viewButton.Checked )
				{
					m_notationState = index ;
				}
				index = ToolbarsManager.Tools.IndexOf( "AlwaysViewChartNotationsMenuItem" );
				StateButtonTool alwaysButton = (StateButtonTool)ToolbarsManager.Tools.GetItem( index );
				if ( alwaysButton.Checked )
				{
					m_notationState = index ;
				}
				index = ToolbarsManager.Tools.IndexOf( "EditChartNotationsMenuItem" );
				StateButtonTool editButton = (StateButtonTool)ToolbarsManager.Tools.GetItem( index );
				if ( editButton.Checked )
				{
					m_notationState = index ;
				}
				// Leaving edit mode restores chart selection and right-click before the notations
				// close.
				if( editButton.Checked && m_chartNotation != null  && m_selectedPatient.IsValid )
				{
					m_chartingControl.SelectionEnabled = true;
					m_chartingControl.RightClickEnabled = true;
					CloseNotations();
				}
				// Only the edit and view buttons are unchecked. The always-view button keeps its
				// state.
				editButton.Checked = false;
				viewButton.Checked = false;
			}
			// The submenu is disabled even when no notation object exists.
			ToolbarsManager.Tools[ "ChartNotationsSubMenu" ].SharedProps.Enabled = false;
		}

		private void ultraToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
		{
			HandleToolbarButtonClick( e.Tool );
		}
	}
}

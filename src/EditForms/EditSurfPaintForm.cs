/*
 * Opens a modal dialog for editing a procedure's surface restoration customization flags, but only
 * after the user passes the permission check that matches the procedure's chart status.
 * EditSurfacePainting is the single way in. It checks rights, fills the read-only labels from the
 * ProcedureContainer, loads the current flags into the SurfacePaintSelection control and limits
 * the enabled checkboxes to the procedure's surfaces. The flags are written back to the container
 * only when the dialog ends with something other than Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Rallato.Controls;
using Rallato.Shared.Legacy;
using Rallato.PORep;
using Rallato.POAssist.Progress.Mouth;
using Rallato.POAssist.Progress.Items;

namespace Rallato.Chart.EditForms
{
	public class EditSurfPaintForm : System.Windows.Forms.Form
	{
		private Infragistics.Win.Misc.UltraButton OkBtn;
		private Infragistics.Win.Misc.UltraButton CancelBtn;
		private Infragistics.Win.Misc.UltraGroupBox ProcInfoGroupBox;
        private System.Windows.Forms.Label ToothNumLabel;
        /// <summary>
        /// Declared as a Label, so the surface string is shown but cannot be edited.
        /// </summary>
        private System.Windows.Forms.Label SurfaceStringTextBox;
		private System.Windows.Forms.Label DateLabel;
        /// <summary>
        /// Also a Label: the tooth number is display-only.
        /// </summary>
        private System.Windows.Forms.Label ToothNumTextBox;
		private SurfacePaintSelection SurfPaintSelectionCtrl;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// Private, so the form is only ever built and configured through EditSurfacePainting.
		/// </summary>
		private EditSurfPaintForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Returns OK only when the rights check passes and the dialog is not cancelled; pc is
		/// modified only in that case.
		/// </summary>
		internal static DialogResult EditSurfacePainting( ProcedureContainer pc )
		{
			// check priveliges
			Password.EPermission SR;
			// Picks the permission the user must hold for this chart status; any status not listed
			// falls to the default branch.
			switch (pc.ChartStatus)
			{
				case EChartStatus.Estimate:
				case EChartStatus.TreatmentPlanned:
					SR = Password.EPermission.CreateEditTreatment;
					break;

				case EChartStatus.ExistingCurrent: 
				case EChartStatus.ExistingOther:
				case EChartStatus.Referred:
					SR = Password.EPermission.DeleteClinical; 
					break;

				case EChartStatus.Completed:
					SR = Password.EPermission.UpdateClinicalPostTreatmentNote;
					break;

				default :
					SR = Password.EPermission.DeleteEstimate; 
					break;
			}


			// A denied check returns Cancel without showing anything, so callers see the same
			// result as a user cancel.
			if (Password.CheckRights(SR) == false)
			{
				return DialogResult.Cancel;
			}

			// edit surface restoration customization flags
			using EditSurfPaintForm dlg = new EditSurfPaintForm();
			dlg.ToothNumTextBox.Text = pc.ToothString;
			dlg.SurfaceStringTextBox.Text = pc.Surface;
			dlg.DateLabel.Text = pc.Date.Date.ToShortDateString();
			dlg.SurfPaintSelectionCtrl.SurfacePaintFlags = pc.SurfaceRestorationCustomizationFlags;

			// Only the first affected tooth decides whether pits can be selected, so AffectedTeeth
			// must hold at least one tooth or the indexing throws.
			if (MouthFilter.IsIncisor(pc.AffectedTeeth[0]))
			{
				dlg.SurfPaintSelectionCtrl.PitsSelectionEnabled = false;
			}
			else
			{
				dlg.SurfPaintSelectionCtrl.PitsSelectionEnabled = true;
			}

      dlg.SurfPaintSelectionCtrl.EnableCheckBoxes (GetSurfaces (pc.Surface));

			// The OK button, Enter through AcceptButton, or any other non-Cancel result commits
			// the edited flags.
			if (dlg.ShowDialog() != DialogResult.Cancel)
			{
				pc.SurfaceRestorationCustomizationFlags = dlg.SurfPaintSelectionCtrl.SurfacePaintFlags;

				return DialogResult.OK;
			}

			return DialogResult.Cancel;
		}

    private static SurfacePaintSelection.SelectedSurfacesFlags GetSurfaces(string surfaces)
    {
        SurfacePaintSelection.SelectedSurfacesFlags SF = SurfacePaintSelection.SelectedSurfacesFlags.None;

        // Pick off M/O/I/D/B/L
        char[] SurfArray = surfaces.ToCharArray();
        foreach (char c in SurfArray)
        {
            switch (Char.ToUpper(c))
            {
                case 'C':
                case 'E':
                case 'J':
                case 'K':
                case 'N':
                    break;
                case 'M':
                    SF |= SurfacePaintSelection.SelectedSurfacesFlags.Mesial;
                    break;
                case 'I':
                case 'O':
                    SF |= SurfacePaintSelection.SelectedSurfacesFlags.Occlusal;
                    break;
                case 'D':
                    SF |= SurfacePaintSelection.SelectedSurfacesFlags.Distal;
                    break;
                case 'L':
                    SF |= SurfacePaintSelection.SelectedSurfacesFlags.Lingual;
                    break;
                case 'B':
                case 'F':
                    SF |= SurfacePaintSelection.SelectedSurfacesFlags.Buccal;
                    break;
            }
        }
        return SF;
    }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SurfPaintSelectionCtrl = new SurfacePaintSelection();
			this.OkBtn = new Infragistics.Win.Misc.UltraButton();
			this.CancelBtn = new Infragistics.Win.Misc.UltraButton();
			this.ProcInfoGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.ToothNumLabel = new System.Windows.Forms.Label();
			this.SurfaceStringTextBox = new System.Windows.Forms.Label();
            this.DateLabel = new System.Windows.Forms.Label();
			this.ToothNumTextBox = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.ProcInfoGroupBox)).BeginInit();
			this.ProcInfoGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// SurfPaintSelectionCtrl
			// 
			this.SurfPaintSelectionCtrl.Location = new System.Drawing.Point(8, 72);
			this.SurfPaintSelectionCtrl.Name = "SurfPaintSelectionCtrl";
			this.SurfPaintSelectionCtrl.PitsSelectionEnabled = true;
			this.SurfPaintSelectionCtrl.Size = new System.Drawing.Size(232, 184);
			this.SurfPaintSelectionCtrl.SurfacePaintFlags = Rallato.PORep.Progress.SurfaceRestorationFlags.None;
			this.SurfPaintSelectionCtrl.TabIndex = 0;
			// 
			// OkBtn
			// 
			this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OkBtn.Location = new System.Drawing.Point(88, 264);
			this.OkBtn.Name = "OkBtn";
			this.OkBtn.TabIndex = 1;
			this.OkBtn.Text = "OK";
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(165, 264);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.TabIndex = 1;
			this.CancelBtn.Text = "Cancel";
			// 
			// ProcInfoGroupBox
			// 
			this.ProcInfoGroupBox.Controls.Add(this.ToothNumLabel);
			this.ProcInfoGroupBox.Controls.Add(this.SurfaceStringTextBox);
			this.ProcInfoGroupBox.Controls.Add(this.DateLabel);
			this.ProcInfoGroupBox.Controls.Add(this.ToothNumTextBox);
			this.ProcInfoGroupBox.Location = new System.Drawing.Point(8, 8);
			this.ProcInfoGroupBox.Name = "ProcInfoGroupBox";
			this.ProcInfoGroupBox.Size = new System.Drawing.Size(232, 56);
			this.ProcInfoGroupBox.SupportThemes = false;
			this.ProcInfoGroupBox.TabIndex = 2;
			this.ProcInfoGroupBox.Text = "Procedure Information";
			// 
			// ToothNumLabel
			// 
            this.ToothNumLabel.Location = new System.Drawing.Point(8, 24);
            this.ToothNumLabel.Name = "ToothNumLabel";
            this.ToothNumLabel.Size = new System.Drawing.Size(32, 16);
            this.ToothNumLabel.TabIndex = 0;
            this.ToothNumLabel.Text = "Th#";
			// 
			// SurfaceStringTextBox
			// 
			this.SurfaceStringTextBox.Location = new System.Drawing.Point(72, 24);
			this.SurfaceStringTextBox.Name = "SurfaceStringTextBox";
			this.SurfaceStringTextBox.Size = new System.Drawing.Size(64, 16);
			this.SurfaceStringTextBox.TabIndex = 0;
			this.SurfaceStringTextBox.Text = "MODLF";
			this.SurfaceStringTextBox.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// DateLabel
			// 
			this.DateLabel.Location = new System.Drawing.Point(144, 24);
			this.DateLabel.Name = "DateLabel";
			this.DateLabel.Size = new System.Drawing.Size(80, 16);
			this.DateLabel.TabIndex = 0;
			this.DateLabel.Text = "99/99/9999";
			this.DateLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// ToothNumTextBox
			// 
			this.ToothNumTextBox.Location = new System.Drawing.Point(40, 24);
			this.ToothNumTextBox.Name = "ToothNumTextBox";
			this.ToothNumTextBox.Size = new System.Drawing.Size(24, 16);
			this.ToothNumTextBox.TabIndex = 0;
			this.ToothNumTextBox.Text = "2";
			// 
			// EditSurfPaintForm
			// 
            this.AcceptButton = this.OkBtn;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.CancelBtn;
            this.Text = "Edit Surface Painting";
            this.ClientSize = new System.Drawing.Size(248, 294);
            this.ControlBox = false;
			this.Controls.Add(this.ProcInfoGroupBox);
            this.Controls.Add(this.OkBtn);
            this.Controls.Add(this.SurfPaintSelectionCtrl);
            this.Controls.Add(this.CancelBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "EditSurfPaintForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.ProcInfoGroupBox)).EndInit();
			this.ProcInfoGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}

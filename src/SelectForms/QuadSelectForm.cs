/*
 * Shows a modal quadrant picker at the mouse cursor for one procedure code, preselects the
 * quadrants that hold the chosen teeth, and returns the quadrants the user confirms.
 * SelectQuadrants builds the form, seeds quadrantSelectionControl1 and reads its selection back
 * after ShowDialog. The OK button's handler is the only path to an OK result, and it takes that
 * path only when a quadrant is selected; the Cancel button carries DialogResult.Cancel, and the
 * form has no control box. When a voice provider is initialized, voice vocabulary follows the
 * form's activation.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Rallato.Chart.SelectForms
{
	internal class QuadSelectForm : Rallato.Chart.SelectForms.BaseSelectForm
	{
		#region Constructor
		private QuadSelectForm()
		{
			InitializeComponent();
			this.InitializeVoice();
		}
		/// <summary>
		/// Returns the quadrants confirmed for the procedure, or an empty array if cancelled.
		/// </summary>
		internal static Rallato.PORep.EProcedureQuadrant[] SelectQuadrants(string adaCode, Rallato.PORep.ERallatoToothNumber[] selectedToothNumbers)
		{
			using Rallato.Chart.SelectForms.QuadSelectForm selectForm = new QuadSelectForm();
			// StartPosition is Manual, so the position that RepositionForm sets from the cursor is
			// kept when the dialog opens.
			Point mousePosition = System.Windows.Forms.Cursor.Position;
			selectForm.RepositionForm(mousePosition);
			System.Collections.ArrayList quads = new System.Collections.ArrayList();
			selectForm.Text = selectForm.Text + "  [" + adaCode + "]";
			// This preselects each distinct quadrant of the chosen teeth. Duplicate teeth or teeth
			// in the same quadrant add one entry only.
			foreach(Rallato.PORep.ERallatoToothNumber toothNum in selectedToothNumbers)
			{
				// The quadrant is read from the tooth's chart position, not from the tooth number
				// itself.
				short toothPosition = Rallato.POAssist.Progress.Mouth.MouthFilter.GetToothPosition(toothNum);
				Rallato.PORep.EProcedureQuadrant quad = Rallato.POAssist.Progress.Mouth.MouthFilter.Quadrant(toothPosition);

				if(! quads.Contains(quad))
				{
					quads.Add(quad);
				}
			}

			// The ArrayList is copied to a typed array in first-seen order; with no teeth given,
			// the control starts with nothing selected.
			selectForm.quadrantSelectionControl1.SelectedQuadrants = (Rallato.PORep.EProcedureQuadrant[])quads.ToArray(typeof(Rallato.PORep.EProcedureQuadrant));
			if (selectForm.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
			{
				return selectForm.quadrantSelectionControl1.SelectedQuadrants;
			}

			// On Cancel an empty array is returned, never null.
			return new Rallato.PORep.EProcedureQuadrant[0];
		}
		#endregion 

		#region Control Member Vars
		private Infragistics.Win.Misc.UltraButton Accept;
		internal Rallato.Controls.QuadrantSelectionControl quadrantSelectionControl1;
		private Infragistics.Win.Misc.UltraButton CancelBtn;
		#endregion 

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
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
			this.Accept = new Infragistics.Win.Misc.UltraButton();
			this.quadrantSelectionControl1 = new Rallato.Controls.QuadrantSelectionControl();
			this.CancelBtn = new Infragistics.Win.Misc.UltraButton();
			this.SuspendLayout();
			// 
			// Accept
			// 
			this.Accept.Location = new System.Drawing.Point(16, 136);
			this.Accept.Name = "Accept";
			this.Accept.Size = new System.Drawing.Size(64, 23);
			this.Accept.TabIndex = 1;
			this.Accept.Text = "OK";
			this.Accept.Click += new System.EventHandler(this.ultraButton1_Click);
			 
			// 
			// quadrantSelectionControl1
			// 
			this.quadrantSelectionControl1.AllowMultipleSelection = true;
			this.quadrantSelectionControl1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.quadrantSelectionControl1.Location = new System.Drawing.Point(8, 0);
			this.quadrantSelectionControl1.Name = "quadrantSelectionControl1";
			this.quadrantSelectionControl1.SelectedQuadrants = new Rallato.PORep.EProcedureQuadrant[0];
			this.quadrantSelectionControl1.Size = new System.Drawing.Size(160, 128);
			this.quadrantSelectionControl1.TabIndex = 2;
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(96, 136);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(64, 23);
			this.CancelBtn.TabIndex = 3;
			this.CancelBtn.Text = "Cancel";
			// 
			// QuadSelectForm
			// 
			this.AcceptButton = this.Accept;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.CancelBtn;
			this.Text = "Select Quadrant";
			this.ClientSize = new System.Drawing.Size(178, 168);
			this.ControlBox = false;
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.quadrantSelectionControl1);
			this.Controls.Add(this.Accept);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "QuadSelectForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Accept has no DialogResult of its own, so the dialog closes with OK only here, when at
		/// least one quadrant is selected. An empty selection shows a message and leaves the dialog
		/// open.
		/// </summary>
		internal void ultraButton1_Click(object sender, System.EventArgs e)
		{
			if(this.quadrantSelectionControl1.SelectedQuadrants.Length > 0)
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			else
			{
				string cap = Rallato.Strings.StringMgr.RallatoGetString("BelsaRa", "BelsaRa");
				string msg = Rallato.Strings.StringMgr.RallatoGetString(Rallato.Strings.StringMgr.Module.ChartResources, "QuadrantMustBeSelected",  "A quadrant must be selected for this procedure.");
				Rallato.Controls.RallatoMessageBox.Show(msg, cap, MessageBoxButtons.OK);
			}
		}
		public void InitializeVoice()
		{
			BRIVINO.Interfaces.Voice.IVoiceProvider vp = Rallato.Shared.Nondb.VoiceDynLoad.vp;
			if(vp.VoiceIsInitialized())
			{
				Rallato.Chart.SelectForms.QuadSelectFormVoice vpp = new Rallato.Chart.SelectForms.QuadSelectFormVoice();
				vpp.InjectVoiceSend(vp);
				vpp.InjectQuadSelectForm(this);
				// Vocabulary is sent each time the form is activated and unloaded when it is
				// deactivated; without an initialized provider no handlers are attached.
				this.Activated += new EventHandler(vpp.SendVocab);
				this.Deactivate += new EventHandler(vpp.UnloadVocab);
			}
		}
	}
}

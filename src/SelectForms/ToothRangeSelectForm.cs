/*
 * Shows a modal dialog that asks for one tooth or a tooth range and returns the chosen teeth, with
 * a result saying whether to apply them to one item or to all. The static Select builds the form
 * near the cursor, sets the label, the split mode and the numbering scheme, then shows it. The
 * Closing handler checks the entry and cancels the close when too few teeth were given. The two
 * button handlers set a shared flag that Select reads after the dialog returns.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Rallato.Chart.SelectForms
{
	internal class ToothRangeSelectForm : Rallato.Chart.SelectForms.BaseSelectForm
	{
		#region Constructor
		/// <summary>
		/// Private, so instances are made only through Select, which also owns disposal through its
		/// using block.
		/// </summary>
		private ToothRangeSelectForm()
		{
			InitializeComponent();
			this.InitializeVoice();
		}

		internal static ReturnValue Select(bool useRange, string adaCode, out Rallato.PORep.ERallatoToothNumber[] toothNums)
		{
			using Rallato.Chart.SelectForms.ToothRangeSelectForm selectForm = new ToothRangeSelectForm();
			Point mousePosition = System.Windows.Forms.Cursor.Position;
			selectForm.RepositionForm(mousePosition);
			selectForm.Text = selectForm.Text + "   [" + adaCode + "]";
			// Without a range the box becomes one field, and the Closing check then accepts a
			// single tooth instead of requiring two.
			if (!useRange)
			{
				selectForm.label1.Text =
					Rallato.Strings.StringMgr.RallatoGetString(Rallato.Strings.StringMgr.Module.ChartResources, "EnterToothRange", "Enter Tooth Range:");
				selectForm.label1.Location = new Point(50,16);
				selectForm.FromRangeSelectorBox.SplitTextBox = false;
			}
			// The USA uses "us" numbering and every other region, held to FDI, "international".
			// Closing compares against "INTERNATIONAL" case-insensitively, so casing here does not matter.
			if(Rallato.POAssist.RallatoSysCache.Practice.BusinessRegion == Rallato.POAssist.EBusinessRuleRegion.USA)
			{
				selectForm.FromRangeSelectorBox.ToothNationality = "us";
			}
			else
			{
				selectForm.FromRangeSelectorBox.ToothNationality = "international";
			}
			
            // The Closing handler reads the teeth through this self-reference, so it must be set
            // before ShowDialog.
            selectForm.toothSelectForm = selectForm;
			
			
			if (selectForm.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
			{
				try
				{
					Rallato.PORep.ERallatoToothNumber[] nums = selectForm.FromRangeSelectorBox.GetTeeth;
					// When a range is wanted, only the ends are kept; for example, GetTeeth
					// returning 3, 4, 5, 6 gives {3, 6}. With exactly one tooth, that single entry
					// is returned unchanged.
					if(useRange && nums.Length > 1)
					{
						toothNums = new Rallato.PORep.ERallatoToothNumber[2] {nums[0], nums[nums.Length-1]};
					}
					else
					{
						toothNums = nums;
					}

					// Accept and Use For All both close with DialogResult.OK, so this flag is the
					// only thing that tells them apart.
					if(selectForm.m_UseForAll)
						return ReturnValue.UseForAll;
					else
						return ReturnValue.OK;
				}
				catch
				{}
			}
			// Reached after Cancel and also when reading or trimming the teeth throws, so those
			// errors look like a cancel to the caller.
			toothNums = new Rallato.PORep.ERallatoToothNumber[0];
			return ReturnValue.Cancel;
		}

		public enum ReturnValue : int
		{
			Cancel=0,
			OK = 1,
			UseForAll=2
		};
		#endregion

		#region Control Member Vars
		private Infragistics.Win.Misc.UltraButton Accept;
		internal Rallato.Controls.ToothSelectTextBox.ToothSelectTextBox FromRangeSelectorBox;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraButton CancelBtn;
		private System.Windows.Forms.Label label1;
		private Rallato.Chart.SelectForms.ToothRangeSelectForm toothSelectForm;
		private Infragistics.Win.Misc.UltraButton UseForAllButton;
		#endregion 

		/// <summary>
		/// Written by the button click handlers before the dialog closes, and read by Select after
		/// ShowDialog returns.
		/// </summary>
		private bool m_UseForAll = false;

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
			this.FromRangeSelectorBox = new Rallato.Controls.ToothSelectTextBox.ToothSelectTextBox();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.CancelBtn = new Infragistics.Win.Misc.UltraButton();
			this.label1 = new System.Windows.Forms.Label();
			this.UseForAllButton = new Infragistics.Win.Misc.UltraButton();
			this.SuspendLayout();
			// 
			// Accept
			// 
			this.Accept.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Accept.Location = new System.Drawing.Point(16, 80);
			this.Accept.Name = "Accept";
			this.Accept.TabIndex = 1;
			this.Accept.Text = "OK";
			this.Accept.Click += new System.EventHandler(this.Accept_Click);
			// 
			// FromRangeSelectorBox
			// 
			this.FromRangeSelectorBox.LivePatientMouth = null;
			this.FromRangeSelectorBox.Location = new System.Drawing.Point(64, 40);
			this.FromRangeSelectorBox.Name = "FromRangeSelectorBox";
			this.FromRangeSelectorBox.Size = new System.Drawing.Size(56, 24);
			this.FromRangeSelectorBox.SplitTextBox = true;
			this.FromRangeSelectorBox.TabIndex = 0;
			this.FromRangeSelectorBox.ToothNationality = "US";
			this.FromRangeSelectorBox.ToothSelectionTextboxSplitLeftText = "";
			this.FromRangeSelectorBox.ToothSelectionTextboxSplitRightText = "";
			this.FromRangeSelectorBox.ToothSelectionTextboxText = "";

			// 
			// ultraLabel1
			// 
			this.ultraLabel1.Location = new System.Drawing.Point(0, 0);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.TabIndex = 1;

			
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(104, 80);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.TabIndex = 2;
			this.CancelBtn.Text = "Cancel";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(41, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 16);
			this.label1.TabIndex = 19;
			this.label1.Text = "Enter a Tooth Range:";
			// 
			// UseForAllButton
			// 
			this.UseForAllButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.UseForAllButton.Location = new System.Drawing.Point(16, 104);
			this.UseForAllButton.Name = "UseForAllButton";
			this.UseForAllButton.Size = new System.Drawing.Size(163, 23);
			this.UseForAllButton.TabIndex = 1;
			this.UseForAllButton.Text = "Us&e For All";
			this.UseForAllButton.Click += new System.EventHandler(this.UseForAllButton_Click);
			// 
			// ToothRangeSelectForm
			// 
			this.AcceptButton = this.Accept;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.CancelBtn;
			this.Text = "Enter Tooth Range";
			this.ClientSize = new System.Drawing.Size(194, 136);
			this.ControlBox = false;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.ultraLabel1);
			this.Controls.Add(this.Accept);
			this.Controls.Add(this.FromRangeSelectorBox);
			this.Controls.Add(this.UseForAllButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ToothRangeSelectForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ToothRangeSelectForm_Closing);
			this.ResumeLayout(false);
		}
		#endregion

		internal void Accept_Click(object sender, System.EventArgs e)
		{
			m_UseForAll = false;
		}
		internal void UseForAllButton_Click(object sender, System.EventArgs e)
		{
			m_UseForAll = true;
		}
		private void ToothRangeSelectForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Only non-cancel closes are checked, so Cancel always closes. Setting e.Cancel keeps
			// the dialog open so the user can correct the entry.
			if(this.DialogResult != DialogResult.Cancel)
			{
				try
				{
					Rallato.PORep.ERallatoToothNumber[] nums = this.toothSelectForm.FromRangeSelectorBox.GetTeeth;
					if(toothSelectForm.FromRangeSelectorBox.SplitTextBox)
					{
						// A split box needs both ends of a range, so an entry that yields fewer
						// than two teeth is rejected.
						if(nums.Length < 2)
						{
							// The message shows the numbering that matches the scheme Select
							// chose: FDI quadrants for international, or 1–32 and A–T otherwise.
							if(this.toothSelectForm.FromRangeSelectorBox.ToothNationality.Equals("INTERNATIONAL", StringComparison.OrdinalIgnoreCase))
							{
								string cap = Rallato.Strings.StringMgr.RallatoGetString("BelsaRa", "BelsaRa");
								string msg = Rallato.Strings.StringMgr.RallatoGetString(Rallato.Strings.StringMgr.Module.ChartResources, "EnterInternationalToothRange",  "Please enter a tooth range.\n  11-18, 21-28, 31-38, 41-48");
								Rallato.Controls.RallatoMessageBox.Show(msg, cap, MessageBoxButtons.OK);
							}
							else
							{
								string cap = Rallato.Strings.StringMgr.RallatoGetString("BelsaRa", "BelsaRa");
								string msg = Rallato.Strings.StringMgr.RallatoGetString(Rallato.Strings.StringMgr.Module.ChartResources, "EnterUSToothRange",  "Please enter a tooth range.\n    1-16, 17-32, A-J, K-T");
								Rallato.Controls.RallatoMessageBox.Show(msg, cap, MessageBoxButtons.OK);
							}
							e.Cancel = true;
						}
					}
					else
					{
						// A single box accepts one tooth, so only an empty result is rejected.
						if(nums.Length <= 0)
						{
							if(this.toothSelectForm.FromRangeSelectorBox.ToothNationality.Equals("INTERNATIONAL", StringComparison.OrdinalIgnoreCase))
							{
								string cap = Rallato.Strings.StringMgr.RallatoGetString("BelsaRa", "BelsaRa");
								string msg = Rallato.Strings.StringMgr.RallatoGetString(Rallato.Strings.StringMgr.Module.ChartResources, "EnterInternationalToothNumber",  "Please enter a tooth or tooth range.\n  11-18, 21-28, 31-38, 41-48");
								Rallato.Controls.RallatoMessageBox.Show(msg, cap, MessageBoxButtons.OK);
							}
							else
							{
								string cap = Rallato.Strings.StringMgr.RallatoGetString("BelsaRa", "BelsaRa");
								string msg = Rallato.Strings.StringMgr.RallatoGetString(Rallato.Strings.StringMgr.Module.ChartResources, "EnterUSToothNumber",  "Please enter a tooth or tooth range.\n    1, 3-16, 17-32, A, C-J, K-T");
								Rallato.Controls.RallatoMessageBox.Show(msg, cap, MessageBoxButtons.OK);
							}
							e.Cancel = true;
						}
					}
				}
				catch(Exception ex)
				{
					// A read error is only written to the console and the close goes ahead. Select
					// then reads the teeth again itself.
					System.Console.WriteLine(ex.Message);
				}
			}
		}

		/// <summary>
		/// Does nothing unless the voice provider reports it is initialized. Otherwise the helper's
		/// vocabulary is sent whenever the form is activated and unloaded when it loses activation.
		/// </summary>
		public void InitializeVoice()
		{
			BRIVINO.Interfaces.Voice.IVoiceProvider01 vp = Rallato.Shared.Nondb.VoiceDynLoad.vp;
			if(vp.VoiceIsInitialized())
			{
				Rallato.Chart.SelectForms.ToothRangeSelectFormVoice fv = new Rallato.Chart.SelectForms.ToothRangeSelectFormVoice(vp);
				fv.InjectVoiceSend(vp);
				fv.InjectToothRangeSelectForm(this);
				this.Activated += new EventHandler(fv.SendVocab);
				this.Deactivate += new EventHandler(fv.UnloadVocab);
			}
		}
	}
}

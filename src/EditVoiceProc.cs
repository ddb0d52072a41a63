/*
 * Shows a modal dialog for creating or editing a voice command that pairs a procedure code with a
 * spoken phrase. The static CreateVoiceCmd and EditVoiceCmd build the form, give it the current
 * command list (and the original values when editing), show it and read the two text boxes back.
 * On load, a procedure-code tree becomes the drop-down of the procedure box, and closing that
 * drop-down or leaving the box refreshes the description label from the system cache. OKBtn_Click
 * checks the procedure code first and then the command, and it leaves DialogResult at None so the
 * form stays open until both pass.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Rallato.POAssist;
using Rallato.PORep;
using Rallato.Shared.Nondb;
using Rallato.Controls;

namespace Rallato.Chart
{
	internal class EditVoiceProc : System.Windows.Forms.Form
	{
		private Infragistics.Win.UltraWinEditors.UltraTextEditor ProcEditBox;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.Misc.UltraLabel ProcDescLabel;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor VoiceCmdEditBox;
		private Infragistics.Win.Misc.UltraButton CancelBtn;
		private Infragistics.Win.Misc.UltraButton OKBtn;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// These stay empty for a new command, so the case-insensitive comparisons in OKBtn_Click
		/// treat any entry as changed and check it for duplicates. When editing, they let a command
		/// keep its own code and phrase without clashing with itself.
		/// </summary>
		private string m_OriginalADACode="";
		private string m_OriginalCommand="";
		/// <summary>
		/// OKBtn_Click checks keys as procedure codes and values as voice commands. This must be
		/// set before ShowDialog, because OKBtn_Click dereferences it without a null check.
		/// </summary>
		private VoiceCommandList m_currentCommands;
		/// <summary>
		/// The constructor is private, so the dialog can only be reached through the two static
		/// methods below.
		/// </summary>
		private EditVoiceProc()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// Returns a command built from the two boxes only when the dialog ends with OK, which
		/// OKBtn_Click sets only after both fields pass validation. Returns null when the dialog is
		/// cancelled.
		/// </summary>
		internal static ProcedureVoiceCmd CreateVoiceCmd(VoiceCommandList currentCommands)
		{
			using EditVoiceProc frm = new EditVoiceProc();
			frm.m_currentCommands = currentCommands;

			if (frm.ShowDialog()==DialogResult.OK)
			{
				return new ProcedureVoiceCmd(frm.ProcEditBox.Text, frm.VoiceCmdEditBox.Text);
			}
			return null;
		}
		/// <summary>
		/// Changes the fields of VoiceCmd in place. Returns true only on OK with a code that is
		/// found again and a non-empty command. Otherwise it returns false and leaves VoiceCmd
		/// unchanged.
		/// </summary>
		internal static bool EditVoiceCmd(ref ProcedureVoiceCmd VoiceCmd, VoiceCommandList currentCommands)
		{
			using EditVoiceProc frm = new EditVoiceProc();

			frm.ProcEditBox.Text = VoiceCmd.ADACode;
			frm.VoiceCmdEditBox.Text = VoiceCmd.Command;
			frm.m_OriginalADACode = VoiceCmd.ADACode;
			frm.m_OriginalCommand = VoiceCmd.Command;
			frm.m_currentCommands = currentCommands;
			frm.Text="Edit Voice Command";

			// The description is filled before the dialog is shown so the label matches the code
			// that was loaded.
			ProcedureCodeRecord procCodeRec = RallatoSysCache.ProcedureCodes.LookUpByADACode(frm.ProcEditBox.Text);

			if (procCodeRec != null)
			{
				frm.ProcDescLabel.Text = procCodeRec.Description;
			}

			// These checks repeat what OKBtn_Click already enforced before it allowed OK.
			if (frm.ShowDialog()==DialogResult.OK && frm.ProcEditBox.Text.Length > 0)
			{
				// check if the procedure code has been miss typed
				procCodeRec = RallatoSysCache.ProcedureCodes.LookUpByADACode(frm.ProcEditBox.Text);

				if (procCodeRec != null)
				{
					if (frm.VoiceCmdEditBox.Text.Length > 0)
					{
						VoiceCmd.ADACode = frm.ProcEditBox.Text;
						VoiceCmd.Command = frm.VoiceCmdEditBox.Text;
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			Infragistics.Win.UltraWinEditors.DropDownEditorButton dropDownEditorButton1 = new Infragistics.Win.UltraWinEditors.DropDownEditorButton("SelectProcButton");
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			this.ProcEditBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.VoiceCmdEditBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.OKBtn = new Infragistics.Win.Misc.UltraButton();
			this.CancelBtn = new Infragistics.Win.Misc.UltraButton();
			this.ProcDescLabel = new Infragistics.Win.Misc.UltraLabel();
			((System.ComponentModel.ISupportInitialize)(this.ProcEditBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.VoiceCmdEditBox)).BeginInit();
			this.SuspendLayout();
			// 
			// ProcEditBox
			// 
			dropDownEditorButton1.Key = "SelectProcButton";
			this.ProcEditBox.ButtonsRight.Add(dropDownEditorButton1);
			this.ProcEditBox.Location = new System.Drawing.Point(73, 16);
			this.ProcEditBox.Name = "ProcEditBox";
			this.ProcEditBox.Size = new System.Drawing.Size(81, 21);
			this.ProcEditBox.TabIndex = 3;
			this.ProcEditBox.AfterExitEditMode += new System.EventHandler(this.ProcEditBox_AfterExitEditMode);
			this.ProcEditBox.AfterEditorButtonCloseUp += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.ProcEditBox_AfterEditorButtonCloseUp);
			this.ProcEditBox.BeforeEditorButtonDropDown += new Infragistics.Win.UltraWinEditors.BeforeEditorButtonDropDownEventHandler(this.ProcEditBox_BeforeEditorButtonDropDown);
			// 
			// VoiceCmdEditBox
			// 
			this.VoiceCmdEditBox.Location = new System.Drawing.Point(73, 78);
			this.VoiceCmdEditBox.MaxLength = 30;
			this.VoiceCmdEditBox.Name = "VoiceCmdEditBox";
			this.VoiceCmdEditBox.Size = new System.Drawing.Size(176, 21);
			this.VoiceCmdEditBox.TabIndex = 5;
			// 
			// ultraLabel1
			// 
			appearance1.TextHAlignAsString = "Right";
			this.ultraLabel1.Appearance = appearance1;
			this.ultraLabel1.AutoSize = true;
			this.ultraLabel1.Location = new System.Drawing.Point(6, 82);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(60, 14);
			this.ultraLabel1.TabIndex = 6;
			this.ultraLabel1.Text = "Command:";
			// 
			// ultraLabel2
			// 
			appearance2.TextHAlignAsString = "Right";
			this.ultraLabel2.Appearance = appearance2;
			this.ultraLabel2.AutoSize = true;
			this.ultraLabel2.Location = new System.Drawing.Point(6, 21);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(60, 14);
			this.ultraLabel2.TabIndex = 6;
			this.ultraLabel2.Text = "Procedure:";
			// 
			// OKBtn
			// 
			this.OKBtn.Location = new System.Drawing.Point(134, 108);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(75, 23);
			this.OKBtn.TabIndex = 7;
			this.OKBtn.Text = "OK";
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(220, 108);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(75, 23);
			this.CancelBtn.TabIndex = 7;
			this.CancelBtn.Text = "Cancel";
			// 
			// ProcDescLabel
			// 
			appearance3.TextVAlignAsString = "Middle";
			this.ProcDescLabel.Appearance = appearance3;
			this.ProcDescLabel.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Etched;
			this.ProcDescLabel.Location = new System.Drawing.Point(73, 42);
			this.ProcDescLabel.Name = "ProcDescLabel";
			this.ProcDescLabel.Size = new System.Drawing.Size(222, 23);
			this.ProcDescLabel.TabIndex = 8;
			// 
			// EditVoiceProc
			// 
			this.AcceptButton = this.OKBtn;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.CancelBtn;
			this.Text = "New Voice Command";
			this.ClientSize = new System.Drawing.Size(304, 137);
			this.ControlBox = false;
			this.Controls.Add(this.ProcDescLabel);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.ultraLabel1);
			this.Controls.Add(this.VoiceCmdEditBox);
			this.Controls.Add(this.ProcEditBox);
			this.Controls.Add(this.ultraLabel2);
			this.Controls.Add(this.CancelBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditVoiceProc";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.EditVoiceProc_Load);
			((System.ComponentModel.ISupportInitialize)(this.ProcEditBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.VoiceCmdEditBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The tree is created at load, added to Controls, and attached to the editor button by the
		/// "SelectProcButton" key set in InitializeComponent. If that key differs, btn is null and
		/// the next line throws.
		/// </summary>
		private void EditVoiceProc_Load(object sender, System.EventArgs e)
		{
			RallatoProcCodeTree	myProcSelectTree = new RallatoProcCodeTree(RallatoProcCodeTreeType.OnlyProcCodes);
			myProcSelectTree.Size = new Size(275, 225);
			this.Controls.Add(myProcSelectTree);
						
			Infragistics.Win.UltraWinEditors.DropDownEditorButton btn = ProcEditBox.ButtonsRight["SelectProcButton"] as Infragistics.Win.UltraWinEditors.DropDownEditorButton;
			btn.Control = myProcSelectTree;
			btn.RightAlignDropDown=Infragistics.Win.DefaultableBoolean.False;
		}

		/// <summary>
		/// Each time the drop-down opens, the tree is collapsed and the code currently typed in the
		/// box is selected, so the tree opens at that code.
		/// </summary>
		private void ProcEditBox_BeforeEditorButtonDropDown(object sender, Infragistics.Win.UltraWinEditors.BeforeEditorButtonDropDownEventArgs e)
		{
			RallatoProcCodeTree	myProcSelectTree = ((Infragistics.Win.UltraWinEditors.DropDownEditorButton)e.Button).Control as RallatoProcCodeTree;

			if (myProcSelectTree != null)
			{
				myProcSelectTree.CollapseAll();
				myProcSelectTree.SelectCode(e.Button.Editor.CurrentEditText);
			}
		}

		/// <summary>
		/// An empty code leaves the label as it is. A code not found in the cache clears the label.
		/// </summary>
		private void FillProcDescLabel(string ADACode)
		{
			if (ADACode.Length > 0)
			{
				ProcedureCodeRecord rec = RallatoSysCache.ProcedureCodes.LookUpByADACode(ADACode);
				if (rec != null)
					this.ProcDescLabel.Text = rec.Description;
				else
					this.ProcDescLabel.Text = "";
			}
		}

		private void ProcEditBox_AfterEditorButtonCloseUp(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
		{
			FillProcDescLabel(e.Button.Editor.CurrentEditText);
		}

		private void ProcEditBox_AfterExitEditMode(object sender, EventArgs e)
		{
			FillProcDescLabel(this.ProcEditBox.Text);
		}

		/// <summary>
		/// A non-empty message marks a failure. Procedure problems are checked first, and the
		/// command is checked only if the code passed.
		/// </summary>
		private void OKBtn_Click(object sender, System.EventArgs e)
		{
			string message="";

			// check this ADA code is correct in our DB
			if (ProcEditBox.Text.Length > 0)
			{
				ProcedureCodeRecord procCodeRec;
				procCodeRec = RallatoSysCache.ProcedureCodes.LookUpByADACode(ProcEditBox.Text);

				if (procCodeRec != null)
				{
					// Only a changed code is checked for duplicates. For example, an original of
					// "D1110" with "d1110" typed compares as equal, so the duplicate check is
					// skipped.
					if (string.Compare(m_OriginalADACode, this.ProcEditBox.Text, true)!=0)
					{
						if (m_currentCommands.ContainsKey(ProcEditBox.Text))
							message = "\"" + ProcEditBox.Text + "\" already has been setup for Voice.\rPlease enter a different procedure code.";
					}
				}
				else
				{
					message = "\"" + ProcEditBox.Text + "\" is not a valid procedure code.\rPlease enter a valid procedure code.";
				}
			}
			else
			{
				message = "Please enter a valid procedure code.";
			}

			if (message.Length != 0)
			{
				MessageBox.Show(message, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				// OKBtn sets no result of its own (under Mono a result set on a modal form closes
				// it at once), so the form stays open while the result is None.
				this.DialogResult = DialogResult.None;
				this.ProcEditBox.Focus();
			}
			else 
			{
				if (this.VoiceCmdEditBox.Text.Length > 0)
				{
					if (string.Compare(this.m_OriginalCommand, this.VoiceCmdEditBox.Text, true)!=0)
					{
						if (m_currentCommands.ContainsValue(this.VoiceCmdEditBox.Text))
							message="The Voice Command entered  \"" + VoiceCmdEditBox.Text + "\"  is already in use. \r\nPlease enter a unique Voice Command for this procedure code.";
                        else
                        {
                            // check special characters
                            int iPos = -1;
                            // When IsReserved is true, FindSpecialChar is short-circuited and iPos
                            // stays -1, so the whole text is selected. Otherwise, only the
                            // offending character at iPos is selected.
                            if (ReservedVoiceCommandList.IsReserved("Procedure_Codes", VoiceCmdEditBox.Text) || 
                                ReservedVoiceCommandList.FindSpecialChar(VoiceCmdEditBox.Text, out iPos))
                            {
                                VoiceCmdEditBox.Focus();
                                if (iPos == -1)
                                {
                                    VoiceCmdEditBox.SelectionStart = 0;
                                    VoiceCmdEditBox.SelectionLength = VoiceCmdEditBox.Text.Length;
                                }
                                else
                                {
                                    VoiceCmdEditBox.SelectionStart = iPos;
                                    VoiceCmdEditBox.SelectionLength = 1;
                                }
                                // A single space marks the command as failed without showing a
                                // message box here, because the Trim test below skips the display.
                                message = " ";
                            }
                        }
					}
				}
				else
				{
					message = "Please enter a Voice Command for this procedure code.";
				}

				if (message.Length != 0)
				{
	                if ("" != message.Trim())
	                {
	                    MessageBox.Show(message, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Stop);
	                    this.ProcEditBox.Focus();
	                }

					// Keeps the dialog open after any failure so the user can correct the entry.
					this.DialogResult = DialogResult.None;
				}
				else
				{
					// This is the only path that closes the dialog with OK.
					this.DialogResult=DialogResult.OK;
				}
			}
		}
	}
}

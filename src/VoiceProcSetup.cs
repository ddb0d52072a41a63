/*
 * A modal dialog for keeping a list of procedure codes paired with voice command phrases, stored
 * as ProcedureVoiceCmd objects binary-serialized one after another in a file under the database
 * path. On load every record is read back through a restricted binder and added both to the list
 * view and to m_Commands; add, edit and delete keep those two in step. Closing rewrites the file
 * from the list items in display order. Codes for which the ProcButtons control has no button are
 * shown in italics. Callers go through the static Show method, which passes the verify-post flag
 * in and back out.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Rallato.Controls.ProcButtons;
using Rallato.Shared.Nondb;

namespace Rallato.Chart
{
	public class VoiceProcSetup : System.Windows.Forms.Form
	{
		/// <summary>
		/// Kept in step with CodeList, keyed by code, so the current entries can be handed to
		/// EditVoiceProc when creating or editing a command.
		/// </summary>
		private VoiceCommandList m_Commands = new VoiceCommandList();
		private ListView CodeList;
		private ColumnHeader CodeColumn;
		private ColumnHeader VoiceColumn;
		private Infragistics.Win.Misc.UltraButton AddButton;
		private Infragistics.Win.Misc.UltraButton DeleteButton;
		private Infragistics.Win.Misc.UltraButton ModifySelectionButton;
		private Infragistics.Win.Misc.UltraButton OkBtn;
		private System.ComponentModel.Container components = null;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor VerifyPostCheckBox;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor WarningText;
		/// <summary>
		/// Set by Show before the form is displayed; Load and every list add call ButtonExists on
		/// it, so it must be assigned before ShowDialog.
		/// </summary>
		private ProcButtons m_pbControl = null;
		private string VocabListFileName = Rallato.Shared.Nondb.RegFuncs.GetDatabasePath() + "VCmds.dat";

		#region Constructors/Destructors
		private VoiceProcSetup()
		{
			InitializeComponent();
		}
		#endregion

		/// <summary>
		/// The checkbox is seeded from VerifyPost and read back after the dialog closes, whatever
		/// the dialog result; the using declaration disposes the form once the method returns.
		/// </summary>
		public static System.Windows.Forms.DialogResult Show(ProcButtons pbCtrl, ref bool VerifyPost)
		{
			System.Windows.Forms.DialogResult Result;
			using VoiceProcSetup VoiceDlg = new VoiceProcSetup();
			VoiceDlg.VerifyPostCheckBox.Checked = VerifyPost;
			VoiceDlg.m_pbControl = pbCtrl;
			Result = VoiceDlg.ShowDialog();
			VerifyPost = VoiceDlg.VerifyPostCheckBox.Checked;
			return Result;
		}
		#region Windows Form Designer generated code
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
		#region InitializeComponent
		//------------------------------------------------------------------------------
		// <summary>
		//     Required method for Designer support - do not modify 
		//     the contents of this method with the code editor.
		// </summary>
		//------------------------------------------------------------------------------
		private void InitializeComponent()
		{
			this.CodeList = new System.Windows.Forms.ListView();
			this.CodeColumn = new System.Windows.Forms.ColumnHeader();
			this.VoiceColumn = new System.Windows.Forms.ColumnHeader();
			this.AddButton = new Infragistics.Win.Misc.UltraButton();
			this.DeleteButton = new Infragistics.Win.Misc.UltraButton();
			this.ModifySelectionButton = new Infragistics.Win.Misc.UltraButton();
			this.OkBtn = new Infragistics.Win.Misc.UltraButton();
			this.VerifyPostCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.WarningText = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			((System.ComponentModel.ISupportInitialize)(this.WarningText)).BeginInit();
			this.SuspendLayout();
			// 
			// CodeList
			// 
			this.CodeList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.CodeColumn,
																					   this.VoiceColumn});
			this.CodeList.FullRowSelect = true;
			this.CodeList.HideSelection = false;
			this.CodeList.Location = new System.Drawing.Point(8, 17);
			this.CodeList.MultiSelect = false;
			this.CodeList.Name = "CodeList";
			this.CodeList.Size = new System.Drawing.Size(224, 289);
			this.CodeList.TabIndex = 0;
			this.CodeList.UseCompatibleStateImageBehavior = false;
			this.CodeList.View = System.Windows.Forms.View.Details;
			this.CodeList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.CodeList_MouseDoubleClick);
			// 
			// CodeColumn
			// 
			this.CodeColumn.Text = "Code";
			this.CodeColumn.Width = 74;
			// 
			// VoiceColumn
			// 
			this.VoiceColumn.Text = "Voice";
			this.VoiceColumn.Width = 146;
			// 
			// AddButton
			// 
			this.AddButton.Location = new System.Drawing.Point(238, 17);
			this.AddButton.Name = "AddButton";
			this.AddButton.Size = new System.Drawing.Size(95, 23);
			this.AddButton.TabIndex = 1;
			this.AddButton.Text = "&New...";
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			// 
			// DeleteButton
			// 
			this.DeleteButton.Location = new System.Drawing.Point(238, 75);
			this.DeleteButton.Name = "DeleteButton";
			this.DeleteButton.Size = new System.Drawing.Size(95, 23);
			this.DeleteButton.TabIndex = 3;
			this.DeleteButton.Text = "&Delete";
			this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			// 
			// ModifySelectionButton
			// 
			this.ModifySelectionButton.Location = new System.Drawing.Point(238, 46);
			this.ModifySelectionButton.Name = "ModifySelectionButton";
			this.ModifySelectionButton.Size = new System.Drawing.Size(95, 23);
			this.ModifySelectionButton.TabIndex = 2;
			this.ModifySelectionButton.Text = "&Edit";
			this.ModifySelectionButton.Click += new System.EventHandler(this.ModifySelectionButton_Click);
			// 
			// OkBtn
			// 
			this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OkBtn.Location = new System.Drawing.Point(238, 361);
			this.OkBtn.Name = "OkBtn";
			this.OkBtn.Size = new System.Drawing.Size(95, 23);
			this.OkBtn.TabIndex = 4;
			this.OkBtn.Text = "Close";
			this.OkBtn.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// VerifyPostCheckBox
			// 
			this.VerifyPostCheckBox.Location = new System.Drawing.Point(238, 176);
			this.VerifyPostCheckBox.Name = "VerifyPostCheckBox";
			this.VerifyPostCheckBox.Size = new System.Drawing.Size(98, 48);
			this.VerifyPostCheckBox.TabIndex = 6;
			this.VerifyPostCheckBox.Text = "&Verify Posted Procedures";
			this.VerifyPostCheckBox.UseMnemonics = true;
			// 
			// WarningText
			// 
			this.WarningText.AutoSize = false;
			this.WarningText.Location = new System.Drawing.Point(8, 314);
			this.WarningText.Multiline = true;
			this.WarningText.Name = "WarningText";
			this.WarningText.ReadOnly = true;
			this.WarningText.Size = new System.Drawing.Size(224, 70);
			this.WarningText.TabIndex = 7;
			this.WarningText.Text = "NOTE:  Procedure codes in italics do not have a Chart Procedure Button associated" +
				" with them.  In order to use a procedure code in Voice, you must first setup a C" +
				"hart Procedure Button for that code";
			// 
			// VoiceProcSetup
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.Text = "Setup Voice Procedures";
			this.ClientSize = new System.Drawing.Size(340, 391);
			this.ControlBox = false;
			this.Controls.Add(this.WarningText);
			this.Controls.Add(this.OkBtn);
			this.Controls.Add(this.VerifyPostCheckBox);
			this.Controls.Add(this.AddButton);
			this.Controls.Add(this.DeleteButton);
			this.Controls.Add(this.ModifySelectionButton);
			this.Controls.Add(this.CodeList);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "VoiceProcSetup";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.VoiceProcSetup_Load);
			((System.ComponentModel.ISupportInitialize)(this.WarningText)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		private void AddCommandToList(ProcedureVoiceCmd vCmd)
		{
			AddCommandToList(vCmd, true);
		}

		private void AddCommandToList(ProcedureVoiceCmd vCmd, bool select)
		{
			ListViewItem listItem = new ListViewItem(new string[] {vCmd.ADACode, vCmd.Command});
			if(listItem != null)
			{
				listItem.Tag = vCmd;
				// Load passes false so that loading does not select items one by one; the New
				// button passes true so the new entry is selected.
				listItem.Selected = select;
				if(!m_pbControl.ButtonExists(vCmd.ADACode))
				{
					// Adds italic to the item's existing style bits, keeping the font name and
					// size.
					Font itemFont = new Font(listItem.Font.Name, listItem.Font.SizeInPoints, listItem.Font.Style | FontStyle.Italic);
					listItem.Font = itemFont;
				}
				CodeList.Items.Add(listItem);
				DeleteButton.Enabled = ModifySelectionButton.Enabled = true;
				m_Commands.Add(vCmd.ADACode, vCmd.Command);
			}
		}

		private void AddButton_Click(object sender, System.EventArgs e)
		{
			ProcedureVoiceCmd vCmd = EditVoiceProc.CreateVoiceCmd(m_Commands);
			if(vCmd != null)
				AddCommandToList(vCmd);
		}

		private void ModifySelection()
		{
			if(CodeList.SelectedIndices.Count == 1)
			{
				ListViewItem curItem = CodeList.Items[CodeList.SelectedIndices[0]];
				ProcedureVoiceCmd vCmd = (ProcedureVoiceCmd)curItem.Tag;
				// The index is taken before editing because the edit may change the code through
				// ref; if code A becomes code B, the entry under A is found here, removed, and B
				// is added.
				int index = m_Commands.IndexOfKey(vCmd.ADACode);
				if(EditVoiceProc.EditVoiceCmd(ref vCmd, m_Commands))
				{
					Font itemFont;
					// Italics are recomputed since the new code may have gained or lost a button;
					// & ~Italic clears only that bit.
					if(m_pbControl.ButtonExists(vCmd.ADACode))
						itemFont = new Font(curItem.Font.Name, curItem.Font.SizeInPoints, curItem.Font.Style & ~FontStyle.Italic);
					else
						itemFont = new Font(curItem.Font.Name, curItem.Font.SizeInPoints, curItem.Font.Style | FontStyle.Italic);
					curItem.Font = itemFont;
					curItem.Text = vCmd.ADACode;
					curItem.SubItems[1].Text = vCmd.Command;
					m_Commands.RemoveAt(index);
					m_Commands.Add(vCmd.ADACode, vCmd.Command);
				}
			}
		}

		private void ModifySelectionButton_Click(object sender, System.EventArgs e)
		{
			ModifySelection();
		}

		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
			if(CodeList.Items.Count > 0 && CodeList.SelectedIndices.Count == 1)
			{
				int i = CodeList.SelectedIndices[0];
				ListViewItem curItem = CodeList.Items[i];
				ProcedureVoiceCmd vCmd = (ProcedureVoiceCmd)curItem.Tag;
				if(DialogResult.Yes == MessageBox.Show("Delete the voice-enabled code of \"" + vCmd.ADACode + "\"?", "Pelnero Dental Systems", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
				{
					// m_Commands is updated by key while the list item is removed by index; both
					// must go for them to stay in step.
					m_Commands.Remove(vCmd.ADACode);
					CodeList.Items[i].Remove();
					if(CodeList.Items.Count == 0)
						DeleteButton.Enabled = ModifySelectionButton.Enabled = false;
					else
					{
						// Keeps a selection after deleting: removing index 3 of 5 selects index 2,
						// and removing index 0 selects the item that moves into index 0.
						if(i > 0)
							CodeList.Items[i - 1].Selected = true;
						else
							CodeList.Items[0].Selected = true;
					}
				}
			}
		}

		/// <summary>
		/// FileMode.Create truncates the file, so it then holds only the current list, with no
		/// count or header; Load reads objects until the end of the stream.
		/// </summary>
		private void OkButton_Click(object sender, System.EventArgs e)
		{
			IFormatter formatter = new BinaryFormatter();
			Stream stream = new FileStream(VocabListFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
			foreach(ListViewItem item in CodeList.Items)
			{
				formatter.Serialize(stream, (ProcedureVoiceCmd)item.Tag);
			}
			stream.Close();
		}

		private void VoiceProcSetup_Load(object sender, System.EventArgs e)
		{
			if(File.Exists(VocabListFileName))
			{
				IFormatter formatter = new BinaryFormatter();
				formatter.Binder = new VoiceCmdBinder();
				using Stream stream = new FileStream(VocabListFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
				// Matches the writer's format of objects stored back to back with nothing between
				// them.
				while(stream.Position < stream.Length)
				{
					ProcedureVoiceCmd vCmd = (ProcedureVoiceCmd)formatter.Deserialize(stream);
					if(vCmd != null)
						AddCommandToList(vCmd, false);
				}
				stream.Close();
			}
			// Edit and Delete act on a selection, so they are disabled when nothing was loaded;
			// otherwise the first item is selected.
			if(CodeList.Items.Count == 0)
				DeleteButton.Enabled = ModifySelectionButton.Enabled = false;
			else
				CodeList.Items[0].Selected = true;
		}

		/// <summary>
		/// A double-click edits the selected entry, the same as the Edit button.
		/// </summary>
		private void CodeList_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ModifySelection();
		}

		// Limits what the vocabulary file may instantiate to the voice command types and simple values.
		private sealed class VoiceCmdBinder : SerializationBinder
		{
			/// <summary>
			/// Arrays are unwrapped to their element type, so int[][] is judged as int. Types from
			/// ProcedureVoiceCmd's assembly pass, as do core-library primitives, enums, string,
			/// DateTime and decimal; a core type such as List&lt;string&gt; is not primitive and is
			/// rejected, and an unresolvable name also throws, ending the load.
			/// </summary>
			public override Type BindToType(string assemblyName, string typeName)
			{
				Type type = Type.GetType(typeName + ", " + assemblyName, false);
				if(type == null)
					throw new SerializationException("Unexpected type in voice command file.");
				Type elementType = type;
				while(elementType.IsArray)
					elementType = elementType.GetElementType();
				if(elementType.Assembly == typeof(ProcedureVoiceCmd).Assembly)
					return type;
				if(elementType.Assembly == typeof(object).Assembly &&
					(elementType.IsPrimitive || elementType.IsEnum || elementType == typeof(string) ||
					elementType == typeof(DateTime) || elementType == typeof(decimal)))
					return type;
				throw new SerializationException("Unexpected type in voice command file.");
			}
		}
	}
}

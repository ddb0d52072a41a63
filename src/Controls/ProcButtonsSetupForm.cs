/*
 * Dialog for editing a list of procedure button records. The list box shows each record's
 * ToString. Add, Change and Remove edit the items using the caption and codes boxes, and choosing
 * an item fills those boxes from it. Records are never changed in place: Change puts a new record
 * in the chosen slot. So the caller's list and records stay as they were, and after OK the caller
 * reads the result through Buttons.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Rallato.Controls.ProcButtons
{
	/// <summary>
	/// Setup of the procedure buttons: a list of the buttons, and a caption and codes to add as
	/// a new button or to change the chosen one with.
	/// </summary>
	internal class ProcButtonsSetupForm : Form
	{
		internal ListBox ButtonList;
		internal TextBox CaptionBox;
		internal TextBox CodesBox;
		internal Button AddBtn;
		internal Button ChangeBtn;
		internal Button RemoveBtn;
		internal Button OkBtn;

		internal ProcButtonsSetupForm(List<ProcButtonRecord> buttons)
		{
			Text = "Setup Procedure Buttons";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(376, 292);

			ButtonList = new ListBox();
			ButtonList.SetBounds(8, 8, 272, 186);
			ButtonList.Items.AddRange(buttons.ToArray());
			ButtonList.SelectedIndexChanged += new EventHandler(ButtonList_SelectedIndexChanged);
			CaptionBox = NewTextBox("Caption:", 204);
			CodesBox = NewTextBox("Codes:", 232);
			CodesBox.CharacterCasing = CharacterCasing.Upper;
			AddBtn = NewButton("&Add", 8, new EventHandler(AddBtn_Click));
			ChangeBtn = NewButton("C&hange", 36, new EventHandler(ChangeBtn_Click));
			RemoveBtn = NewButton("&Remove", 64, new EventHandler(RemoveBtn_Click));
			// OK and Cancel get no click handler; the DialogResult set on each closes the modal
			// dialog with that result.
			OkBtn = NewButton("OK", 228, null);
			OkBtn.DialogResult = DialogResult.OK;
			Button cancelBtn = NewButton("Cancel", 258, null);
			cancelBtn.DialogResult = DialogResult.Cancel;
			Controls.Add(ButtonList);
			AcceptButton = OkBtn;
			CancelButton = cancelBtn;
		}

		private TextBox NewTextBox(string caption, int y)
		{
			Label label = new Label();
			label.Text = caption;
			label.SetBounds(8, y + 3, 56, 20);
			TextBox box = new TextBox();
			box.SetBounds(64, y, 216, 20);
			Controls.Add(label);
			Controls.Add(box);
			return box;
		}

		private Button NewButton(string caption, int y, EventHandler click)
		{
			Button button = new Button();
			button.Text = caption;
			button.SetBounds(288, y, 80, 24);
			if (click != null)
			{
				button.Click += click;
			}
			Controls.Add(button);
			return button;
		}

		/// <summary>
		/// The buttons as the list holds them.
		/// </summary>
		internal List<ProcButtonRecord> Buttons
		{
			// Builds a new list on each read, in the list box's current order, so the caller does
			// not hold the items collection itself.
			get
			{
				List<ProcButtonRecord> buttons = new List<ProcButtonRecord>();
				foreach (ProcButtonRecord button in ButtonList.Items)
				{
					buttons.Add(button);
				}
				return buttons;
			}
		}

		private void ButtonList_SelectedIndexChanged(object sender, EventArgs e)
		{
			ProcButtonRecord button = ButtonList.SelectedItem as ProcButtonRecord;
			if (button != null)
			{
				CaptionBox.Text = button.Caption;
				// The codes are joined with spaces, which EnteredButton splits on again, so
				// reading a record and then pressing Change gives back the same codes.
				CodesBox.Text = string.Join(" ", button.Codes);
			}
		}

		/// <summary>
		/// The button the caption and codes boxes describe, or null (after telling the user) when
		/// either is empty. Codes are separated by spaces or commas.
		/// </summary>
		private ProcButtonRecord EnteredButton()
		{
			ProcButtonRecord button = new ProcButtonRecord();
			button.Caption = CaptionBox.Text.Trim();
			// For example, "d0120, d1110" is upper-cased and split on the space and the comma; the
			// empty piece between them is dropped, giving ["D0120", "D1110"].
			button.Codes = CodesBox.Text.ToUpperInvariant().Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
			if (button.Caption.Length == 0 || button.Codes.Length == 0)
			{
				RallatoMessageBox.Show("Please enter a caption and at least one procedure code.", "Pelnero Dental Systems");
				return null;
			}
			return button;
		}

		private void AddBtn_Click(object sender, EventArgs e)
		{
			ProcButtonRecord button = EnteredButton();
			if (button != null)
			{
				// Items.Add returns the new item's index, and selecting it refills the boxes from
				// the added record.
				ButtonList.SelectedIndex = ButtonList.Items.Add(button);
			}
		}

		private void ChangeBtn_Click(object sender, EventArgs e)
		{
			int index = ButtonList.SelectedIndex;
			// With nothing selected, EnteredButton is not called, so no empty-box message appears
			// and nothing changes.
			ProcButtonRecord button = index < 0 ? null : EnteredButton();
			if (button != null)
			{
				ButtonList.Items[index] = button;
			}
		}

		private void RemoveBtn_Click(object sender, EventArgs e)
		{
			if (ButtonList.SelectedIndex >= 0)
			{
				ButtonList.Items.RemoveAt(ButtonList.SelectedIndex);
			}
		}
	}
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Rallato.Customizer
{
	/// <summary>
	/// A small dialog over a list of saved names. Asking for a name, it returns the name typed or
	/// picked. Managing, it renames and deletes the name picked. An empty or reserved name, and
	/// a rename to a name in the list, are refused in the dialog's message line.
	/// </summary>
	internal class NamesForm : Form
	{
		private ListBox namesListBox;
		private TextBox nameTextBox;
		private Label messageLabel;
		private Button okButton;
		private Button deleteButton;
		private Button cancelButton;

		private List<string> m_names;
		private string[] m_reservedNames;
		/// <summary>
		/// Set when managing: renames a saved name, and deletes one.
		/// </summary>
		private Action<string, string> m_rename;
		private Action<string> m_delete;

		private NamesForm(string caption, string[] names, string[] reservedNames, bool manage)
		{
			m_names = new List<string>(names);
			m_reservedNames = reservedNames;

			namesListBox = new ListBox();
			namesListBox.Name = "namesListBox";
			namesListBox.SetBounds(8, 8, 240, 121);
			namesListBox.Items.AddRange(names);
			namesListBox.SelectedIndexChanged += new EventHandler(namesListBox_SelectedIndexChanged);
			nameTextBox = new TextBox();
			nameTextBox.Name = "nameTextBox";
			nameTextBox.SetBounds(8, 136, 240, 20);
			messageLabel = new Label();
			messageLabel.Name = "messageLabel";
			messageLabel.SetBounds(8, 160, 240, 28);
			messageLabel.ForeColor = Color.Firebrick;
			okButton = new Button();
			okButton.Name = "okButton";
			okButton.SetBounds(8, 192, 75, 24);
			okButton.Text = manage ? "&Rename" : "OK";
			okButton.Click += new EventHandler(okButton_Click);
			deleteButton = new Button();
			deleteButton.Name = "deleteButton";
			deleteButton.SetBounds(90, 192, 75, 24);
			deleteButton.Text = "&Delete";
			deleteButton.Visible = manage;
			deleteButton.Click += new EventHandler(deleteButton_Click);
			cancelButton = new Button();
			cancelButton.Name = "cancelButton";
			cancelButton.SetBounds(173, 192, 75, 24);
			cancelButton.Text = manage ? "Close" : "Cancel";
			cancelButton.DialogResult = DialogResult.Cancel;

			Controls.AddRange(new Control[] { namesListBox, nameTextBox, messageLabel, okButton, deleteButton, cancelButton });
			Text = caption;
			AcceptButton = okButton;
			CancelButton = cancelButton;
			ClientSize = new Size(256, 224);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}

		#region Public/Static interface
		/// <summary>
		/// The name the user enters, or null when cancelled.
		/// </summary>
		internal static string AskName(string caption, string[] names, string[] reservedNames)
		{
			using (NamesForm form = new NamesForm(caption, names, reservedNames, false))
			{
				return form.ShowDialog() == DialogResult.OK ? form.nameTextBox.Text.Trim() : null;
			}
		}

		/// <summary>
		/// Lets the user rename and delete names until the dialog is closed.
		/// </summary>
		internal static void Manage(string caption, string[] names, string[] reservedNames, Action<string, string> rename, Action<string> delete)
		{
			using (NamesForm form = new NamesForm(caption, names, reservedNames, true))
			{
				form.m_rename = rename;
				form.m_delete = delete;
				form.ShowDialog();
			}
		}
		#endregion

		#region Event handlers
		private void namesListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			nameTextBox.Text = (string)namesListBox.SelectedItem;
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			string name = nameTextBox.Text.Trim();
			string selected = (string)namesListBox.SelectedItem;
			if (name.Length == 0)
			{
				messageLabel.Text = "A name must be entered.";
			}
			else if (Array.IndexOf(m_reservedNames, name) >= 0)
			{
				messageLabel.Text = "\"" + name + "\" is reserved.";
			}
			else if (m_rename == null)
			{
				DialogResult = DialogResult.OK;
			}
			else if (m_names.Contains(name))
			{
				messageLabel.Text = "\"" + name + "\" already exists.";
			}
			else if (selected == null)
			{
				messageLabel.Text = "Pick the name to rename.";
			}
			else
			{
				m_rename(selected, name);
				m_names[m_names.IndexOf(selected)] = name;
				RefreshList();
			}
		}

		private void deleteButton_Click(object sender, EventArgs e)
		{
			string selected = (string)namesListBox.SelectedItem;
			if (selected != null)
			{
				m_delete(selected);
				m_names.Remove(selected);
				RefreshList();
			}
		}
		#endregion

		private void RefreshList()
		{
			messageLabel.Text = "";
			namesListBox.Items.Clear();
			namesListBox.Items.AddRange(m_names.ToArray());
		}
	}
}

using System;
using System.Drawing;
using System.Windows.Forms;
using Rallato.POAssist;
using Rallato.POAssist.CNSupport;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Items;

namespace Rallato.Controls.ClinicalNotes
{
	/// <summary>
	/// The clinical notes pane: the patient's clinical notes, and a note being written or changed.
	/// Typing starts a new note; choosing a listed note saves the one in progress and opens the
	/// chosen one for change. The practice's templates are appended to the note. Save saves the
	/// note as a clinical-note progress item of the chart provider and starts an empty one.
	/// </summary>
	public class ClinicalNotesControl : UserControl
	{
		private ListBox m_notesList = new ListBox();
		private TextBox m_noteText = new TextBox();
		private ComboBox m_templateList = new ComboBox();
		private Button m_addTemplateButton = new Button();
		private Button m_saveButton = new Button();
		private ProgressItems m_items;
		private ProgressItemContainer m_note;
		private bool m_filling;
		private ClinicalNotesVoice m_voice;

		public ClinicalNotesControl()
		{
			m_noteText.Name = "NoteText";
			m_noteText.Multiline = true;
			m_noteText.ScrollBars = ScrollBars.Vertical;
			m_noteText.Dock = DockStyle.Fill;
			m_noteText.TextChanged += NoteText_TextChanged;

			m_notesList.Name = "NotesList";
			m_notesList.Dock = DockStyle.Top;
			m_notesList.Height = 100;
			m_notesList.IntegralHeight = false;
			m_notesList.FormattingEnabled = true;
			m_notesList.Format += delegate(object sender, ListControlConvertEventArgs e)
			{
				IProgressItemContainer note = (IProgressItemContainer)e.ListItem;
				e.Value = note.Date.ToShortDateString() + "  " + (note.Note ?? "").Split('\n')[0];
			};
			m_notesList.SelectedIndexChanged += NotesList_SelectedIndexChanged;

			Panel bar = new Panel();
			bar.Dock = DockStyle.Bottom;
			bar.Height = 30;
			m_templateList.Name = "TemplateList";
			m_templateList.DropDownStyle = ComboBoxStyle.DropDownList;
			m_templateList.Location = new Point(4, 4);
			m_templateList.Width = 150;
			m_templateList.DisplayMember = "Description";
			m_addTemplateButton.Name = "AddTemplateButton";
			m_addTemplateButton.Text = "Add Template";
			m_addTemplateButton.Location = new Point(158, 3);
			m_addTemplateButton.Width = 90;
			m_addTemplateButton.Click += delegate
			{
				if (m_templateList.SelectedItem != null)
				{
					Append((CNTemplate)m_templateList.SelectedItem);
				}
			};
			m_saveButton.Name = "SaveButton";
			m_saveButton.Text = "Save";
			m_saveButton.Location = new Point(252, 3);
			m_saveButton.Click += delegate
			{
				SaveCurrentNote();
				Edit(null);
			};
			bar.Controls.AddRange(new Control[] { m_templateList, m_addTemplateButton, m_saveButton });

			Controls.Add(m_noteText);
			Controls.Add(m_notesList);
			Controls.Add(bar);
			Enabled = false;
		}

		#region Properties
		/// <summary>
		/// The patient's progress items, whose clinical notes are listed; null for none. Another
		/// object drops the note in progress.
		/// </summary>
		public ProgressItems PatientProgressItems
		{
			get { return m_items; }
			set
			{
				if (value == m_items)
				{
					return;
				}
				if (m_items != null)
				{
					m_items.ItemsChangedEvent -= Items_Changed;
				}
				m_items = value;
				if (m_items != null)
				{
					m_items.ItemsChangedEvent += Items_Changed;
				}
				Enabled = m_items != null;
				m_templateList.Items.Clear();
				if (m_items != null)
				{
					m_templateList.Items.AddRange(RallatoSysCache.ClinicalNoteTemplates.Templates);
					m_templateList.SelectedIndex = m_templateList.Items.Count > 0 ? 0 : -1;
				}
				Edit(null);
				FillNotes();
			}
		}

		/// <summary>
		/// The provider new notes are saved for.
		/// </summary>
		public Provider UseProvider { get; set; }

		/// <summary>
		/// The note being written or changed; null when there is none.
		/// </summary>
		public object SelectedNote
		{
			get { return m_note; }
		}

		/// <summary>
		/// True while a template is being appended.
		/// </summary>
		public bool bDoingClinicalNoteTemplate { get; private set; }

		public ClinicalNotesVoice cncVoice
		{
			get { return m_voice; }
		}
		#endregion

		#region Public methods
		public void InitializeVoice()
		{
			m_voice = new ClinicalNotesVoice();
		}

		/// <summary>
		/// Saves the note in progress: a new one is added to the patient's items for the chart
		/// provider, a listed one is updated. An empty new note is not saved.
		/// </summary>
		public void SaveCurrentNote()
		{
			if (m_note == null || m_items == null || m_note.ItemId == 0 && m_noteText.Text.Trim().Length == 0)
			{
				return;
			}
			m_note.Note = m_noteText.Text;
			if (m_note.ItemId != 0)
			{
				m_items.Update(m_note);
				return;
			}
			m_note.ProviderId = UseProvider != null ? UseProvider.ProviderId : null;
			m_items.Add(m_note);
		}

		/// <summary>
		/// Appends the text of the practice's template with that description (case ignored) to the
		/// note; false when there is no such template.
		/// </summary>
		public bool AppendendTemplateByDiscription(string description, ClinicalNotesControl.CalledContext context)
		{
			CNTemplate template = Array.Find(RallatoSysCache.ClinicalNoteTemplates.Templates, delegate(CNTemplate t) { return String.Equals(t.Description, description, StringComparison.OrdinalIgnoreCase); });
			if (template == null || m_items == null)
			{
				return false;
			}
			Append(template);
			return true;
		}
		#endregion

		#region Implementation
		/// <summary>
		/// Appends the template's text to the note, starting one when there is none, and leaves
		/// the caret at the end.
		/// </summary>
		private void Append(CNTemplate template)
		{
			bDoingClinicalNoteTemplate = true;
			string text = m_noteText.Text;
			m_noteText.Text = text + (text.Length == 0 || Char.IsWhiteSpace(text[text.Length - 1]) ? "" : " ") + template.Text;
			m_noteText.Focus();
			m_noteText.SelectionStart = m_noteText.TextLength;
			bDoingClinicalNoteTemplate = false;
		}

		/// <summary>
		/// Opens the note for change, or leaves none open.
		/// </summary>
		private void Edit(ProgressItemContainer note)
		{
			m_note = note;
			m_noteText.Text = note != null ? note.Note : "";
			ShowSelection();
		}

		private void ShowSelection()
		{
			m_filling = true;
			m_notesList.SelectedItem = m_note;
			m_filling = false;
		}

		private void FillNotes()
		{
			m_filling = true;
			m_notesList.Items.Clear();
			if (m_items != null)
			{
				foreach (IProgressItemContainer item in m_items)
				{
					if (item.Kind == EProgressItemKind.ClinicalNote)
					{
						m_notesList.Items.Add(item);
					}
				}
			}
			m_filling = false;
			ShowSelection();
		}

		private void NoteText_TextChanged(object sender, EventArgs e)
		{
			if (m_note == null && m_items != null && m_noteText.Text.Length > 0)
			{
				m_note = new ProgressItemContainer(EProgressItemKind.ClinicalNote);
			}
		}

		private void NotesList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_filling)
			{
				return;
			}
			ProgressItemContainer chosen = (ProgressItemContainer)m_notesList.SelectedItem;
			SaveCurrentNote();
			Edit(chosen);
		}

		/// <summary>
		/// A reload is another patient (or the same one read again): the open note is dropped.
		/// </summary>
		private void Items_Changed(ProgressItems items, IProgressItemContainer[] changedItems)
		{
			if (changedItems == null)
			{
				Edit(null);
			}
			FillNotes();
		}
		#endregion

		public enum CalledContext
		{
			VNMenuSelect
		}
	}
}

using System.Windows.Forms;
using BRIVINO.Interfaces.Voice;

namespace Rallato.Controls.ClinicalNotes
{
	/// <summary>
	/// The clinical notes pane's vocabulary: its Add Template and Save buttons.
	/// </summary>
	public class ClinicalNotesVoice
	{
		private ClinicalNotesControl m_pane;
		private CommandList m_commands = new CommandList();

		public ClinicalNotesVoice(ClinicalNotesControl pane)
		{
			m_pane = pane;
			long retCode = 100;
			m_commands.Add(new Command(new VocabItem(retCode++, "Add Template"), "Voice_AddTemplate"));
			m_commands.Add(new Command(new VocabItem(retCode++, "Save Note"), "Voice_SaveNote"));
		}

		/// <summary>
		/// The vocabulary is the same whatever the pane shows: Save Note saves nothing when no note
		/// is in progress.
		/// </summary>
		public void ActivateCurVocab()
		{
		}

		public CommandList GetSubVocab()
		{
			return m_commands;
		}

		#region Voice Callbacks
		/// <summary>
		/// Appends the template chosen in the pane.
		/// </summary>
		public bool Voice_AddTemplate(Command vri, string Context, string RecogTxt)
		{
			Click("AddTemplateButton");
			return true;
		}

		/// <summary>
		/// Saves the note and starts an empty one.
		/// </summary>
		public bool Voice_SaveNote(Command vri, string Context, string RecogTxt)
		{
			Click("SaveButton");
			return true;
		}
		#endregion

		private void Click(string buttonName)
		{
			((Button)m_pane.Controls.Find(buttonName, true)[0]).PerformClick();
		}
	}
}

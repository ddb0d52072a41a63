/*
 * Builds the progress notes pane's voice vocabulary of six phrases, each added with a string
 * matching the name of one of the public callbacks below. GetSubVocab returns the same list on
 * every call. The callbacks act on the pane passed to the constructor: five flip one kind of item
 * on the pane's filter, and one clears the pane's row selection.
 */
using BRIVINO.Interfaces.Voice;

namespace Rallato.Controls.ProgressNotes
{
	/// <summary>
	/// The progress notes pane's vocabulary: which kinds of items it lists, and clearing its
	/// selection.
	/// </summary>
	public class ProgressNotesVoice
	{
		private ProgressNotes m_pane;
		private CommandList m_commands = new CommandList();

		public ProgressNotesVoice(ProgressNotes pane)
		{
			m_pane = pane;
			// Return codes count up from 100 in the order the phrases are added, so View Treatment
			// Plan gets 100 and Clear Selections gets 105, giving each phrase its own code.
			long retCode = 100;
			m_commands.Add(new Command(new VocabItem(retCode++, "View Treatment Plan"), "Voice_ViewTreatmentPlan"));
			m_commands.Add(new Command(new VocabItem(retCode++, "View Completed Work"), "Voice_ViewCompletedWork"));
			m_commands.Add(new Command(new VocabItem(retCode++, "View Existing Work"), "Voice_ViewExistingWork"));
			m_commands.Add(new Command(new VocabItem(retCode++, "View Conditions"), "Voice_ViewConditions"));
			m_commands.Add(new Command(new VocabItem(retCode++, "View Exams"), "Voice_ViewExams"));
			m_commands.Add(new Command(new VocabItem(retCode++, "Clear Selections"), "Voice_ClearSelections"));
		}

		public CommandList GetSubVocab()
		{
			return m_commands;
		}

		#region Voice Callbacks
		/// <summary>
		/// Each View command lists that kind of item, or stops listing it when it is listed.
		/// </summary>
		public bool Voice_ViewTreatmentPlan(Command vri, string Context, string RecogTxt)
		{
			// Reads the current flag and writes its opposite, so saying the phrase twice leaves
			// the filter as it was.
			m_pane.Filter.ViewTreatementPlan = !m_pane.Filter.ViewTreatementPlan;
			return true;
		}

		public bool Voice_ViewCompletedWork(Command vri, string Context, string RecogTxt)
		{
			m_pane.Filter.ViewCompletedWork = !m_pane.Filter.ViewCompletedWork;
			return true;
		}

		public bool Voice_ViewExistingWork(Command vri, string Context, string RecogTxt)
		{
			m_pane.Filter.ViewExistingWork = !m_pane.Filter.ViewExistingWork;
			return true;
		}

		public bool Voice_ViewConditions(Command vri, string Context, string RecogTxt)
		{
			m_pane.Filter.ViewConditions = !m_pane.Filter.ViewConditions;
			return true;
		}

		public bool Voice_ViewExams(Command vri, string Context, string RecogTxt)
		{
			m_pane.Filter.ViewExams = !m_pane.Filter.ViewExams;
			return true;
		}

		public bool Voice_ClearSelections(Command vri, string Context, string RecogTxt)
		{
			m_pane.ClearSelections();
			return true;
		}
		#endregion
	}
}

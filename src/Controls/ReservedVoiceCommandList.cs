using System;
using System.Text.RegularExpressions;

namespace Rallato.Controls
{
	/// <summary>
	/// The phrases the chart's own voice vocabulary uses, which a user's voice command may not
	/// take over in the same context.
	/// </summary>
	public static class ReservedVoiceCommandList
	{
		/// <summary>
		/// What is spoken while the procedure panes are active: the chart's global and charting
		/// state commands, and those of the tooth range, quadrant, sextant and surface dialogs a
		/// posted code may open.
		/// </summary>
		private static readonly Regex m_procedureCodesPhrases = new Regex("^(?:" + string.Join("|", new string[]
		{
			"exit chart", "select (patient|provider)", "clear( patient)?", "more info", "print patient chart",
			"view (main chart|perio|clinical notes|progress notes|image|procedure buttons|procedure codes)",
			"auto-state", "existing( other)?", "treatment plan", "completed",
			"ok", "cancel", "use for all", "add", "and", "comma", "dash", "through",
			"cusps|pits|cusps/pits|cusps pits", @"for one (procedure|proc\.)", @"for separate (procedures|proc\.)",
			"mesial|incisal|occlusal|distal|lingual|facial|buccal|class five", "incisal[ /]occlusal", "facial[ /]buccal",
			"pit (mesial|distal)", "(pit|cusp) (mesio|disto)(buccal|lingual)",
			@"select( teeth)? (\d+( \d+)*|[a-z])( through (\d+( \d+)*|[a-z]))?",
			"(upper|lower) (right|left)", @"(quadrant |quad |sextant |s)?\d+( \d+)*",
			"(upper|lower|maxillary|mandibular) (right|left|anterior) sextant"
		}) + ")$");

		/// <summary>
		/// True when the command, ignoring case and extra spaces, is a phrase the chart already
		/// uses in the context ("Procedure_Codes"). Other contexts reserve nothing.
		/// </summary>
		public static bool IsReserved(string context, string command)
		{
			string phrase = Regex.Replace(command.Trim().ToLowerInvariant(), @"\s+", " ");
			return string.Equals(context, "Procedure_Codes", StringComparison.OrdinalIgnoreCase)
				&& m_procedureCodesPhrases.IsMatch(phrase);
		}

		/// <summary>
		/// Finds the first character a spoken phrase cannot hold: anything but letters, digits,
		/// spaces, hyphens, periods and apostrophes. Position is -1 when there is none.
		/// </summary>
		public static bool FindSpecialChar(string command, out int position)
		{
			for (position = 0; position < command.Length; position++)
			{
				char c = command[position];
				if (!char.IsLetterOrDigit(c) && !char.IsWhiteSpace(c) && "-.'".IndexOf(c) < 0)
				{
					return true;
				}
			}
			position = -1;
			return false;
		}
	}
}

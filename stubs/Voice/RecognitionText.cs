// Stand-in for the speech recognizer: how a typed phrase is matched against a command's
// recognition text.

using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace BRIVINO.Interfaces.Voice
{
	/// <summary>
	/// A recognition text is words and slots. A slot &lt;first-last&gt; stands for one value of a
	/// range: numbers (&lt;1-32&gt;, &lt;11-18&gt;), letters (&lt;A-T&gt;) or numbers said digit by
	/// digit (&lt;1 1 - 1 8&gt; is "1 1" to "1 8"). Letter case never matters, any run of spaces
	/// matches a space, and a punctuation mark may be typed, left out or typed as a space.
	/// </summary>
	public static class RecognitionText
	{
		private static readonly Regex m_slot = new Regex(@"<([^<>]+)>");

		/// <summary>
		/// Matches the phrase against the recognition text. Returns the text as recognized: the
		/// recognition text's words as written, each slot replaced by the value spoken in the
		/// slot's own form (e.g. "SELECT <1-32>" and "select 3" give "SELECT 3", "select <A-T>"
		/// and "Select c" give "select C"); null when the phrase does not match.
		/// </summary>
		public static string Match(string recognitionText, string phrase)
		{
			StringBuilder pattern = new StringBuilder("^");
			List<string> words = new List<string>();
			List<string[]> slots = new List<string[]>();
			int start = 0;
			foreach (System.Text.RegularExpressions.Match slot in m_slot.Matches(recognitionText))
			{
				string[] values = SlotValues(slot.Groups[1].Value);
				if (values == null)
				{
					continue;
				}
				words.Add(recognitionText.Substring(start, slot.Index - start));
				slots.Add(values);
				pattern.Append(WordsPattern(words[words.Count - 1]));
				List<string> alternatives = new List<string>();
				foreach (string value in values)
				{
					alternatives.Add(WordsPattern(value));
				}
				pattern.Append("(" + string.Join("|", alternatives.ToArray()) + ")");
				start = slot.Index + slot.Length;
			}
			words.Add(recognitionText.Substring(start));
			pattern.Append(WordsPattern(words[words.Count - 1]) + "$");

			System.Text.RegularExpressions.Match found = Regex.Match(phrase.Trim(), pattern.ToString(), RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
			if (!found.Success)
			{
				return null;
			}
			StringBuilder recognized = new StringBuilder(words[0]);
			for (int i = 0; i < slots.Count; i++)
			{
				string spoken = Regex.Replace(found.Groups[i + 1].Value, @"\s+", " ");
				recognized.Append(Array.Find(slots[i], value => string.Equals(value, spoken, StringComparison.OrdinalIgnoreCase)));
				recognized.Append(words[i + 1]);
			}
			return recognized.ToString();
		}

		/// <summary>
		/// The values of a slot's range in order, or null when the text is no range.
		/// </summary>
		private static string[] SlotValues(string range)
		{
			string[] ends = range.Split('-');
			if (ends.Length != 2)
			{
				return null;
			}
			string first = ends[0].Trim();
			string last = ends[1].Trim();
			List<string> values = new List<string>();
			int from, to;
			if (first.Length == 1 && last.Length == 1 && char.IsLetter(first[0]) && char.IsLetter(last[0]))
			{
				for (char letter = first[0]; letter <= last[0]; letter++)
				{
					values.Add(letter.ToString());
				}
			}
			else if (int.TryParse(first.Replace(" ", ""), out from) && int.TryParse(last.Replace(" ", ""), out to))
			{
				bool byDigit = first.Contains(" ");
				for (int number = from; number <= to; number++)
				{
					values.Add(byDigit ? string.Join(" ", Array.ConvertAll(number.ToString().ToCharArray(), digit => digit.ToString())) : number.ToString());
				}
			}
			return values.Count > 0 ? values.ToArray() : null;
		}

		/// <summary>
		/// The pattern of literal words: spaces match any run of spaces, punctuation is optional.
		/// </summary>
		private static string WordsPattern(string words)
		{
			StringBuilder pattern = new StringBuilder();
			foreach (string part in Regex.Split(words, @"(\s+)"))
			{
				if (part.Length == 0)
				{
					continue;
				}
				if (char.IsWhiteSpace(part[0]))
				{
					pattern.Append(@"\s+");
					continue;
				}
				foreach (char ch in part)
				{
					pattern.Append(char.IsLetterOrDigit(ch) ? ch.ToString() : @"[\s\" + ch + "]*");
				}
			}
			return pattern.ToString();
		}
	}
}

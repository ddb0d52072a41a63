// Stand-in for the speech recognizer's interfaces: a vocabulary.

using System.Collections;
using System.Collections.Generic;

namespace BRIVINO.Interfaces.Voice
{
	public class CommandList : IEnumerable
	{
		private List<Command> m_commands = new List<Command>();

		/// <summary>
		/// Adds the command and returns its index.
		/// </summary>
		public int Add(Command cmd)
		{
			m_commands.Add(cmd);
			return m_commands.Count - 1;
		}

		public Command this[int index]
		{
			get { return m_commands[index]; }
		}

		public void Clear()
		{
			m_commands.Clear();
		}

		public IEnumerator GetEnumerator()
		{
			return m_commands.GetEnumerator();
		}
	}
}

// Stand-in for the commercial WinForms control suite (no package registry serves it): the arguments
// of the event for a tool's value change.
using System;

namespace Infragistics.Win.UltraWinToolbars
{
	public delegate void ToolEventHandler(object sender, ToolEventArgs e);

	public class ToolEventArgs : EventArgs
	{
		private ToolBase m_tool;

		public ToolEventArgs(ToolBase tool)
		{
			m_tool = tool;
		}

		public ToolBase Tool
		{
			get { return m_tool; }
		}
	}
}

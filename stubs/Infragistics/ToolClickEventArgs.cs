// Stand-in for the commercial WinForms control suite (no package registry serves it): the arguments
// of a toolbars manager's ToolClick.
using System;

namespace Infragistics.Win.UltraWinToolbars
{
	public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

	public class ToolClickEventArgs : EventArgs
	{
		private ToolBase m_tool;

		/// <summary>
		/// listToolItem is the item of a list tool that was clicked; no tool here is a list tool.
		/// </summary>
		public ToolClickEventArgs(ToolBase tool, object listToolItem)
		{
			m_tool = tool;
		}

		public ToolBase Tool
		{
			get { return m_tool; }
		}
	}
}

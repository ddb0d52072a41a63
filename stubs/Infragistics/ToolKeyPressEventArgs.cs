// Stand-in for the commercial WinForms control suite (no package registry serves it): the arguments
// of the event for a key pressed in an edit tool.
using System;

namespace Infragistics.Win.UltraWinToolbars
{
	public delegate void ToolKeyPressEventHandler(object sender, ToolKeyPressEventArgs e);

	public class ToolKeyPressEventArgs : EventArgs
	{
	}
}

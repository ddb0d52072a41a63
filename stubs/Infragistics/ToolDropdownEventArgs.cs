// Stand-in for the commercial WinForms control suite (no package registry serves it): the arguments
// of the event for a combo tool's list closing.
using System;

namespace Infragistics.Win.UltraWinToolbars
{
	public delegate void ToolDropdownEventHandler(object sender, ToolDropdownEventArgs e);

	public class ToolDropdownEventArgs : EventArgs
	{
	}
}

// Stand-in for the commercial WinForms control suite (no package registry serves it): the arguments
// of the event for the end of editing in an edit tool.
using System;

namespace Infragistics.Win.UltraWinToolbars
{
	public delegate void AfterToolExitEditModeEventHandler(object sender, AfterToolExitEditModeEventArgs e);

	public class AfterToolExitEditModeEventArgs : EventArgs
	{
	}
}

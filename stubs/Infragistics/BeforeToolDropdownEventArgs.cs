// Stand-in for the commercial WinForms control suite (no package registry serves it): the arguments
// of the event for a popup menu opening.
using System;

namespace Infragistics.Win.UltraWinToolbars
{
	public delegate void BeforeToolDropdownEventHandler(object sender, BeforeToolDropdownEventArgs e);

	public class BeforeToolDropdownEventArgs : EventArgs
	{
	}
}

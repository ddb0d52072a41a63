// Stand-in for the commercial WinForms control suite (no package registry serves it): the suite's
// push button, here a plain WinForms button.
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	public class UltraButton : Button
	{
	}
}

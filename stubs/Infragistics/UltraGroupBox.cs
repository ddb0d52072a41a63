// Stand-in for the commercial WinForms control suite (no package registry serves it): the suite's
// group box, here a plain WinForms group box.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	public class UltraGroupBox : GroupBox, ISupportInitialize
	{
		/// <summary>
		/// Whether the suite's themes would draw it; a WinForms group box always takes the system look.
		/// </summary>
		public bool SupportThemes { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}

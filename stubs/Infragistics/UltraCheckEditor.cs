// Stand-in for the commercial WinForms control suite (no package registry serves it): the suite's
// check box, here a WinForms check box.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraCheckEditor : CheckBox
	{
		/// <summary>
		/// Whether an ampersand in the text marks the access key.
		/// </summary>
		public bool UseMnemonics
		{
			get { return UseMnemonic; }
			set { UseMnemonic = value; }
		}
	}
}

using System.Windows.Forms;
using Rallato.Common;
using Rallato.Controls;

namespace Rallato.Shared.Forms
{
	public static class VerifyClose
	{
		/// <summary>
		/// Asks whether to close the module: Yes or No.
		/// </summary>
		public static DialogResult Show(EPelneroModule module)
		{
			return RallatoMessageBox.Show("Close the " + module + "?", "Pelnero Dental Systems", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}
	}
}

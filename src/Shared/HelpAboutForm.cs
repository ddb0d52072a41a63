/*
 * Builds a small fixed-size About dialog in code, showing the product name and
 * Application.ProductVersion, and shows it modally through Launch.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Rallato.Shared.Forms
{
	/// <summary>
	/// Help > About: the program's name and version.
	/// </summary>
	public class HelpAboutForm : Form
	{
		private HelpAboutForm()
		{
			Label label = new Label();
			label.Text = "Pelnero Patient Chart\nVersion " + Application.ProductVersion;
			label.Location = new Point(20, 20);
			label.Size = new Size(260, 40);
			Button ok = new Button();
			ok.Text = "OK";
			// OK's DialogResult closes the dialog when clicked, and AcceptButton lets Enter close
			// it too.
			ok.DialogResult = DialogResult.OK;
			ok.Location = new Point(110, 70);
			Controls.AddRange(new Control[] { label, ok });
			AcceptButton = ok;
			Text = "About Pelnero Patient Chart";
			ClientSize = new Size(300, 110);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
		}

		public static void Launch(IWin32Window owner)
		{
			// A form shown with ShowDialog is not disposed on close, hence the using.
			using (HelpAboutForm form = new HelpAboutForm())
			{
				form.ShowDialog(owner);
			}
		}
	}
}

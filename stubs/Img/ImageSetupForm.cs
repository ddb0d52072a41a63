// Stand-in for the imaging module's setup dialog.

using System;
using System.Drawing;
using System.Windows.Forms;

namespace Img.Image
{
	/// <summary>
	/// The imaging settings: the module the pane works in and whether it views the images of
	/// the chart's selected teeth only.
	/// </summary>
	public class ImageSetupForm : Form
	{
		private ComboBox m_module = new ComboBox();
		private CheckBox m_viewBySelectedTeeth = new CheckBox();

		public ImageSetupForm(RallatoImage.ModuleType module, bool viewBySelectedTeeth)
		{
			Text = "Image Setup";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(260, 110);

			m_module.DropDownStyle = ComboBoxStyle.DropDownList;
			foreach (object value in Enum.GetValues(typeof(RallatoImage.ModuleType)))
			{
				m_module.Items.Add(value);
			}
			m_module.SetBounds(12, 12, 236, 21);
			m_viewBySelectedTeeth.Text = "View by selected teeth";
			m_viewBySelectedTeeth.Checked = viewBySelectedTeeth;
			m_viewBySelectedTeeth.SetBounds(12, 42, 236, 21);
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(92, 76, 75, 23);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(173, 76, 75, 23);
			Controls.AddRange(new System.Windows.Forms.Control[] { m_module, m_viewBySelectedTeeth, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
			m_module.SelectedItem = module;
		}

		public RallatoImage.ModuleType Module
		{
			get { return (RallatoImage.ModuleType)m_module.SelectedItem; }
		}

		public bool ViewBySelectedTeeth
		{
			get { return m_viewBySelectedTeeth.Checked; }
		}
	}
}

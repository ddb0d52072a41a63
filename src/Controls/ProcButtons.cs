using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Rallato.Persist;

namespace Rallato.Controls.ProcButtons
{
	/// <summary>
	/// The procedure buttons pane: one button per record of the procbuttons table, each posting
	/// its ADA codes through ProcessProceduresEvent.
	/// </summary>
	public class ProcButtons : UserControl
	{
		internal const string TableName = "procbuttons";

		private FlowLayoutPanel m_panel;
		private ToolTip m_toolTip = new ToolTip();
		private List<ProcButtonRecord> m_buttons = new List<ProcButtonRecord>();

		/// <summary>
		/// A button was pressed; the codes are those of its record.
		/// </summary>
		public event ProcessProcedures ProcessProceduresEvent;

		public ProcButtons()
		{
			m_panel = new FlowLayoutPanel();
			m_panel.Dock = DockStyle.Fill;
			m_panel.AutoScroll = true;
			Controls.Add(m_panel);
			LoadButtons();
		}

		/// <summary>
		/// True when a button posts the code (ignoring case).
		/// </summary>
		public bool ButtonExists(string adaCode)
		{
			foreach (ProcButtonRecord button in m_buttons)
			{
				foreach (string code in button.Codes)
				{
					if (string.Equals(code, adaCode, StringComparison.OrdinalIgnoreCase))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Opens the dialog that adds, changes and removes buttons; OK saves them to the data and
		/// shows them in the pane.
		/// </summary>
		public void Setup()
		{
			using (ProcButtonsSetupForm form = new ProcButtonsSetupForm(XmlTable.Load<ProcButtonRecord>(TableName)))
			{
				if (form.ShowDialog() == DialogResult.OK)
				{
					XmlTable.Save(TableName, form.Buttons);
					LoadButtons();
				}
			}
		}

		private void LoadButtons()
		{
			m_buttons = XmlTable.Load<ProcButtonRecord>(TableName);
			m_panel.Controls.Clear();
			foreach (ProcButtonRecord record in m_buttons)
			{
				Button button = new Button();
				button.Text = record.Caption;
				button.Tag = record;
				button.SetBounds(0, 0, 112, 32);
				button.Click += new EventHandler(Button_Click);
				m_toolTip.SetToolTip(button, string.Join(", ", record.Codes));
				m_panel.Controls.Add(button);
			}
		}

		private void Button_Click(object sender, EventArgs e)
		{
			if (ProcessProceduresEvent != null)
			{
				ProcessProceduresEvent(this, (string[])((ProcButtonRecord)((Button)sender).Tag).Codes.Clone());
			}
		}
	}
}

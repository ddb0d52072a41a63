// Stand-in for the commercial WinForms control suite (no package registry serves it): a state button
// tool, a button or menu item that stays checked or unchecked.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A checked or unchecked button. A click toggles it before ToolClick is raised; a change of
	/// Checked from code raises ToolClick as well. Buttons with the same OptionSetKey are exclusive:
	/// checking one unchecks the others without raising their clicks, and clicking or unchecking the
	/// checked one leaves it checked (ToolClick is still raised).
	/// </summary>
	public class StateButtonTool : ToolBase
	{
		private bool m_checked;
		private string m_optionSetKey;

		public StateButtonTool(string key) : base(key)
		{
		}

		public string OptionSetKey
		{
			get { return ((StateButtonTool)Root).m_optionSetKey; }
			set { ((StateButtonTool)Root).m_optionSetKey = value; }
		}

		/// <summary>
		/// How a checked state shows in a menu: by the tool's image or a check mark by the caption.
		/// </summary>
		public StateButtonMenuDisplayStyle MenuDisplayStyle { get; set; }

		public bool Checked
		{
			get { return ((StateButtonTool)Root).m_checked; }
			set
			{
				StateButtonTool root = (StateButtonTool)Root;
				if (root.m_checked == value)
				{
					return;
				}
				root.m_checked = value || root.m_optionSetKey != null;
				if (value && root.m_optionSetKey != null && Manager != null)
				{
					foreach (ToolBase tool in Manager.Tools)
					{
						StateButtonTool other = tool as StateButtonTool;
						if (other != null && other != root && other.m_optionSetKey == root.m_optionSetKey && other.m_checked)
						{
							other.m_checked = false;
							other.Refresh();
						}
					}
				}
				root.Refresh();
				if (Manager != null)
				{
					Manager.RaiseToolClick(this);
				}
			}
		}

		internal override void Click()
		{
			Checked = !Checked;
		}

		internal override void Apply(ToolStripItem item)
		{
			base.Apply(item);
			ToolStripButton button = item as ToolStripButton;
			if (button != null)
			{
				button.Checked = Checked;
			}
			else
			{
				((ToolStripMenuItem)item).Checked = Checked;
			}
		}
	}

	public enum StateButtonMenuDisplayStyle
	{
		UseCaption,
		DisplayToolImage
	}
}

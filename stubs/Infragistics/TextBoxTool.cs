// Stand-in for the commercial WinForms control suite (no package registry serves it): a text box
// tool, an edit box on a toolbar.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// An edit box on a strip. The text is shared by the tool's instances; typing into one box
	/// sets it and raises ToolValueChanged. Focus entering the box starts editing, and leaving it
	/// (or clicking another tool) ends it with AfterToolExitEditMode.
	/// </summary>
	public class TextBoxTool : ToolBase
	{
		/// <summary>
		/// Set while the tool's state is written to an item, so that the item's change events
		/// are not taken for typing.
		/// </summary>
		private static bool s_applying;
		private string m_text = "";
		private CharacterCasing m_characterCasing;
		private int m_maxLength;

		public TextBoxTool(string key) : base(key)
		{
		}

		public event ToolEventHandler ToolValueChanged;

		public event ToolKeyPressEventHandler ToolKeyPress;

		public event AfterToolExitEditModeEventHandler AfterToolExitEditMode;

		public string Text
		{
			get { return ((TextBoxTool)Root).m_text; }
			set
			{
				((TextBoxTool)Root).m_text = value ?? "";
				Refresh();
			}
		}

		public CharacterCasing CharacterCasing
		{
			get { return ((TextBoxTool)Root).m_characterCasing; }
			set
			{
				((TextBoxTool)Root).m_characterCasing = value;
				Refresh();
			}
		}

		/// <summary>
		/// The longest text that can be typed; 0 for no limit.
		/// </summary>
		public int MaxLength
		{
			get { return ((TextBoxTool)Root).m_maxLength; }
			set
			{
				((TextBoxTool)Root).m_maxLength = value;
				Refresh();
			}
		}

		internal override ToolStripItem CreateItem(bool inMenu)
		{
			ToolStripTextBox item = new ToolStripTextBox();
			Wire(item);
			return item;
		}

		/// <summary>
		/// Ties an edit box on a strip to the tool.
		/// </summary>
		internal void Wire(ToolStripControlHost host)
		{
			host.Enter += delegate { Manager.BeginEdit(this); };
			host.Leave += delegate { Manager.ExitEditMode(); };
			host.TextChanged += delegate { OnTyped(host); };
			host.KeyPress += delegate(object sender, KeyPressEventArgs e)
			{
				if (CharacterCasing == CharacterCasing.Upper)
				{
					e.KeyChar = char.ToUpper(e.KeyChar);
				}
				TextBoxTool root = (TextBoxTool)Root;
				if (root.ToolKeyPress != null)
				{
					root.ToolKeyPress(root, new ToolKeyPressEventArgs());
				}
			};
		}

		/// <summary>
		/// Takes the text of an item the user changed, and shows it on the tool's other items.
		/// </summary>
		internal void OnTyped(ToolStripItem item)
		{
			TextBoxTool root = (TextBoxTool)Root;
			if (s_applying || item.Text == root.m_text)
			{
				return;
			}
			root.m_text = item.Text;
			Manager.RefreshTool(root, item);
			if (root.ToolValueChanged != null)
			{
				root.ToolValueChanged(root, new ToolEventArgs(root));
			}
		}

		internal void RaiseExitEditMode()
		{
			TextBoxTool root = (TextBoxTool)Root;
			if (root.AfterToolExitEditMode != null)
			{
				root.AfterToolExitEditMode(root, new AfterToolExitEditModeEventArgs());
			}
		}

		internal sealed override void Apply(ToolStripItem item)
		{
			s_applying = true;
			try
			{
				item.ToolTipText = SharedProps.ToolTipText ?? SharedProps.Caption;
				item.Enabled = SharedProps.Enabled;
				// Visible, not Available: only Visible shows or hides the hosted edit box under Mono.
				item.Visible = SharedProps.Visible;
				if (SharedProps.Width > 0)
				{
					item.Width = SharedProps.Width;
				}
				ApplyText(item);
			}
			finally
			{
				s_applying = false;
			}
		}

		/// <summary>
		/// Shows the text, casing and length limit on the item.
		/// </summary>
		internal virtual void ApplyText(ToolStripItem item)
		{
			ToolStripTextBox box = (ToolStripTextBox)item;
			box.CharacterCasing = CharacterCasing;
			box.MaxLength = MaxLength == 0 ? short.MaxValue : MaxLength;
			if (box.Text != Text)
			{
				box.Text = Text;
			}
		}
	}
}

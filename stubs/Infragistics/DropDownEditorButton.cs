// Stand-in for the commercial WinForms control suite (no package registry serves it): an editor
// button that drops a control down under its text editor.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Shows Control in a drop-down under the editor. Assigning the control takes it off the form
	/// it was on; it is seen only while dropped down. When the control's text changes while it is
	/// dropped down, the editor takes that text and the drop-down closes.
	/// </summary>
	public class DropDownEditorButton : EditorButtonBase
	{
		private Control m_control;
		private ToolStripDropDown m_dropDown;

		public DropDownEditorButton(string key)
		{
			Key = key;
		}

		public Control Control
		{
			get { return m_control; }
			set
			{
				m_control = value;
				if (value.Parent != null)
				{
					value.Parent.Controls.Remove(value);
				}
				value.TextChanged += delegate
				{
					if (m_dropDown.Visible)
					{
						m_owner.Text = value.Text;
						// Closed as Escape (WM_KEYDOWN) closes it, which also gives the keyboard back to the form.
						Message escape = Message.Create(m_dropDown.Handle, 0x100, (IntPtr)Keys.Escape, IntPtr.Zero);
						m_dropDown.PreProcessMessage(ref escape);
					}
				};
				ToolStripControlHost host = new ToolStripControlHost(value);
				host.AutoSize = false;
				host.Size = value.Size;
				m_dropDown = new ToolStripDropDown();
				m_dropDown.Padding = Padding.Empty;
				m_dropDown.Items.Add(host);
				m_dropDown.Closed += delegate { m_owner.OnAfterCloseUp(this); };
			}
		}

		/// <summary>
		/// False lines the drop-down up with the editor's left edge; otherwise with its right edge.
		/// </summary>
		public DefaultableBoolean RightAlignDropDown { get; set; }

		internal override void Press()
		{
			m_owner.OnBeforeDropDown(this);
			if (m_dropDown != null)
			{
				int x = RightAlignDropDown == DefaultableBoolean.False ? 0 : m_owner.Width - m_control.Width;
				DropDownManager.Register(m_dropDown, m_owner);
				m_dropDown.Show(m_owner, new Point(x, m_owner.Height));
			}
		}
	}
}

// Stand-in for the commercial WinForms control suite (no package registry serves it): the arguments
// of the event raised before an editor button drops down.
using System;

namespace Infragistics.Win.UltraWinEditors
{
	public delegate void BeforeEditorButtonDropDownEventHandler(object sender, BeforeEditorButtonDropDownEventArgs e);

	public class BeforeEditorButtonDropDownEventArgs : EventArgs
	{
		private EditorButtonBase m_button;

		public BeforeEditorButtonDropDownEventArgs(EditorButtonBase button)
		{
			m_button = button;
		}

		public EditorButtonBase Button
		{
			get { return m_button; }
		}
	}
}
